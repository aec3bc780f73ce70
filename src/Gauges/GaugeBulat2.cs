/*
 * Parses a Bulat2 packet into any number of groups. It first verifies the key string at offset 4
 * and the 16-bit checksum in the last two bytes. Blocks are then read back to back, starting from
 * the offset in bytes 2-3, until the checksum is reached. Each block is a big-endian byte count
 * followed by big-endian signed words. Every group is decoded with GaugeBulat5's scale-code rule.
 */
using System;
using System.Collections;
using System.Data;

using Zenderen.ArchiveSerialization;
using Zenderen.Gauges.Groups;


namespace Zenderen.Gauges
{
    public class GaugeBulat2 : GaugeBasic
    {
        public GaugeBulat2(ArrayList buf)
        {
            int packLen = (byte)buf[0] * 256 + (byte)buf[1];
            String keyStr = "Bulat2";
            if (!CompareKeyString(buf, 4, keyStr))
            {
                throw new GaugeException(strings_Gauges.CheckSumError);
            }

            ushort checkSumRc = 0;
            for (int i = 0; i < buf.Count - 2; i++)
            {
                checkSumRc += (byte)buf[i];
            }

            ushort checkSumK5 = (ushort)((byte)buf[buf.Count - 2] * 256 + (byte)buf[buf.Count - 1]);

            if (checkSumK5 != checkSumRc)
            {
                throw new GaugeException(strings_Gauges.CheckSumError);
            }


            gaugeType = GaugeTypes.Bulat_2;
            SetDate(DateTime.Today);

            int pos = (byte)buf[2] * 256 + (byte)buf[3] + 2;

            groupList = new ArrayList();
            // The last two bytes are the checksum, so reading stops before them. A block count of
            // 0 yields an empty group and moves past its 2-byte length word.
            while (pos < buf.Count - 2)
            {
                if (pos + 2 > buf.Count)
                {
                    throw new GaugeException(strings_Gauges.CheckSumError);
                }
                // The length is in bytes and is halved to get points. With an odd count, the
                // leftover byte is read as part of the next length word.
                int n = ((byte)buf[pos + 0] * 256 + (byte)buf[pos + 1]) / 2;
                if (pos + 2 + n * 2 > buf.Count)
                {
                    throw new GaugeException(strings_Gauges.CheckSumError);
                }
                float[] points = new float[n];
                pos += 2;
                int k;
                for (k = 0; k < n; ++k)
                {
                    points[k] = (short)((byte)buf[pos + k * 2] * 256 + (byte)buf[pos + k * 2 + 1]);
                }
                pos += k * 2;

                GroupBulat2 gr = new GroupBulat2(new GroupBasic(n, points));

                groupList.Add(gr);
            }

            foreach (GroupBulat2 retGroup in groupList)
            {
                Transform(retGroup);
            }
        }

        /// <summary>
        /// Archive groups are rewrapped as GroupBulat2 so that the casts in GetGroup and in the
        /// loop below hold.
        /// </summary>
        public GaugeBulat2(MFCArchiveReader archiveReader, GaugeTypes typeFromFileExtension)
            : base(archiveReader, typeFromFileExtension) 
        {
            ArrayList temp = new ArrayList();
            foreach (GroupBasic g in groupList)
            {
                temp.Add(new GroupBulat2(g));
            }
            groupList = temp;
            foreach (GroupBulat2 retGroup in groupList)
            {
                Transform(retGroup);
            }
        }

        public override GroupBasic GetGroup(int index)
        {
            return (GroupBulat2)groupList[index];
        }

        protected override void Transform(GroupBasic group)
        {
            DataTable ptsTbl = group.GetPointsTable();
            GaugeBulat5.StaticTransform(ptsTbl);
        }
    }
}
