/*
 * Parses a Bulat5 packet holding one block of readings and decodes each reading's scale code. The
 * constructor verifies the key string and the 16-bit checksum, then finds the block through the
 * offset in bytes 2-3. It reads the block's big-endian signed words into one GroupBulat5 and
 * transforms it. StaticTransform is also used by GaugeBulat2 and GaugeBulat1M10.
 */
using System;
using System.Collections;
using System.Data;

using Zenderen.ArchiveSerialization;
using Zenderen.Gauges.Groups;


namespace Zenderen.Gauges
{
    public class GaugeBulat5 : GaugeBasic
    {
        public GaugeBulat5(ArrayList buf)
        {
            int packLen = (byte)buf[0] * 256 + (byte)buf[1];
            String keyStr = "Bulat5";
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


            gaugeType = GaugeTypes.Bulat_5;
            SetDate(DateTime.Today);

            // The offset in bytes 2-3 plus 2 points at the block's byte-count word. Both that word
            // and the block are bounds-checked before any read.
            int pos = (byte)buf[2] * 256 + (byte)buf[3] + 2;
            if (pos + 2 > buf.Count)
            {
                throw new GaugeException(strings_Gauges.CheckSumError);
            }

            int n = ((byte)buf[pos + 0] * 256 + (byte)buf[pos + 1]) / 2;
            if (pos + 2 + n * 2 > buf.Count)
            {
                throw new GaugeException(strings_Gauges.CheckSumError);
            }
            float[] points = new float[n];
            pos += 2;
            for (int k = 0; k < n; ++k)
            {
                // Points are stored as signed shorts, so codes of 0x8000 and above arrive as
                // negative floats; the int mask in StaticTransform recovers the same 16 bits.
                points[k] = (short)((byte)buf[pos + k * 2] * 256 + (byte)buf[pos + k * 2 + 1]);
            }

            GroupBulat5 gr = new GroupBulat5(new GroupBasic(n, points));
            groupList = new ArrayList();
            groupList.Add(gr);

            Transform(gr);
        }

        public GaugeBulat5(MFCArchiveReader archiveReader, GaugeTypes typeFromFileExtension)
            : base(archiveReader, typeFromFileExtension) 
        {
            ArrayList temp = new ArrayList();
            foreach (GroupBasic g in groupList)
            {
                temp.Add(new GroupBulat5(g));
            }
            groupList = temp;
            foreach (GroupBulat5 retGroup in groupList)
            {
                Transform(retGroup);
            }
        }
        internal static void StaticTransform(DataTable ptsTbl)
        {
            foreach (DataRow dr in ptsTbl.Rows)
            {
                // The top two bits choose the divisor (1000, 100, 10 or 1) and the low 14 bits
                // give the magnitude; every masked value matches a case. Example: 0x8064 stored as
                // -32668 becomes 0xFFFF8064 as an int, so n is 100, the case is 0x8000 and
                // formatted is 10.
                int raw = (int)(float)dr["raw"];
                float n = raw & 0x3fff;
                switch (raw & 0xc000)
                {
                    case 0x0000:
                        dr["formatted"] = n / 1000;
                        break;
                    case 0x4000:
                        dr["formatted"] = n / 100;
                        break;
                    case 0x8000:
                        dr["formatted"] = n / 10;
                        break;
                    case 0xc000:
                        dr["formatted"] = n / 1;
                        break;
                }
                // Rows flagged isEdited keep their final value; only formatted is refreshed.
                if (!(bool)dr["isEdited"]) dr["final"] = dr["formatted"];
            }

        }

        protected override void Transform(GroupBasic group)
        {
            DataTable ptsTbl = group.GetPointsTable();
            StaticTransform(ptsTbl);
        }

        public override GroupBasic GetGroup(int index)
        {
            return (GroupBulat5)groupList[index];
        }
    }
}
