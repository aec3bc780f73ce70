/*
 * Defect-depth group in micrometres, built from raw readings or from an existing group. Final
 * values print with up to two decimals, so 0.5 shows as 0.5 and 1.256 as 1.26.
 */
using System.Data;

namespace Zenderen.Gauges.Groups
{
    public class GroupVD1 : GroupBasic
    {
        //Имя шкалы ВД-1
        private string _gaugeName = "";

        public GroupVD1(GroupBasic otherGroupBasic)
            : base(otherGroupBasic)
        {
        }

        public GroupVD1(int chainLen, float[] rawPoints)
            : base(chainLen, rawPoints)
        {
        }

        public override string GetFormat()
        {
            return "0.##";
        }

        public override DataTable GetPointsTable()
        {
            DataTable res = base.GetPointsTable();
            res.Columns["final"].Caption = GetMeasure() + ", " + GetUnits();
            return res;
        }

        public override string GetUnits()
        {
            return strings_Gauges.UnitsMKM;
        }

        public override string GetMeasure()
        {
            return strings_Gauges.Measure_Defect;
        }

        /// <summary>
        /// Starts empty and is only stored here; neither constructor sets it, including the copy
        /// constructor.
        /// </summary>
        public string gaugeName
        {
            get { return _gaugeName; }
            set { _gaugeName = value; }
        }
    }
}
