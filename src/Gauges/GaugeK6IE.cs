/*
 * A K5 variant that differs only in the gauge type it records and in the group class made by both
 * factory overrides, GroupK6IE, which GetGroup then requires every list entry to be.
 */
using System.Collections;

using Zenderen.ArchiveSerialization;
using Zenderen.Gauges.Groups;

namespace Zenderen.Gauges
{
    /// <summary>
    /// K6IE sends the K5 dump; its groups hold conductance readings.
    /// </summary>
    public class GaugeK6IE : GaugeK5
    {
        public GaugeK6IE(ArrayList buf)
            : base(buf)
        {
            // Assigned after the base constructor has finished, so this value replaces whatever
            // type the base set.
            gaugeType = GaugeTypes.Zenderen_K6ie;
        }

        public GaugeK6IE(MFCArchiveReader archiveReader, GaugeTypes typeFromFileExtension)
            : base(archiveReader, typeFromFileExtension)
        {
        }

        protected override GroupBasic CreateGroup(int chainLen, float[] rawPoints)
        {
            return new GroupK6IE(chainLen, rawPoints);
        }

        protected override GroupBasic CreateGroup(GroupBasic otherGroupBasic)
        {
            return new GroupK6IE(otherGroupBasic);
        }

        public override GroupBasic GetGroup(int index)
        {
            // The cast throws InvalidCastException if any list entry is not a GroupK6IE.
            return (GroupK6IE)groupList[index];
        }
    }
}
