/*
 * Presents a K6C-format gauge as a K5. Both constructors pass their data unchanged to the K6C
 * base. Only the reported gauge type and the accepted HID names differ from the base.
 */
using Zenderen.ArchiveSerialization;
using System.Collections.Generic;

namespace Zenderen.Gauges
{
    public class GaugeK6C_as_K5 : GaugeK6C
    {
        public GaugeK6C_as_K5(byte[] memoryMeta, List<byte[]> batchesMeta, byte[][] records)
            : base(memoryMeta, batchesMeta, records)
        {
        }

        public GaugeK6C_as_K5(MFCArchiveReader archiveReader, GaugeTypes typeFromFileExtension)
            : base(archiveReader, typeFromFileExtension)
        {
        }

        protected override List<string> GetPossibleHIDNames()
        {
            // A new list is built on each call, so a caller that changes it does not affect later
            // calls.
            return new List<string> { "Константа К5", "Zenderen K5", "K5" };
        }

        public override GaugeTypes GetGaugeType()
        {
            // The K5 type is reported even though parsing follows the K6C base.
            return GaugeTypes.Zenderen_K5;
        }
    }
}
