using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Zenderen.ArchiveSerialization;
using Zenderen.Gauges.Groups;

namespace Zenderen.Gauges
{
    /// <summary>
    /// Базовый класс прибора: список групп, тип, дата, комментарий и общий раздел файла.
    /// <para/> File: int type, long date ticks, int group count, then per group int chainLen,
    /// int point count and per point float raw, float final, int isActive, int isEdited.
    /// </summary>
    public abstract class GaugeBasic
    {
        protected ArrayList groupList = new ArrayList();
        protected GaugeTypes gaugeType;
        private DateTime date;
        private string _comment = strings_Gauges.CommentDefault;

        /// <summary>
        /// Bound to the comment box, so it is a property; never null.
        /// </summary>
        public string comment
        {
            get { return _comment; }
            set { _comment = value ?? ""; }
        }

        protected GaugeBasic()
        {
        }

        /// <summary>
        /// Reads the common section into plain groups; the subclass wraps and transforms them.
        /// </summary>
        protected GaugeBasic(MFCArchiveReader archiveReader, GaugeTypes typeFromFileExtension)
        {
            int type, count;
            long ticks;
            if (archiveReader.Read(out type) != 4)
                throw new GaugeException(strings_Gauges.DataFileCorruptedException);
            if ((GaugeTypes)type != typeFromFileExtension)
                throw new GaugeException(strings_Gauges.WrongReadFileExtensionException);
            gaugeType = (GaugeTypes)type;
            if (archiveReader.Read(out ticks) != 8 || ticks < DateTime.MinValue.Ticks || ticks > DateTime.MaxValue.Ticks)
                throw new GaugeException(strings_Gauges.DataFileCorruptedException);
            date = new DateTime(ticks);
            if (archiveReader.Read(out count) != 4 || count < 0)
                throw new GaugeException(strings_Gauges.DataFileCorruptedException);

            for (int g = 0; g < count; g++)
            {
                int chainLen, n;
                if (archiveReader.Read(out chainLen) != 4 || archiveReader.Read(out n) != 4 || n < 0)
                    throw new GaugeException(strings_Gauges.DataFileCorruptedException);
                float[] raw = new float[n], final = new float[n];
                int[] isActive = new int[n], isEdited = new int[n];
                for (int i = 0; i < n; i++)
                {
                    if (archiveReader.Read(out raw[i]) != 4 || archiveReader.Read(out final[i]) != 4
                        || archiveReader.Read(out isActive[i]) != 4 || archiveReader.Read(out isEdited[i]) != 4)
                        throw new GaugeException(strings_Gauges.DataFileCorruptedException);
                }
                GroupBasic group = new GroupBasic(chainLen, raw);
                DataTable points = group.GetPointsTable();
                for (int i = 0; i < n; i++)
                {
                    points.Rows[i]["final"] = final[i];
                    points.Rows[i]["isActive"] = isActive[i] != 0;
                    points.Rows[i]["isEdited"] = isEdited[i] != 0;
                }
                groupList.Add(group);
            }
        }

        public virtual void WriteMfcArchive(MFCArchiveWriter archiveWriter)
        {
            archiveWriter.Write((int)gaugeType);
            archiveWriter.Write(date.Ticks);
            archiveWriter.Write(groupList.Count);
            foreach (GroupBasic group in groupList)
            {
                DataTable points = group.GetPointsTable();
                archiveWriter.Write(group.chainLen);
                archiveWriter.Write(points.Rows.Count);
                foreach (DataRow row in points.Rows)
                {
                    archiveWriter.Write((float)row["raw"]);
                    archiveWriter.Write((float)row["final"]);
                    archiveWriter.Write((bool)row["isActive"] ? 1 : 0);
                    archiveWriter.Write((bool)row["isEdited"] ? 1 : 0);
                }
            }
        }

        /// <summary>
        /// 0 for every gauge but Bulat-1SN, whose files carry the Bulat-1S type.
        /// </summary>
        public virtual void WriteMfcArchiveIs1SN(MFCArchiveWriter archiveWriter)
        {
            archiveWriter.Write(0);
        }

        public int ReadMfcArchiveIs1SN(MFCArchiveReader archiveReader)
        {
            int is1SN;
            if (archiveReader.Read(out is1SN) != 4)
                throw new GaugeException(strings_Gauges.DataFileCorruptedException);
            return is1SN;
        }

        /// <summary>
        /// Extended: the comment. At the end of the file the read throws EndOfStreamException.
        /// </summary>
        public void WriteMfcArchiveExtended(MFCArchiveWriter archiveWriter)
        {
            archiveWriter.Write(comment);
        }

        public void ReadMfcArchiveExtended(MFCArchiveReader archiveReader)
        {
            string s;
            archiveReader.Read(out s);
            comment = s;
        }

        /// <summary>
        /// Extended2: one comment per group.
        /// </summary>
        public void WriteMfcArchiveExtended2(MFCArchiveWriter archiveWriter)
        {
            foreach (GroupBasic group in groupList)
                archiveWriter.Write(group.groupComment ?? "");
        }

        public void ReadMfcArchiveExtended2(MFCArchiveReader archiveReader)
        {
            foreach (GroupBasic group in groupList)
            {
                string s;
                archiveReader.Read(out s);
                group.groupComment = s;
            }
        }

        protected void SetDate(DateTime date)
        {
            this.date = date;
        }

        public DateTime GetDate()
        {
            return date;
        }

        /// <summary>
        /// True when the bytes of buf from offset spell key; false when buf is too short.
        /// </summary>
        protected bool CompareKeyString(ArrayList buf, int offset, string key)
        {
            if (offset < 0 || offset + key.Length > buf.Count)
                return false;
            for (int i = 0; i < key.Length; i++)
            {
                if ((byte)buf[offset + i] != (byte)key[i])
                    return false;
            }
            return true;
        }

        public int GetGroupNum()
        {
            return groupList.Count;
        }

        /// <summary>
        /// Every group with its 1-based number.
        /// </summary>
        public IEnumerable<GroupIndexed> GetGroups()
        {
            for (int i = 0; i < groupList.Count; i++)
                yield return new GroupIndexed(i + 1, GetGroup(i));
        }

        protected abstract void Transform(GroupBasic group);

        public abstract GroupBasic GetGroup(int index);

        public virtual GaugeTypes GetGaugeType()
        {
            return gaugeType;
        }

        /// <summary>
        /// A new table each call: row i is group i, with its number and point count.
        /// </summary>
        public virtual DataTable GetGroupsTable()
        {
            DataTable table = new DataTable("Groups list");
            table.Columns.Add("index", typeof(int)).Caption = strings_Gauges.Batch;
            table.Columns.Add("chainLen", typeof(int)).Caption = strings_Gauges.ChainLen;
            for (int i = 0; i < groupList.Count; i++)
                table.Rows.Add(i + 1, GetGroup(i).GetPointsTable().Rows.Count);
            return table;
        }

        /// <summary>
        /// Report tags of one group, each {value, caption}; {data_table} is expanded by the
        /// report parser itself.
        /// </summary>
        public virtual Dictionary<string, string[]> GetGroupTagsAndValues(GroupIndexed batch)
        {
            Dictionary<string, string[]> tags = new Dictionary<string, string[]>();
            tags.Add("{batch_index}", new string[] { batch.ix.ToString(), strings_Gauges.BatchIndex });
            tags.Add("{data_table}", new string[] { "", strings_Gauges.DataTable });
            return tags;
        }

        public virtual IEnumerable<string> GetCustomTagKeys()
        {
            yield break;
        }
    }
}
