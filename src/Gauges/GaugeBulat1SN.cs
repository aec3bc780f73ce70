/*
 * Reads the Bulat2 packet format, including its key string, but labels the gauge Bulat_1SN. During
 * the base archive write it switches the type to Bulat_1S.
 */
using System.Collections;

using Zenderen.ArchiveSerialization;
using Zenderen.Gauges.Groups;


namespace Zenderen.Gauges
{
    public class GaugeBulat1SN : GaugeBulat2
    {
        public GaugeBulat1SN(ArrayList buf) : base(buf) { gaugeType = GaugeTypes.Bulat_1SN; }

        public GaugeBulat1SN(MFCArchiveReader archiveReader, GaugeTypes typeFromFileExtension)
            : base(archiveReader, typeFromFileExtension)
        {
            gaugeType = GaugeTypes.Bulat_1SN;
        }

        /// <summary>
        /// The base write runs with Bulat_1S as the type; Bulat_1SN is restored afterwards.
        /// </summary>
        public override void WriteMfcArchive(MFCArchiveWriter archiveWriter)
        {
            gaugeType = GaugeTypes.Bulat_1S;
            base.WriteMfcArchive(archiveWriter);
            gaugeType = GaugeTypes.Bulat_1SN;
        }

        /// <summary>
        /// Writes the constant 1, since WriteMfcArchive above sets the type to Bulat_1S rather than
        /// Bulat_1SN.
        /// </summary>
        public override void WriteMfcArchiveIs1SN(MFCArchiveWriter archiveWriter)
        {
            archiveWriter.Write(1);
        }

    }
}
