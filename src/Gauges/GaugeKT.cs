/*
 * Adds a scale key to each group of the K6C transfer. A dump takes the key from each batch's first
 * record, and a saved file reads one key string per group after the common section.
 * WriteMfcArchive writes the keys in that same group order. The gauge always reports itself as
 * Zenderen_T, and the report gains a {scale_name} tag.
 */
using System.Collections.Generic;
using System.Text;

using Zenderen.ArchiveSerialization;
using Zenderen.Gauges.Groups;

namespace Zenderen.Gauges
{
    /// <summary>
    /// Hardness gauge T: the K6C transfer, with the scale key of each batch as the second field
    /// of the batch's first record ("value\0key\0"). The keys are saved after the common section.
    /// </summary>
    public class GaugeKT : GaugeK6C
    {
        public GaugeKT(byte[] memoryMeta, List<byte[]> batchesMeta, byte[][] records)
            : base(memoryMeta, batchesMeta, records)
        {
            // recordsIdx is the index of the current batch's first record in the flat records
            // array. group advances only for batches that have records, so the i-th non-empty
            // batch is paired with group i.
            int recordsIdx = 0, group = 0;
            foreach (byte[] batchMeta in batchesMeta)
            {
                // The batch meta is decoded as Windows-1251 without its last byte and cut at the
                // first NUL or space, giving the record count. For example, "12 ..." yields 12,
                // and the next batch starts 12 records later. A non-numeric field throws
                // FormatException.
                int count = int.Parse(Encoding.GetEncoding(1251).GetString(batchMeta, 0, batchMeta.Length - 1).Split('\0', ' ')[0]);
                if (count <= 0)
                    continue;
                // For a record "7.5\0A1\0", dropping the last byte and splitting on NUL gives
                // fields[1] = "A1".
                string[] fields = Encoding.GetEncoding(1251).GetString(records[recordsIdx], 0, records[recordsIdx].Length - 1).Split('\0');
                // A record with no second field leaves that group's scale unset.
                if (fields.Length > 1)
                    ((GroupKT)GetGroup(group)).SetScale(fields[1]);
                recordsIdx += count;
                group++;
            }
        }

        public GaugeKT(MFCArchiveReader archiveReader, GaugeTypes typeFromFileExtension)
            : base(archiveReader, typeFromFileExtension)
        {
            // The open code catches only GaugeException here: a file cut in the keys is corrupted.
            try
            {
                // Keys are read in group order, the same order WriteMfcArchive writes them.
                for (int i = 0; i < groupList.Count; i++)
                {
                    string key;
                    archiveReader.Read(out key);
                    ((GroupKT)GetGroup(i)).SetScale(key);
                }
            }
            catch (System.IO.EndOfStreamException)
            {
                throw new GaugeException(strings_Gauges.DataFileCorruptedException);
            }
        }

        public override void WriteMfcArchive(MFCArchiveWriter archiveWriter)
        {
            // The base section goes first, so the keys land where the file constructor reads them.
            base.WriteMfcArchive(archiveWriter);
            for (int i = 0; i < groupList.Count; i++)
                archiveWriter.Write(((GroupKT)GetGroup(i)).GetScaleKey());
        }

        public override GaugeTypes GetGaugeType()
        {
            return GaugeTypes.Zenderen_T;
        }

        protected override List<string> GetPossibleHIDNames()
        {
            return new List<string> { "Константа T", "Zenderen T", "KT" };
        }

        protected override GroupBasic CreateGroup(int chainLen, float[] rawPoints)
        {
            return new GroupKT(chainLen, rawPoints);
        }

        protected override GroupBasic CreateGroup(GroupBasic otherGroupBasic)
        {
            return new GroupKT(otherGroupBasic);
        }

        public override Dictionary<string, string[]> GetGroupTagsAndValues(GroupIndexed batch)
        {
            Dictionary<string, string[]> tagsAndValues = base.GetGroupTagsAndValues(batch);
            string key = "{scale_name}";
            // A caption missing from ReportCustomTags.caption throws KeyNotFoundException. Add
            // throws if the base already holds {scale_name}.
            tagsAndValues.Add(key, new string[] { ((GroupKT)batch.group).GetScaleName(), Zenderen.Zenderen_DATA.Report.ReportCustomTags.caption[key] });
            return tagsAndValues;
        }

        public override IEnumerable<string> GetCustomTagKeys()
        {
            foreach (string key in base.GetCustomTagKeys())
                yield return key;
            // This must match the key that GetGroupTagsAndValues adds.
            yield return "{scale_name}";
        }
    }
}
