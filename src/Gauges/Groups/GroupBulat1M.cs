/*
 * Coating-thickness group in millimetres that can only be built from an existing group. It formats
 * final values with an empty format string.
 */
using System.Data;

namespace Zenderen.Gauges.Groups
{
    public class GroupBulat1M : GroupBasic
    {
        public GroupBulat1M(GroupBasic otherGroupBasic)
            : base(otherGroupBasic)
        {
        }

        public override string GetFormat()
        {
            // An empty format string formats a float the same as the general format.
            return "";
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
