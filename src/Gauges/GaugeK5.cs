/*
 * Decodes a K5 datagram into groups and converts between raw codes and scaled values in both
 * directions. The byte constructor reads a little-endian chain count and a table of chain lengths.
 * It then reads the little-endian signed point words chain after chain, skipping empty chains.
 * CreateGroup is virtual, so a derived gauge can supply its own group type to both constructors.
 * Transform turns a 16-bit code into a value; TransformReverse rebuilds raw from formatted with
 * the same bit layout.
 */
using System;
using System.Collections;
using System.Data;

using Zenderen.ArchiveSerialization;
using Zenderen.Gauges.Groups;


namespace Zenderen.Gauges
{
    public class GaugeK5 : GaugeBasic
    {
        public GaugeK5(ArrayList buf)
        {
            if (buf.Count < 4)
            {
                throw new GaugeException(strings_Gauges.CheckSumError);
            }

            // Bytes 2-3 hold the chain count, low byte first. The length table, two bytes per
            // chain, starts at offset 4 and is bounds-checked as a whole.
            int packCount = (byte)buf[3] * 256 + (byte)buf[2];

            gaugeType = GaugeTypes.Zenderen_K5;
            SetDate(DateTime.Today);

            int pos = 4;
            int pointsPos = pos + packCount * 2;
            if (pointsPos > buf.Count)
            {
                throw new GaugeException(strings_Gauges.CheckSumError);
            }
            int[] packLen = new int[packCount];
            for (int j = pos, i = 0; j < pointsPos; j += 2, ++i)
            {
                // Each length is a point count, not a byte count.
                packLen[i] = (byte)buf[j + 1] * 256 + (byte)buf[j];
            }

            pos = pointsPos;

            groupList = new ArrayList();
            for (int i = 0; i < packCount; ++i)
            {
                // A chain of length 0 adds no group, so group indexes need not match chain
                // indexes.
                if (packLen[i] <= 0)
                    continue;

                if (pos + packLen[i] * 2 > buf.Count)
                {
                    throw new GaugeException(strings_Gauges.CheckSumError);
                }

                float[] rawPoints = new float[packLen[i]];
                for (int j = 0; j < packLen[i]; j++, pos += 2)
                {
                    rawPoints[j] = (Int16)((byte)buf[pos + 1] * 256 + (byte)buf[pos]);
                }

                groupList.Add(CreateGroup(packLen[i], rawPoints));
            }

            foreach (GroupBasic retGroup in groupList)
            {
                Transform(retGroup);
            }
        }
        protected virtual GroupBasic CreateGroup(int chainLen, float[] rawPoints)
        {
            return new GroupK5(chainLen, rawPoints);
        }
        protected virtual GroupBasic CreateGroup(GroupBasic otherGroupBasic)
        {
            return new GroupK5(otherGroupBasic);
        }
        /// <summary>
        /// Goes through the same CreateGroup hook, so loaded groups get the same type as freshly
        /// parsed ones.
        /// </summary>
        public GaugeK5(MFCArchiveReader archiveReader, GaugeTypes typeFromFileExtension)
            : base( archiveReader, typeFromFileExtension) 
        {
            ArrayList temp = new ArrayList();
            foreach (GroupBasic g in groupList)
            {
                temp.Add(CreateGroup(g));
            }
            groupList = temp;
            foreach (GroupBasic retGroup in groupList)
            {
                Transform(retGroup);
            }
        }

        public static void TransformReverse(GroupBasic group)
        {
            DataTable ptsTbl = group.GetPointsTable();

            foreach (DataRow dr in ptsTbl.Rows)
            {
                float formatted = (float)dr["formatted"];
                int mask = formatted < 0.0 ? 0x3000 : 0;
                formatted = Math.Abs(formatted);
                int scaleMask;
                float toRaw;
                // Chooses the finest scale whose code fits in 12 bits (4095). Example: 2.5 gives
                // 25000, then 2500, so scale 0x4000 and code 2500. For -0.1, the code is 1000 with
                // mask 0x3000, so raw is 0x33E8.
                if ((formatted * 10000) <= 4095)
                {
                    scaleMask = 0x0000;
                    toRaw = 10000;
                }
                else if ((formatted * 1000) <= 4095)
                {
                    scaleMask = 0x4000;
                    toRaw = 1000;
                }
                else if ((formatted * 100) <= 4095)
                {
                    scaleMask = 0x8000;
                    toRaw = 100;
                }
                else
                {
                    scaleMask = 0xc000;
                    toRaw = 10;
                }

                // The added 0.5 rounds to the nearest code. A code that rounds to zero takes no
                // sign bits, as Transform reads 0x3000 itself as positive.
                ushort raw = (ushort)(formatted * toRaw + 0.5f);
                raw = (ushort)(raw | scaleMask | (raw == 0 ? 0 : mask));
                dr["raw"] = (float)raw;
            }
        }

        protected override void Transform(GroupBasic group)
        {
            DataTable ptsTbl = group.GetPointsTable();

            foreach (DataRow dr in ptsTbl.Rows)
            {
                int raw = (int)(float)dr["raw"];
                // The low 14 bits hold the magnitude; a value above 0x3000 means the 0x3000 sign
                // bits are set, and the low 12 bits are negated. Example: 0x33E8 gives -1000 at
                // scale 0x0000, so -0.1, matching TransformReverse.
                float n = raw & 0x3fff;
                if (n > 0x3000)
                    n = -(float)(raw & 0xfff);
                // The scale bits pick divisors 10000, 1000, 100 or 10, each one power of ten finer
                // than in GaugeBulat5.
                switch (raw & 0xc000)
                {
                    case 0x0000:
                        dr["formatted"] = n / 10000;
                        break;
                    case 0x4000:
                        dr["formatted"] = n / 1000;
                        break;
                    case 0x8000:
                        dr["formatted"] = n / 100;
                        break;
                    case 0xc000:
                        dr["formatted"] = n / 10;
                        break;
                }
                if (!(bool)dr["isEdited"]) dr["final"] = dr["formatted"];
            }
        }

        public override GroupBasic GetGroup(int index)
        {
            return (GroupK5)groupList[index];
        }

    }
}
