/*
 * Decodes a Bulat-1S datagram that holds several chains of readings. A header of little-endian
 * words lists chain starts. It ends with a word whose high byte is 255 and whose low byte checks
 * the header bytes. Chain lengths come from differences between consecutive starts. Point words
 * after the header are read in order and decoded as in GaugeBulat1M, then checked against one byte
 * sum before each GroupBulat1S is transformed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Zenderen.ArchiveSerialization;
using Zenderen.Gauges.Groups;


namespace Zenderen.Gauges
{
    public class GaugeBulat1S : GaugeBasic
    {
        public GaugeBulat1S(ArrayList buf)
        {
            int cs_p = 0;
            int nCS_p = 0;
            Byte[] byteArray = (Byte[])buf.ToArray(typeof(Byte));

            gaugeType = GaugeTypes.Bulat_1S;
            SetDate(DateTime.Today);

            List<int> chainStart = new List<int>();

            byte srcCheckSum = 0;

            // The header byte sum wraps modulo 256 and covers every header byte before the marker;
            // cs_p ends on the first data byte and nCS_p counts the chains.
            for (int i = 0; i < byteArray.Length; i += 2)
            {
                if (byteArray[i + 1] == 255)
                {
                    cs_p = i + 2;

                    if (byteArray[i] != srcCheckSum)
                    {
                        throw new GaugeException(strings_Gauges.CheckSumError);
                    }

                    break;
                }

                chainStart.Add((byteArray[i] + byteArray[i + 1] * 256) / 2);
                nCS_p++;

                srcCheckSum += byteArray[i];
                srcCheckSum += byteArray[i + 1];
            }

            // Sentinel start that closes the final chain. Example: starts 0 and 5 with sentinel 12
            // give chains of 5 and 7 points. Start values matter only as differences, since data
            // is read in sequence from cs_p.
            chainStart.Add((byteArray.Length - 4) / 2 - nCS_p);

            byte ourCheckSum = 0;
            groupList = new ArrayList();


            for (int j = 0; j < nCS_p; j++)
            {
                int chainLen = chainStart[j + 1] - chainStart[j];
                // A start list that goes backwards, or a chain that runs past the buffer, is
                // reported as a checksum error.
                if (chainLen < 0 || cs_p + chainLen * 2 > byteArray.Length)
                {
                    throw new GaugeException(strings_Gauges.CheckSumError);
                }
                float[] rawPoints = new float[chainLen];

                int k;
                for (k = 0; k < chainLen; k++)
                {
                    ushort raw = (ushort)(byteArray[cs_p + k * 2 + 1] * 256 + byteArray[cs_p + k * 2]);
                    ourCheckSum += byteArray[cs_p + k * 2 + 1];
                    ourCheckSum += byteArray[cs_p + k * 2];
                    ushort raw1 = (ushort)(raw - 0x4000);
                    if (raw1 > 0x4000)
                    {
                        rawPoints[k] = ((float)(raw1 - 0x4000)) / 100;
                    }
                    else
                    {
                        rawPoints[k] = ((float)raw1) / 10;
                    }
                }
                cs_p += k * 2;

                groupList.Add(new GroupBulat1S(new GroupBasic(chainLen, rawPoints)));
            }

            // ourCheckSum spans the data bytes of every chain, so it is tested once, after all
            // groups are built.
            if (ourCheckSum != byteArray[byteArray.Length - 3])
            {
                throw new GaugeException(strings_Gauges.CheckSumError);
            }

            foreach (GroupBulat1S retGroup in groupList)
            {
                Transform(retGroup);
            }
        }

        public GaugeBulat1S(MFCArchiveReader archiveReader, GaugeTypes typeFromFileExtension)
            : base(archiveReader, typeFromFileExtension)
        {
            ArrayList temp = new ArrayList();
            foreach (GroupBasic g in groupList)
            {
                temp.Add(new GroupBulat1S(g));
            }
            groupList = temp;
            foreach (GroupBulat1S retGroup in groupList)
            {
                Transform(retGroup);
            }
        }
        public override GroupBasic GetGroup(int index)
        {
            return (GroupBulat1S)groupList[index];
        }

        /// <summary>
        /// Same raw-to-formatted copy as GaugeBulat1M.StaticTransform, keeping final on edited
        /// rows.
        /// </summary>
        protected override void Transform(GroupBasic group)
        {
            DataTable ptsTbl = group.GetPointsTable();

            foreach (DataRow dr in ptsTbl.Rows)
            {
                dr["formatted"] = dr["raw"];
                if (!(bool)dr["isEdited"]) dr["final"] = dr["formatted"];
            }

        }
    }
}
