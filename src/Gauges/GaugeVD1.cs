/*
 * Reads gauge data for one device type from either a raw byte dump or an archive, and keeps a name
 * next to each measurement group's points. The byte constructor parses little-endian 16-bit words:
 * a header, a value count per group, the values themselves, then NUL-separated names ending at a
 * 0x03 byte. Both constructors run Transform on every group, which decodes packed 16-bit readings
 * into the formatted and final columns. After the base data, archive reading and writing both use
 * 120 fixed 14-byte name slots, so the two must stay in step. Name text goes through code page
 * 1251.
 */
using System.Collections;
using System.Text;
using System.Data;
using System;
using Zenderen.ArchiveSerialization;
using Zenderen.Gauges.Groups;
using System.Collections.Generic;
using Zenderen.Zenderen_DATA.Report;

namespace Zenderen.Gauges
{
    public class GaugeVD1 : GaugeBasic
    {
        /// <summary>
        /// Word 0 is the last word index, word 1 plus 2 is the word where values begin, and word
        /// n+2 holds group n's value count. Example: counts 3 and 2 with values starting at word 10
        /// put group 0 at words 10–12 and group 1 at words 13–14.
        /// </summary>
        public GaugeVD1(ArrayList buf)
            : base()
        {
            gaugeType = GaugeTypes.Zenderen_VD1;
            SetDate(DateTime.Today);
            groupList = new ArrayList();
            int gaugeGroupsThresholdsCombinedCount = 0;
            int i, j, k;
            int lastWordIndex = ((byte)buf[1] << 8) + ((byte)buf[0]);
            int gaugeGroupsWithNamesCount = 0;
            gaugeGroupsThresholdsCombinedCount = ((byte)buf[3] << 8) + ((byte)buf[2]) + 2;
            // Word 2 is also the first group's count, so a zero there skips value parsing, and
            // with no groups no names are read either.
            if ((((byte)buf[5] << 8) + ((byte)buf[4])) > 0)
            {
                i = gaugeGroupsThresholdsCombinedCount;
                while (i <= lastWordIndex)
                {
                    int groupThreshhods = ((byte)buf[(gaugeGroupsWithNamesCount + 2) * 2 + 1] << 8) + ((byte)buf[(gaugeGroupsWithNamesCount + 2) * 2]);
                    j = i;
                    float[] buffer = new float[groupThreshhods];
                    for (k = 0; i < j + groupThreshhods; k++)
                    {
                        // Each value is stored as its unsigned 16-bit word, 0 to 65535; Transform
                        // decodes it later.
                        buffer[k] = ((byte)buf[i * 2 + 1] << 8) + ((byte)buf[i * 2]);
                        i = i + 1;
                    }
                    gaugeGroupsWithNamesCount = gaugeGroupsWithNamesCount + 1;
                    groupList.Add(new GroupVD1(groupThreshhods, buffer));
                }
            }
            foreach (GroupVD1 g in groupList)
            {
                Transform(g);
            }
            if (gaugeGroupsWithNamesCount > 0)
            {
                j = 0;
                i = gaugeGroupsThresholdsCombinedCount;
                for (k = 0; k < gaugeGroupsWithNamesCount; k = k + 1)
                {
                    // Name bytes start right after the last value word: the data start plus every
                    // group's count, doubled to get a byte offset.
                    i = i + ((byte)buf[(k + 2) * 2 + 1] << 8) + ((byte)buf[(k + 2) * 2]);
                }
                i = i * 2;
                // Names are assigned to groups in order, each NUL-terminated. Example: bytes
                // 'A','B',0,0,'C',0,3 give group 0 "AB" and group 1 "C"; the second NUL is skipped
                // as an empty run.
                while ((byte)buf[i] != 0x03)
                {
                    k = i;
                    do
                    {
                        if ((byte)buf[k] == 0)
                        {
                            // A NUL at the scan start is an empty run and is stepped over one byte
                            // at a time.
                            if (k == i)
                            {
                                i = i + 1;
                                k = k + 1;
                                break;
                            }
                            else
                            {
                                ArrayList arrList = new ArrayList();
                                while ((byte)buf[i] != 0)
                                {
                                    arrList.Add((byte)buf[i++]);
                                }
                                byte[] bytes = (byte[])arrList.ToArray(typeof(byte));
                                StringBuilder gaugeName = new StringBuilder();
                                gaugeName.Append(Encoding.GetEncoding(1251).GetString(bytes));
                                ((GroupVD1)groupList[j]).gaugeName = gaugeName.ToString();
                                i = k + 1;
                                j = j + 1;
                                break;
                            }
                        }
                        k = k + 1;
                    } while ((byte)buf[k] != 0x03);
                }
            }
        }

