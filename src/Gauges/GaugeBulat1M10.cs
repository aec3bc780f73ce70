/*
 * Parses a Bulat-1M10 packet whose header and point block follow the GaugeBulat5 layout under its
 * own key. It stores the decoded values so the gauge behaves as a Bulat-1M one. After the key and
 * 16-bit checksum checks, one block of big-endian signed words is read into a GroupBulat1M10. The
 * Bulat5 decoder fills formatted, which is copied back into raw, and the Bulat1M pass then copies
 * raw into formatted and final. So raw already holds decoded values, and the archive constructor
 * needs only the Bulat1M pass.
 */
using System;
using System.Collections;
using System.Data;

using Zenderen.ArchiveSerialization;
using Zenderen.Gauges.Groups;


namespace Zenderen.Gauges
{
    public class GaugeBulat1M10 : GaugeBasic
    {
        public GaugeBulat1M10(ArrayList buf)
        {
            int packLen = (Byte)buf[0] * 256 + (Byte)buf[1];
            const String keyStr = "B1M-10";
            if (!CompareKeyString(buf, 4, keyStr))
            {
                throw new GaugeException(strings_Gauges.CheckSumError);
            }

            ushort checkSumRc = 0;
            // The checksum is the 16-bit wrapping sum of every byte except the last two, which
            // hold it big-endian.
            for (var i = 0; i < buf.Count - 2; i++)
            {
                checkSumRc += (Byte)buf[i];
            }

            ushort checkSumK5 = (ushort)((Byte)buf[buf.Count - 2] * 256 + (Byte)buf[buf.Count - 1]);

            if (checkSumK5 != checkSumRc)
            {
                throw new GaugeException(strings_Gauges.CheckSumError);
            }

            gaugeType = GaugeTypes.Bulat_1M10;
            groupList = new ArrayList();
            SetDate(DateTime.Today);

            // Bytes 2-3 give a big-endian offset, and adding 2 reaches the block's length word.
            // That word counts bytes, so halving it gives the number of points.
            int pos = (Byte)buf[2] * 256 + (Byte)buf[3] + 2;
            if (pos + 2 > buf.Count)
            {
                throw new GaugeException(strings_Gauges.CheckSumError);
            }

            int n = ((Byte)buf[pos + 0] * 256 + (Byte)buf[pos + 1]) / 2;
            if (pos + 2 + n * 2 > buf.Count)
            {
                throw new GaugeException(strings_Gauges.CheckSumError);
            }
            float[] points = new float[n];
            pos += 2;
            for (var k = 0; k < n; k++)
            {
                points[k] = (short)((Byte)buf[pos + k * 2] * 256 + (Byte)buf[pos + k * 2 + 1]);
            }

            GroupBulat1M10 gr = new GroupBulat1M10(new GroupBasic(n, points));
            groupList.Add(gr);

            DataTable ptsTbl = gr.GetPointsTable();
            GaugeBulat5.StaticTransform(ptsTbl);
            foreach (DataRow dr in ptsTbl.Rows)
            {
                dr["raw"] = dr["formatted"];
            }
            GaugeBulat1M.StaticTransform(ptsTbl);
        }

        public GaugeBulat1M10(MFCArchiveReader archiveReader, GaugeTypes typeFromFileExtension)
            : base(archiveReader, typeFromFileExtension)
        {
                ArrayList temp = new ArrayList();
                foreach (GroupBasic g in groupList)
                {
                    temp.Add(new GroupBulat1M10(g));
                }
                groupList = temp;
                foreach (GroupBulat1M10 retGroup in groupList)
                {
                    Transform(retGroup);
                }
        }
        protected override void Transform(GroupBasic group)
        {
            DataTable ptsTbl = group.GetPointsTable();

            GaugeBulat1M.StaticTransform(ptsTbl);
        }
				
        public override GroupBasic GetGroup(int index)
        {
            return (GroupBulat1M10)groupList[index];
        }

        /// <summary>
        /// Sets the type to Bulat_1M while the base write runs, then restores Bulat_1M10 in memory.
        /// </summary>
        public override void WriteMfcArchive(MFCArchiveWriter archiveWriter)
        {
            gaugeType = GaugeTypes.Bulat_1M;
            base.WriteMfcArchive(archiveWriter);
            gaugeType = GaugeTypes.Bulat_1M10;
        }
    }
}
