/*
 * Builds a K6-C gauge from text metadata and records, or from an archive, and adds two date tags
 * for reports. The text constructor decodes each byte array as code page 1251, without its last
 * byte, and splits it into fields. The memory header gives device name, identifier and batch
 * count; each batch header gives a record count and two dates; each record gives one reading.
 * Counts are cross-checked at each stage, then one group per non-empty batch is built through
 * CreateGroup and transformed. Virtual GetPossibleHIDNames, CreateGroup and GetGaugeType let
 * derived gauges reuse this parsing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;

using Zenderen.ArchiveSerialization;
using Zenderen.Zenderen_DATA.Report;
using Zenderen.Gauges.Groups;


namespace Zenderen.Gauges
{
    public class GaugeK6C : GaugeBasic
    {
        /// <summary>
        /// Accepted device names for the first field of the memory header; a name must match
        /// exactly.
        /// </summary>
        protected virtual List<string> GetPossibleHIDNames()
        {
            return new List<string>(new string[] { "Константа К6Ц", "K6", "Zenderen K6-C", "K6-C" });
        }
        protected virtual GroupBasic CreateGroup(GroupBasic otherGroupBasic)
        {
            return new GroupK6C(otherGroupBasic);
        }
        protected virtual GroupBasic CreateGroup(int chainLen, float[] rawPoints)
        {
            return new GroupK6C(chainLen, rawPoints);
        }
        public GaugeK6C(MFCArchiveReader archiveReader, GaugeTypes typeFromFileExtension)
            : base(archiveReader, typeFromFileExtension)
        {
            ArrayList temp = new ArrayList();
            foreach (GroupBasic g in groupList)
            {
                temp.Add(CreateGroup(g));
            }
            groupList = temp;
            foreach (GroupK6C retGroup in groupList)
            {
                Transform(retGroup);
            }
        }
        public override GaugeTypes GetGaugeType()
        {
            return GaugeTypes.Zenderen_K6c;
        }
        public GaugeK6C(byte[] memoryMeta, List<byte[]> batchesMeta, byte[][] records)
        {
            gaugeType = GetGaugeType();
            SetDate(DateTime.Today);

            // memoryMeta

            string[] meta = Encoding.GetEncoding(1251).GetString(memoryMeta, 0, memoryMeta.Length - 1).Split(new char[] { '\0' });
            // The memory header must split into exactly three NUL-separated fields.
            if (meta.Length != 3)
            {
                throw new GaugeException(strings_Gauges.ErrorDataTransferFormat + GaugeTypesStrings.GetString(GetGaugeType()));
            }

            List<string> possibleHIDs = GetPossibleHIDNames();

            if (!possibleHIDs.Contains(meta[0]))
            {
                throw new GaugeException(strings_Gauges.ErrorDataTransferFormat + GaugeTypesStrings.GetString(GetGaugeType()));
            }
            String gauge_HID = (string)meta[1].Clone();

            // A count that is not an integer lets int.Parse's FormatException escape, since no
            // handler here catches it.
            int batchesCount = int.Parse(meta[2]);

            // The batch count must equal the number of batch headers and be above zero; zero is
            // reported as an empty datagram.
            if (batchesCount != batchesMeta.Count)
            {
                throw new GaugeException(strings_Gauges.ErrorDataTransferFormat + GaugeTypesStrings.GetString(GetGaugeType()));
            }

            if (batchesCount == 0)
            {
                throw new GaugeException(strings_Gauges.EmptyDatagramException);
            }

            // batchesMeta

            int[] recordsCountInBatch = new int[batchesCount];
            Date[] batch_date_create = new Date[batchesCount];
            Date[] batch_date_modif = new Date[batchesCount];

            int recordsCount = 0;
            try
            {
                for (int i = 0; i < batchesCount; ++i)
                {
                    // Batch header fields split on NUL or space: the record count, then three
                    // values for the creation date and three for the modification date. Fewer than
                    // seven fields raise IndexOutOfRangeException, which is turned into a format
                    // error below.
                    meta = Encoding.GetEncoding(1251).GetString(batchesMeta[i], 0, batchesMeta[i].Length - 1).Split(new char[] { '\0', ' ' });
                    recordsCountInBatch[i] = int.Parse(meta[0]);
                    batch_date_create[i] = new Date(meta[1], meta[2], meta[3]);
                    batch_date_modif[i] = new Date(meta[4], meta[5], meta[6]);

                    recordsCount += recordsCountInBatch[i];
                }
            }
            catch (IndexOutOfRangeException)
            {
                throw new GaugeException(strings_Gauges.ErrorDataTransferFormat + GaugeTypesStrings.GetString(GetGaugeType()));
            }

            // Records are shared across batches in order, so their total must equal the sum of the
            // batch counts.
            if (recordsCount != records.Length)
            {
                throw new GaugeException(strings_Gauges.ErrorDataTransferFormat + GaugeTypesStrings.GetString(GetGaugeType()));
            }
            // records

            groupList = new ArrayList();
            int recordsIdx = 0;
            try
            {
                for (int i = 0; i < batchesCount; ++i)
                {
                    // A batch with no records adds no group and consumes no records, so group i
                    // need not be batch i.
                    if (recordsCountInBatch[i] <= 0)
                        continue;

                    float[] rawPoints = new float[recordsCountInBatch[i]];
                    for (int j = 0; j < recordsCountInBatch[i]; ++j, ++recordsIdx)
                    {
                        meta = Encoding.GetEncoding(1251).GetString(records[recordsIdx], 0, records[recordsIdx].Length - 1).Split(new char[] { '\0' });
                        // An empty culture name gives the invariant culture, so the decimal
                        // separator is a dot whatever the system locale.
                        rawPoints[j] = float.Parse(meta[0], CultureInfo.GetCultureInfo(String.Empty));
                    }

                    // Dates are set through a cast of the group just added, so CreateGroup
                    // overrides must return a GroupK6C.
                    groupList.Add(CreateGroup(recordsCountInBatch[i], rawPoints));
                    ((GroupK6C)groupList[groupList.Count - 1]).dateCreate = batch_date_create[i];
                    ((GroupK6C)groupList[groupList.Count - 1]).dateModif = batch_date_modif[i];
                }
            }
            catch (IndexOutOfRangeException)
            {
                throw new GaugeException(strings_Gauges.ErrorDataTransferFormat + GaugeTypesStrings.GetString(GetGaugeType()));
            }

            for (int i = 0; i < groupList.Count; ++i)
            {
                Transform(GetGroup(i));
            }
        }
        public override GroupBasic GetGroup(int index)
        {
            return (GroupK6C)groupList[index];
        }

        protected override void Transform(GroupBasic group)
        {
            DataTable ptsTbl = group.GetPointsTable();

            foreach (DataRow dr in ptsTbl.Rows)
            {
                dr["formatted"] = dr["raw"];
                if (!(bool)dr["isEdited"]) dr["final"] = dr["formatted"];
            }
        }
        /// <summary>
        /// Adds {date_create} and {date_edit} to the base tags, each with the batch's date text and
        /// its caption.
        /// </summary>
        public override Dictionary<string, string[]> GetGroupTagsAndValues(GroupIndexed batch)
        {
            Dictionary<string, string[]> tagsAndValues = base.GetGroupTagsAndValues(batch);
            string t = "{date_create}";
            tagsAndValues.Add(t, new string[] { batch.group.dateCreate.ToString(), ReportCustomTags.caption[t] });
            t = "{date_edit}";
            tagsAndValues.Add(t, new string[] { batch.group.dateModif.ToString(), ReportCustomTags.caption[t] });

            return tagsAndValues;
        }
        /// <summary>
        /// The same two keys that GetGroupTagsAndValues adds.
        /// </summary>
        public override IEnumerable<string> GetCustomTagKeys()
        {
            yield return "{date_create}";
            yield return "{date_edit}";
        }
    }
}