        /// <summary>
        /// The base reads the groups as GroupBasic; each is wrapped in a GroupVD1 so it can carry a
        /// name, then decoded.
        /// </summary>
        public GaugeVD1(MFCArchiveReader archiveReader, GaugeTypes typeFromFileExtension)
            : base(archiveReader, typeFromFileExtension)
        {
            ArrayList groupListWithNames = new ArrayList();
            foreach (GroupBasic group in groupList)
            {
                groupListWithNames.Add(new GroupVD1(group));
            }
            groupList = groupListWithNames;
            foreach (GroupVD1 group in groupList)
            {
                Transform(group);
            }
            byte[] nameOfGroup = new byte[14];
            // All 120 slots are read even when there are fewer groups, so the reader ends past the
            // name block; slots beyond the group count are discarded.
            for (int i = 0; i < 120; i++)
            {
                archiveReader.Read(out nameOfGroup, 14);
                if (i < groupList.Count)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(Encoding.GetEncoding(1251).GetString(nameOfGroup));
                    string name = sb.ToString();
                    ((GroupVD1)groupList[i]).gaugeName = name.TrimEnd('\0');
                }
            }
        }

        /// <summary>
        /// Writes the layout the archive constructor reads: base data, then 120 slots of 14 bytes,
        /// with zero-filled slots for missing groups.
        /// </summary>
        public override void WriteMfcArchive(MFCArchiveWriter archiveWriter)
        {
            base.WriteMfcArchive(archiveWriter);
            byte[] emptyName = new byte[14];
            int i;
            for(i=0;i<14;i++){
                emptyName[i] = 0;
            }
            for (i = 0; i < 120; i++)
            {
                if (i < groupList.Count)
                {
                    string name = ((GroupVD1)groupList[i]).gaugeName;
                    byte[] tempBytes = Encoding.GetEncoding(1251).GetBytes(name);
                    byte[] bytes = new byte[14];
                    bytes[13] = 0;
                    // Only the first 13 encoded bytes are kept and byte 13 stays 0, so a
                    // 20-character name reads back as its first 13 characters.
                    for(int j=0;j<13;j++)
                    {
                        if(j < tempBytes.Length)
                        {
                            bytes[j] = tempBytes[j];
                        }
                        else
                        {
                            bytes[j] = 0;
                        }
                    }
                    archiveWriter.Write(bytes);
                }
                else
                {
                    archiveWriter.Write(emptyName);
                }
            }
        }

        public override GroupBasic GetGroup(int index)
        {
            return (GroupVD1)groupList[index];
        }

        /// <summary>
        /// Bit 15 marks a value to divide by 100, and bit 14 is the sign of a 14-bit
        /// two's-complement number in bits 0–13. Example: 0x84D2 gives 1234 / 100 = 12.34; 0x7FFF
        /// sign-extends to -1. Rows marked as edited keep their final value.
        /// </summary>
        protected override void Transform(GroupBasic group)
        {
            DataTable points = group.GetPointsTable();
            foreach (DataRow row in points.Rows)
            {
                short raw = (short)(float)row["raw"];

                int sign = raw & (1 << 14);
                if (sign == 0)
                {
                    row["formatted"] = (float)(raw & 0x3FFF);
                }
                else
                {
                    // ORing 0xC000 copies the sign into bits 14 and 15, so the short cast yields
                    // the negative number.
                    row["formatted"] = (float)(short)(raw & 0x3FFF | 0xC000);
                }

                if ((raw & (1 << 15)) != 0)
                {
                    row["formatted"] = ((float)row["formatted"]) / 100f;
                }
                if ((bool)row["isEdited"] == false)
                {
                    row["final"] = row["formatted"];
                }
            }
        }

        public override DataTable GetGroupsTable()
        {
            DataTable res = base.GetGroupsTable();
            DataColumn groupName = new DataColumn();
            groupName.DataType = Type.GetType("System.String");
            groupName.AllowDBNull = false;
            groupName.Caption = strings_Gauges.gaugeName;
            groupName.ColumnName = "gaugeName";
            groupName.DefaultValue = "";
            res.Columns.Add(groupName);
            // Reorders so the index comes first and the name second, ahead of the base columns.
            res.Columns["index"].SetOrdinal(0);
            res.Columns["gaugeName"].SetOrdinal(1);
            // Row i is filled from group i, so the base table needs a row for each group, in
            // groupList order.
            for(int i = 0; i<groupList.Count; ++i)
            {
                DataRow row = res.Rows[i];
                row["gaugeName"] = ((GroupVD1)groupList[i]).gaugeName;
            }
            return res;
        }

        public override Dictionary<string, string[]> GetGroupTagsAndValues(GroupIndexed batch)
        {
            Dictionary<string, string[]> res = base.GetGroupTagsAndValues(batch);
            string gaugeName = "{gauge_name}";
            // The value is the group's name, and the caption comes from ReportCustomTags.caption
            // under the same key; Dictionary.Add throws if the base result already holds this key.
            res.Add(gaugeName, new string[] { ((GroupVD1)batch.group).gaugeName, ReportCustomTags.caption[gaugeName] });
            return res;
        }

        public override IEnumerable<string> GetCustomTagKeys()
        {
            // This is the same key that GetGroupTagsAndValues adds.
            yield return "{gauge_name}";
        }
    }
}
