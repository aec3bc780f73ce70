/*
 * Coating-thickness group in millimetres, built from raw readings or from an existing group.
 * GroupKT derives from it and reuses this caption logic through the virtual GetMeasure and
 * GetUnits.
 */
using System.Data;

namespace Zenderen.Gauges.Groups
{
    public class GroupK6C : GroupBasic
    {
        public GroupK6C(GroupBasic otherGroupBasic)
            : base(otherGroupBasic)
        {
        }

        public GroupK6C(int chainLen, float[] rawPoints)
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
            // Virtual calls here let a subclass substitute its own measure and units.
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
