/*
 * Coating-thickness group in millimetres that can only be built from an existing group. It prints
 * final values with one to three decimals.
 */
using System.Data;

namespace Zenderen.Gauges.Groups
{
    public class GroupBulat1M10 : GroupBasic
    {
        public GroupBulat1M10(GroupBasic otherGroupBasic)
            : base(otherGroupBasic)
        {
        }

        public override string GetFormat()
        {
            // For example, 2 prints as 2.0, 1.5 as 1.5 and 1.23456 as 1.235.
            return "0.0##";
        }

        public override DataTable GetPointsTable()
        {
            DataTable res = base.GetPointsTable();
            // Sets the caption on this group's own copied table at every call.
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
