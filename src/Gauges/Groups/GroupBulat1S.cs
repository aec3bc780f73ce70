/*
 * Coating-thickness group in millimetres that can only be built from an existing group. It prints
 * final values with exactly two decimals.
 */
using System.Data;

namespace Zenderen.Gauges.Groups
{
    public class GroupBulat1S : GroupBasic
    {
        public GroupBulat1S(GroupBasic otherGroupBasic)
            : base(otherGroupBasic)
        {
        }

        public override string GetFormat()
        {
            // For example, 1.5 prints as 1.50 and 2.456 as 2.46.
            return "0.00";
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
