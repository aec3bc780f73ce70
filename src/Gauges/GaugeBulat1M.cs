/*
 * Decodes a Bulat-1M datagram into one group of readings, or loads groups from an archive, and
 * fills each point's formatted and final columns. The byte constructor checks the length, then
 * decodes little-endian words while summing their bytes. It matches that sum against the checksum
 * byte, then adds one GroupBulat1M and transforms it. StaticTransform is also used by
 * GaugeBulat1M10; it copies raw unchanged and leaves final alone on edited rows.
 */
using System;
using System.Collections;
using System.Data;

using Zenderen.ArchiveSerialization;
using Zenderen.Gauges.Groups;


namespace Zenderen.Gauges
{
    public class GaugeBulat1M : GaugeBasic
    {
        public GaugeBulat1M(ArrayList buf)
        {
            Byte[] byteArray = (Byte[])buf.ToArray(typeof(Byte));
            if (byteArray.Length == 3)
            {
                throw new GaugeException(strings_Gauges.EmptyDatagramException);
            }

            // Points take two bytes each and three trailing bytes follow them. A valid length is
            // therefore odd and at least 5, which is one point; a length of 3 is the trailer
            // alone.
            if ((byteArray.Length < 5) || ((byteArray.Length % 2) != 1))
            {
                throw new GaugeException(strings_Gauges.CheckSumError);
            }

            gaugeType = GaugeTypes.Bulat_1M;
            SetDate(DateTime.Today);
            groupList = new ArrayList();

            byte sum = 0;
            int len = (byteArray.Length - 3) / 2;
            float[] points = new float[len];

            for (int i = 0; i < len; i++)
            {
                sum += byteArray[i * 2];
                sum += byteArray[i * 2 + 1];
                ushort raw = (ushort)((byteArray[i * 2 + 1] * 256) + byteArray[i * 2]);
                // Subtracting 0x4000 wraps in ushort; a result above 0x4000 means hundredths,
                // otherwise tenths. Example: bytes 0x64,0x40 give 0x4064, raw1 100 and point 10.0;
                // bytes 0x10,0x80 give 0x8010, raw1 0x4010 and point 0.16.
                ushort raw1 = (ushort)(raw - 0x4000);

                if (raw1 > 0x4000)
                {
                    points[i] = ((float)(raw1 - 0x4000) / 100);
                }
                else
                {
                    points[i] = ((float)raw1) / 10;
                }
            }

            // The byte sum wraps modulo 256 and is matched against the first of the three trailing
            // bytes; the last two are not checked.
            if (sum != byteArray[byteArray.Length - 3])
            {
                throw new GaugeException(strings_Gauges.CheckSumError);
            }

            groupList.Add(new GroupBulat1M(new GroupBasic(len, points)));

            foreach (GroupBulat1M retGroup in groupList)
            {
                Transform(retGroup);
            }
        }

        public GaugeBulat1M(MFCArchiveReader archiveReader, GaugeTypes typeFromFileExtension)
            : base(archiveReader, typeFromFileExtension)
        {
            ArrayList temp = new ArrayList();
            foreach (GroupBasic g in groupList)
            {
                temp.Add(new GroupBulat1M(g));
            }
            groupList = temp;
            foreach (GroupBulat1M retGroup in groupList)
            {
                Transform(retGroup);
            }
        }

        public override GroupBasic GetGroup(int index)
        {
            return (GroupBulat1M)groupList[index];
        }

        internal static void StaticTransform(DataTable ptsTbl)
        {
            foreach (DataRow dr in ptsTbl.Rows)
            {
                dr["formatted"] = dr["raw"];
                if (!(bool)dr["isEdited"]) dr["final"] = dr["formatted"];
            }

        }

        protected override void Transform(GroupBasic group)
        {
            DataTable ptsTbl = group.GetPointsTable();

            StaticTransform(ptsTbl);
        }

    }
}
