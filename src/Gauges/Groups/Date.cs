/*
 * Holds an optional calendar date built from three numeric strings, and prints it as a short date
 * in the current culture or as a dash placeholder when no valid date was given.
 */
using System;

namespace Zenderen.Gauges.Groups
{
    public class Date
    {
        private DateTime _date;
        private bool isSet = false;

        public Date()
        {
            isSet = false;
        }

        /// <summary>
        /// Any parse or range failure, such as a month of 13 or a null string, leaves the date
        /// unset.
        /// </summary>
        public Date(string strYear, string strMonth, string strDate)
        {
            try
            {
                _date = new DateTime(Int32.Parse(strYear), Int32.Parse(strMonth), Int32.Parse(strDate));
                isSet = true;
            }
            catch
            {
                isSet = false;
            }
        }

        public override string ToString()
        {
            if (isSet)
            {
                return _date.ToString("d");
            }
            else
            {
                return "- - - -";
            }
        }
    }
}
