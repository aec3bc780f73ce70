/*
 * Reuses the KTU gauge's construction from a raw buffer list or an archive reader, and only
 * reports a different gauge type.
 */
using System;
using System.Collections;
using Zenderen.ArchiveSerialization;

namespace Zenderen.Gauges
{
    [Serializable]
    public class GaugeKTD : GaugeKTU
    {
        #region Construct
        public GaugeKTD(ArrayList buf)
            : base(buf)
        {
        }

        public GaugeKTD(MFCArchiveReader archiveReader, GaugeTypes typeFromFileExtension)
            : base(archiveReader, typeFromFileExtension)
        {
        }
        #endregion Construct

        public override GaugeTypes GetGaugeType()
        {
            // This is the only override, so all data handling stays with the KTU base.
            return GaugeTypes.Zenderen_TD;
        }
    }
}
