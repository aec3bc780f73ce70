/*
 * Reuses the KT gauge's construction from memory metadata, batch metadata and records, or from an
 * archive reader. It changes only the reported gauge type and the HID names it accepts.
 */
using System.Collections.Generic;
using Zenderen.ArchiveSerialization;

namespace Zenderen.Gauges
{
    public class GaugeKTS : GaugeKT
    {
        #region Construct
        public GaugeKTS(byte[] memoryMeta, List<byte[]> batchesMeta, byte[][] records)
            : base(memoryMeta, batchesMeta, records)
        {
        }

        public GaugeKTS(MFCArchiveReader archiveReader, GaugeTypes typeFromFileExtension)
            : base(archiveReader, typeFromFileExtension)
        {
        }
        #endregion Construct
        public override GaugeTypes GetGaugeType()
        {
            return GaugeTypes.Zenderen_TS;
        }

        protected override List<string> GetPossibleHIDNames()
        {
            // A fresh list is returned on every call, so callers may modify it safely.
            return new List<string> { "Константа TС", "Zenderen TS", "KTS" };
        }
    }
}
