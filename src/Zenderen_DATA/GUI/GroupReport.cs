/*
 * Carries one report group's placeholder values and two-column table for ReportParser.Parse.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Zenderen.Zenderen_DATA.GUI
{
    public class GroupReport
    {
        /// <summary>
        /// Parse reads only Value[0] of each entry, so an empty array throws.
        /// </summary>
        private Dictionary<string, string[]> _tagsAndValues;
        /// <summary>
        /// Indexed [column, row]: columns 0 and 1 fill a table row's two cells, and row runs from 0
        /// to TableLen - 1.
        /// </summary>
        private string[,] _tableData;
        private string _tableTag;
        private int _tableLen;
        private int _index;

        public GroupReport()
        {
        }

        public string TableTag { get { return _tableTag; } set { _tableTag = value; } }
        public string[,] TableData { get { return _tableData; } set { _tableData = value; } }
        public int TableLen { get { return _tableLen; } set { _tableLen = value; } }
        public int Index { get { return _index; } set { _index = value; } }
        public Dictionary<string, string[]> TagsAndValues { get { return _tagsAndValues; } set { _tagsAndValues = value; } }

    }
}
