/*
 * Electrical-conductance group with no unit, built from raw readings or from an existing group.
 * Final values print with one to three decimals.
 */
using System.Data;

namespace Zenderen.Gauges.Groups
{
    public class GroupK6IE : GroupBasic
    {
        public GroupK6IE(GroupBasic otherGroupBasic)
            : base(otherGroupBasic)
        {
        }

        public GroupK6IE(int chainLen, float[] rawPoints)
            : base(chainLen, rawPoints)
        { }

        public override string GetFormat()
        {
            return "0.0##";
        }

        public override DataTable GetPointsTable()
        {
            DataTable res = base.GetPointsTable();
            // Uses only the measure name, so the caption has no trailing comma for the empty unit.
            res.Columns["final"].Caption = GetMeasure();
            return res;
        }

        public override string GetUnits()
        {
            return "";
        }

        public override string GetMeasure()
        {
            return strings_Gauges.Measure_Conductance;
        }
    }
}
