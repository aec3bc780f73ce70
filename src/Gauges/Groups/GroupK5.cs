/*
 * Coating-thickness group in millimetres that can be built either from raw readings or from an
 * existing group. Final values print with one to three decimals.
 */
using System.Data;

namespace Zenderen.Gauges.Groups
{
    public class GroupK5 : GroupBasic
    {
        public GroupK5(GroupBasic otherGroupBasic)
            : base(otherGroupBasic)
        {
        }

        public GroupK5(int chainLen, float[] rawPoints)
            : base(chainLen, rawPoints)
        { 
        }

        public override string GetFormat()
        {
            // For example, 2 prints as 2.0 and 1.23456 as 1.235.
            return "0.0##";
        }

        public override DataTable GetPointsTable()
        {
            DataTable res = base.GetPointsTable();
            // The caption reads as the measure name, a comma, and the unit.
            res.Columns["final"].Caption = GetMeasure() + ", " + GetUnits();
            return res;
        }

        public override string GetUnits()
        {
            return strings_Gauges.UnitsMM;
        }

        public override string GetMeasure()
        {
            return strings_Gauges.Measure_Thickness;
        }
    }
}
