/*
 * Builds a gauge dataset of the Zenderen_TU type in one of two ways: from a raw byte buffer read
 * from the instrument, or from an MFC archive. WriteMfcArchive saves it back to such an archive.
 * Both constructors fill groupList with GroupKTU groups and settle KTversion. Each group then gets
 * its ScaleData from scaleDataTemplates[KTversion][scaleIndex], and Transform turns its raw
 * readings into display values. The archive tail written by WriteMfcArchive (120 scale indices,
 * then one version byte) is the same tail the archive constructor reads back. The table and report
 * overrides add each group's scale name to what the base class produces.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Zenderen.Gauges.Groups;

namespace Zenderen.Gauges
{
    /// <summary>
    /// <h1>Прибор типа "Константа" (Т) c цифровым датчиком и информационной емкостью ИЕ.</h1>
    /// </summary>
    [Serializable]
    public class GaugeKTU : GaugeBasic
    {
        /// <summary>
        /// Версия КТ: 
        /// <para/> 0 — прибор без строки версии; 
        /// <para/> 1 — "Zenderen T ver 6.xx"; 
        /// <para/> 2 — "Zenderen T ver 6.1x";
        /// </summary>
        private byte KTversion;

        /// <summary>
        /// Шаблон шкал (первый индекс — номер версии, второй индекс — образец шкалы).
        /// </summary>
        private static readonly ScaleData[/* номер версии */][/* шкала в ней <i> */] scaleDataTemplates =
        {
            new ScaleData[] /* версия 0 */
            {
                new ScaleData(strings_GaugeKTscales.Table0Scale00, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table0Scale01, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table0Scale02, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table0Scale03, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table0Scale04, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table0Scale05,  1, "0.",  "HB"),
                new ScaleData(strings_GaugeKTscales.Table0Scale06,  1, "0.",  "HB"),
                new ScaleData(strings_GaugeKTscales.Table0Scale07,  1, "0.",  "HB"),
                new ScaleData(strings_GaugeKTscales.Table0Scale08,  1, "0.",  "HB"),
                new ScaleData(strings_GaugeKTscales.Table0Scale09,  1, "0.",  "HB"),
                new ScaleData(strings_GaugeKTscales.Table0Scale10,  1, "0.",  "HV"),
                new ScaleData(strings_GaugeKTscales.Table0Scale11,  1, "0.",  "HV"),
                new ScaleData(strings_GaugeKTscales.Table0Scale12,  1, "0.",  "HV"),
                new ScaleData(strings_GaugeKTscales.Table0Scale13,  1, "0.",  "HV"),
                new ScaleData(strings_GaugeKTscales.Table0Scale14,  1, "0.",  "HV"),
                new ScaleData(strings_GaugeKTscales.Table0Scale15,  1, "0.",  strings_Gauges.UnitsMPa),
                new ScaleData(strings_GaugeKTscales.Table0Scale16, 10, "0.0", "HRA"),
                new ScaleData(strings_GaugeKTscales.Table0Scale17, 10, "0.0", "HRB"),
                new ScaleData(strings_GaugeKTscales.Table0Scale18, 10, "0.0", "HRN15"),
                new ScaleData(strings_GaugeKTscales.Table0Scale19, 10, "0.0", "HRN30"),
                new ScaleData(strings_GaugeKTscales.Table0Scale20, 10, "0.0", "HRN45"),
                new ScaleData(strings_GaugeKTscales.Table0Scale21, 10, "0.0", "HRT15"),
                new ScaleData(strings_GaugeKTscales.Table0Scale22, 10, "0.0", "HRT30"),
                new ScaleData(strings_GaugeKTscales.Table0Scale23, 10, "0.0", "HRT45"),
                new ScaleData(strings_GaugeKTscales.Table0Scale24, 10, "0.0", "HSD")
            },
            new ScaleData[] /* версия 1: "Zenderen T ver 6.xx" */
            {
                new ScaleData(strings_GaugeKTscales.Table1Scale00, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table1Scale01, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table1Scale02, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table1Scale03,  1, "0.",  "HB"),
                new ScaleData(strings_GaugeKTscales.Table1Scale04,  1, "0.",  "HB"),
                new ScaleData(strings_GaugeKTscales.Table1Scale05,  1, "0.",  "HB"),
                new ScaleData(strings_GaugeKTscales.Table1Scale06,  1, "0.",  "HV"),
                new ScaleData(strings_GaugeKTscales.Table1Scale07,  1, "0.",  "HV"),
                new ScaleData(strings_GaugeKTscales.Table1Scale08,  1, "0.",  "HV"),
                new ScaleData(strings_GaugeKTscales.Table1Scale09,  1, "0.",  strings_Gauges.UnitsMPa),
                new ScaleData(strings_GaugeKTscales.Table1Scale10, 10, "0.0", "HRA"),
                new ScaleData(strings_GaugeKTscales.Table1Scale11, 10, "0.0", "HRB"),
                new ScaleData(strings_GaugeKTscales.Table1Scale12, 10, "0.0", "HRN15"),
                new ScaleData(strings_GaugeKTscales.Table1Scale13, 10, "0.0", "HRN30"),
                new ScaleData(strings_GaugeKTscales.Table1Scale14, 10, "0.0", "HRN45"),
                new ScaleData(strings_GaugeKTscales.Table1Scale15, 10, "0.0", "HRT15"),
                new ScaleData(strings_GaugeKTscales.Table1Scale16, 10, "0.0", "HRT30"),
                new ScaleData(strings_GaugeKTscales.Table1Scale17, 10, "0.0", "HRT45"),
                new ScaleData(strings_GaugeKTscales.Table1Scale18, 10, "0.0", "HSD"),
                new ScaleData(strings_GaugeKTscales.Table1Scale19, 1, "0.", "HL"),
                new ScaleData(strings_GaugeKTscales.Table1Scale20, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table1Scale21, 1, "0.", "HV"),
                new ScaleData(strings_GaugeKTscales.Table1Scale22, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table1Scale23, 1, "0.", "HB"),
                new ScaleData(strings_GaugeKTscales.Table1Scale24, 1, "0.", "HV"),
                new ScaleData(strings_GaugeKTscales.Table1Scale25, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table1Scale26, 1, "0.", "HB"),
                new ScaleData(strings_GaugeKTscales.Table1Scale27, 1, "0.", "HV"),
                new ScaleData(strings_GaugeKTscales.Table1Scale28, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table1Scale29, 1, "0.", "HB"),
                new ScaleData(strings_GaugeKTscales.Table1Scale30, 1, "0.", "HV"),
                new ScaleData(strings_GaugeKTscales.Table1Scale31, 1, "0.", "HB"),
                new ScaleData(strings_GaugeKTscales.Table1Scale32, 10, "0.0", "HRB"),
                new ScaleData(strings_GaugeKTscales.Table1Scale33, 1, "0.", "HB"),
                new ScaleData(strings_GaugeKTscales.Table1Scale34, 10, "0.0", "HRB"),
                new ScaleData(strings_GaugeKTscales.Table1Scale35, 1, "0.", "HB"),
                new ScaleData(strings_GaugeKTscales.Table1Scale36, 1, "0.", "HB")
            },
            new ScaleData[] /* версия 2: "Zenderen T ver 6.1x" */
            {
                new ScaleData(strings_GaugeKTscales.Table2Scale00, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table2Scale01, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table2Scale02, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table2Scale03, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table2Scale04, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table2Scale05,  1, "0.",  "HB"),
                new ScaleData(strings_GaugeKTscales.Table2Scale06,  1, "0.",  "HB"),
                new ScaleData(strings_GaugeKTscales.Table2Scale07,  1, "0.",  "HB"),
                new ScaleData(strings_GaugeKTscales.Table2Scale08,  1, "0.",  "HB"),
                new ScaleData(strings_GaugeKTscales.Table2Scale09,  1, "0.",  "HB"),
                new ScaleData(strings_GaugeKTscales.Table2Scale10,  1, "0.",  "HV"),
                new ScaleData(strings_GaugeKTscales.Table2Scale11,  1, "0.",  "HV"),
                new ScaleData(strings_GaugeKTscales.Table2Scale12,  1, "0.",  "HV"),
                new ScaleData(strings_GaugeKTscales.Table2Scale13,  1, "0.",  "HV"),
                new ScaleData(strings_GaugeKTscales.Table2Scale14,  1, "0.",  "HV"),
                new ScaleData(strings_GaugeKTscales.Table2Scale15,  1, "0.",  strings_Gauges.UnitsMPa),
                new ScaleData(strings_GaugeKTscales.Table2Scale16, 10, "0.0", "HRA"),
                new ScaleData(strings_GaugeKTscales.Table2Scale17, 10, "0.0", "HRB"),
                new ScaleData(strings_GaugeKTscales.Table2Scale18, 10, "0.0", "HRN15"),
                new ScaleData(strings_GaugeKTscales.Table2Scale19, 10, "0.0", "HRN30"),
                new ScaleData(strings_GaugeKTscales.Table2Scale20, 10, "0.0", "HRN45"),
                new ScaleData(strings_GaugeKTscales.Table2Scale21, 10, "0.0", "HRT15"),
                new ScaleData(strings_GaugeKTscales.Table2Scale22, 10, "0.0", "HRT30"),
                new ScaleData(strings_GaugeKTscales.Table2Scale23, 10, "0.0", "HRT45"),
                new ScaleData(strings_GaugeKTscales.Table2Scale24, 10, "0.0", "HSD"),
                new ScaleData(strings_GaugeKTscales.Table2Scale25, 1, "0.", "HL"),
                new ScaleData(strings_GaugeKTscales.Table2Scale26, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table2Scale27, 1, "0.", "HV"),
                new ScaleData(strings_GaugeKTscales.Table2Scale28, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table2Scale29, 1, "0.", "HB"),
                new ScaleData(strings_GaugeKTscales.Table2Scale30, 1, "0.", "HV"),
                new ScaleData(strings_GaugeKTscales.Table2Scale31, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table2Scale32, 1, "0.", "HB"),
                new ScaleData(strings_GaugeKTscales.Table2Scale33, 1, "0.", "HV"),
                new ScaleData(strings_GaugeKTscales.Table2Scale34, 10, "0.0", "HRC"),
                new ScaleData(strings_GaugeKTscales.Table2Scale35, 1, "0.", "HB"),
                new ScaleData(strings_GaugeKTscales.Table2Scale36, 1, "0.", "HV"),
                new ScaleData(strings_GaugeKTscales.Table2Scale37, 1, "0.", "HB"),
                new ScaleData(strings_GaugeKTscales.Table2Scale38, 10, "0.0", "HRB"),
                new ScaleData(strings_GaugeKTscales.Table2Scale39, 1, "0.", "HB"),
                new ScaleData(strings_GaugeKTscales.Table2Scale40, 10, "0.0", "HRB"),
                new ScaleData(strings_GaugeKTscales.Table2Scale41, 1, "0.", "HB"),
                new ScaleData(strings_GaugeKTscales.Table2Scale42, 1, "0.", "HB")
            }
        };

        /// <summary>
        /// Конструктор для буфера, считанного из прибора.
        /// </summary>
        /// <param name="buf">Буфер, считанный из прибора.</param>
        public GaugeKTU(ArrayList /* byte */ buf)
        {
            // The header is little-endian. Bytes 0–1 give the total point count, which is used
            // only in the size check further down. Bytes 2–3 give the number of vectors, one per
            // group. For example, bytes 0A 00 02 00 give SumDataLength 10 and QtyVectors 2.
            int SumDataLength = (byte)buf[1] * 256 + (byte)buf[0];
            int QtyVectors = (byte)buf[3] * 256 + (byte)buf[2];
            // Stores the fixed type of this class in the inherited field.
            gaugeType = GetGaugeType();

            SetDate(DateTime.Today);
            // buf_index walks forward through the descriptor table and then the point data, and
            // ends where the version string or the trailing bytes begin.
            int buf_index = 4; /* абсолютный индекс текущего элемента буфера */

            /* считывание QtyVectors пар (длина, код_таблицы) */

            int bufIndexCheckup = buf_index + QtyVectors * 4;
            int[] vectorLengths = new int[QtyVectors];
            int[] vectorCodes = new int[QtyVectors];

            // Each vector descriptor is 4 bytes: a little-endian length, then a little-endian
            // table code. The loop stops on the byte position bufIndexCheckup while i counts
            // descriptors. Zero vectors leave both arrays empty.
            for (int i = 0; buf_index < bufIndexCheckup; buf_index += 4, i++)
            {
                vectorLengths[i] = (byte)buf[buf_index + 1] * 256 + (byte)buf[buf_index + 0];
                vectorCodes[i] = (byte)buf[buf_index + 3] * 256 + (byte)buf[buf_index + 2];
            }

            /** разбор буфера — заполнение групп **/
            buf_index = bufIndexCheckup;
            groupList = new ArrayList();

            // Point data follows the descriptors with no gaps, vector after vector, so vector i
            // starts right after the last point of vector i-1.
            for (int i = 0; i < QtyVectors; i++)
            {
                /* считывание точек */
                float[] tx = new float[ vectorLengths[i] ];
                for (int j = 0; j < vectorLengths[i]; j++)
                {
                    // The cast to short makes the 16-bit little-endian value signed before it
                    // becomes a float: bytes F4 01 give 500 and bytes FF FF give -1. The top two
                    // bits are removed later in Transform.
                    tx[j] = (short)((byte)buf[buf_index + 1] * 256 + (byte)buf[buf_index + 0]);
                    buf_index += 2;
                }

                // Each group receives its point count, its points and the table code from its
                // descriptor.
                groupList.Add(new GroupKTU(vectorLengths[i], tx, vectorCodes[i]) );
            }

            /* проверка на корректность размера буфера, завершение разбора */
            string version50 = "Zenderen T ver 6.xx";
            // Both version strings are 19 characters long. The size checks for versions 1 and 2
            // therefore expect the same length, and only the string comparison at buf_index tells
            // them apart.
            string version61 = "Zenderen T ver 6.1x";
            // -1 means that no known layout matched the buffer.
            int versionRecognition = -1;

            // The version 0 layout is the 4-byte header, 4 bytes per descriptor, 2 bytes per
            // point, 2 checksum bytes and 2 trailing bytes. With QtyVectors 2 and SumDataLength 10
            // the buffer must be 4+8+20+2+2 = 36 bytes. The check uses the header's SumDataLength,
            // not the sum of vectorLengths.
            if (buf.Count == 4 + QtyVectors * 4 + 2 * SumDataLength + /* крц */ 2 + /* выводные */ 2)
            {
                versionRecognition = 0;
            }

            // Versions 1 and 2 add the version string and one more byte after the point data, so
            // the example above becomes 36+19+1 = 56 bytes.
            if (buf.Count == 4 + QtyVectors * 4 + 2 * SumDataLength + version50.Length + 1 + /* крц */ 2 + /* выводные */ 2)
            {
                if (CompareKeyString(buf, buf_index, version50))
                {
                    versionRecognition = 1;
                }
            }

            if (buf.Count == 4 + QtyVectors * 4 + 2 * SumDataLength + version61.Length + 1 + /* крц */ 2 + /* выводные */ 2)
            {
                if (CompareKeyString(buf, buf_index, version61))
                {
                    versionRecognition = 2;
                }
            }

            // A buffer whose size matches no layout, or whose version string differs from both
            // known strings, is rejected with the gauge name in the message.
            if (versionRecognition == -1)
            {
                throw new GaugeException(strings_Gauges.ErrorDataTransferFormat + GaugeTypesStrings.GetString(GetGaugeType()));
            }
            else
            {
                // KTversion is now 0, 1 or 2, and WriteMfcArchive saves it as a single byte.
                KTversion = (byte)versionRecognition;
            }

            /** перевод сырых (raw) данных (из буфера) в отформатированные для отображения **/
            foreach (GroupKTU item in groupList)
            {
                // The scale table depends on the recognized version: version 0 has 25 entries,
                // version 1 has 37 and version 2 has 43. A scaleIndex outside the chosen table
                // throws IndexOutOfRangeException. scaleData must be set before Transform runs,
                // because Transform divides by its denominator.
                item.scaleData = scaleDataTemplates[KTversion][item.scaleIndex];
                this.Transform(item);
            }
        }

        /// <summary>
        /// Переводит сырые данные в отформатированные для просмотра в DataGridView.
        /// </summary>
        /// <param name="group">Группа для обработки</param>
        protected override void Transform(GroupBasic group)
        {
            DataTable dt = group.GetPointsTable();

            // Each point row's raw value goes through int so that it can be masked to its low 14
            // bits, which drops bits 15–14 including the sign bit. For example, 0x41F4 (16884)
            // becomes 0x01F4 (500), and -1 becomes 16383.
            foreach (DataRow row in dt.Rows)
            {
                /* биты [15..14] MSB не учитываются */
                float raw = ((int)(float)row["raw"]) & 0x3FFF;

                // Dividing by the scale's denominator gives the display value. A masked 500 shows
                // as 50.0 on a scale with denominator 10 and format "0.0", and as 500 on a
                // denominator-1 scale.
                row["formatted"] = raw / ((GroupKTU)group).scaleData.denominator;
                // Rows marked as edited keep their final value, so rerunning Transform updates
                // only unedited rows and never overwrites manual edits.
                if (!(bool)(row["isEdited"]))
                {
                    row["final"] = row["formatted"];
                }
            }
        }

        public override GaugeTypes GetGaugeType()
        {
            // This type maps to the display name Zenderen_TU and the file extension "kt" in
            // GaugeTypesStrings.
            return GaugeTypes.Zenderen_TU;
        }

        /// <summary>
        /// The base constructor consumes the common archive data first. The KT-specific tail is
        /// then read in exactly the order WriteMfcArchive writes it.
        /// </summary>
        public GaugeKTU(Zenderen.ArchiveSerialization.MFCArchiveReader archiveReader, Gauges.GaugeTypes typeFromFileExtension)
            : base(archiveReader, typeFromFileExtension)
        {
            /* заменим все группы на КТ-группы */
            ArrayList newGroupList = new ArrayList();
            // The base constructor produces GroupBasic items. Each one is rewrapped as a GroupKTU
            // so that scaleIndex and scaleData can be attached, and then the whole list is swapped
            // in.
            foreach (GroupBasic item in this.groupList)
            {
                newGroupList.Add(new GroupKTU(item));
            }
            this.groupList = newGroupList;

            /* считывание списка индексов шкалы */
            for (int i = 0; i < 120; i++) // старое количество шкал для группировки: 20 А6 * 6 вх. сигн. = 120
            {
                int scaleIndex;
                // Exactly 120 indices are read every time, whatever the group count, so that the
                // stream stays aligned with the fixed-size block the writer emits. Indices beyond
                // the last group are read and then dropped.
                archiveReader.Read(out scaleIndex);

                // Groups beyond the 120th get no index from the archive and keep the scaleIndex
                // that GroupKTU(item) gave them.
                if (i < groupList.Count) 
                {
                    ((GroupKTU)(groupList[i])).scaleIndex = scaleIndex;
                }
            }

            /* считывание байта, указывающего на версию прибора */
            byte[] b = new byte[1];
            // The version byte follows the index block and selects the scale table. It must be 0,
            // 1 or 2, or the lookup below throws.
            archiveReader.Read(out b, 1);
            KTversion = b[0];

            /* перевод сырых (raw) данных (из архива) в отформатированные для отображения */
            foreach (GroupKTU item in groupList)
            {
                // This is the same scale lookup and conversion the buffer constructor performs.
                item.scaleData = scaleDataTemplates[KTversion][item.scaleIndex];
                this.Transform(item);
            }
        }

        public override DataTable GetGroupsTable()
        {
            // Starts from the base group table and adds a string column holding each group's scale
            // name.
            DataTable dtGroups = base.GetGroupsTable();
            DataColumn column;

            // Создание дополнительных столбцов
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            // Nulls are not allowed in this column, so the empty default fills any row that the
            // loop below does not set.
            column.AllowDBNull = false;
            column.Caption = strings_Gauges.scaleName;
            column.ColumnName = "scaleName";
            column.DefaultValue = "";
            dtGroups.Columns.Add(column);

            // Переставление столбцов
            dtGroups.Columns["index"].SetOrdinal(0);
            // Together with the call above, this puts index in column 0 and scaleName in column 1,
            // shifting the base columns to the right. The base table must already contain a column
            // named index.
            dtGroups.Columns["scaleName"].SetOrdinal(1);

            // Заполнение строк
            for (int i = 0; i < groupList.Count; i++)
            {
                // Row i is treated as describing group i, so the base table needs at least
                // groupList.Count rows, in group order.
                DataRow row = dtGroups.Rows[i];
                row["scaleName"] = ((GroupKTU)(this.groupList[i])).scaleData.name;
            }

            return dtGroups;
        }

        public override Dictionary<string, string[]> GetGroupTagsAndValues(GroupIndexed batch)
        {
            // Adds the scale-name tag to the base tags, with its value and its caption from
            // ReportCustomTags. Dictionary.Add throws if the base result already contains
            // {scale_name}.
            Dictionary<string, string[]> list = base.GetGroupTagsAndValues(batch);

            string key = "{scale_name}";
            list.Add(key, new string[] { ((GroupKTU)batch.group).scaleData.name, Zenderen.Zenderen_DATA.Report.ReportCustomTags.caption[key] });

            return list;
        }

        public override IEnumerable<string> GetCustomTagKeys()
        {
            // This key must match the one that GetGroupTagsAndValues adds.
            yield return "{scale_name}";
        }

        public override GroupBasic GetGroup(int index)
        {
            // The cast throws InvalidCastException for anything that is not a GroupKTU. Both
            // constructors fill groupList only with GroupKTU items.
            return (GroupKTU)(groupList[index]);
        }

        public override void WriteMfcArchive(Zenderen.ArchiveSerialization.MFCArchiveWriter archiveWriter)
        {
            // The write order is base data, then 120 scale indices, then one version byte, which
            // is exactly what the archive constructor reads back. Changing one side breaks the
            // other.
            base.WriteMfcArchive(archiveWriter);

            for (int i = 0; i < 120; i++) // старое количество шкал для группировки: 20 А6 * 6 вх. сигн. = 120
            {
                if (i < groupList.Count)
                {
                    archiveWriter.Write(((GroupKTU)(groupList[i])).scaleIndex);
                }
                else
                {
                    // Missing groups are padded with 0 so that the block is always 120 ints long.
                    // Groups past the 120th get no index in the file.
                    archiveWriter.Write(0);
                }
            }

            // The version is written as a one-element byte array, matching the single-byte read on
            // load.
            archiveWriter.Write(new byte[] { KTversion });
        }
    }
}
