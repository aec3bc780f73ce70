using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Zenderen.Zenderen_DATA.Report
{
    //Класс для ровного заполнения частей template
    public class GroupReport
    {
        public static readonly string tableTag  = "{data_table}";
        public static readonly string customTag = "{custom_tags}";
        public static readonly string statTag   = "{stat_tags}";
        private Dictionary<string, string[]> _tagsAndValues;
        private string[,] _tableData;
        private int _tableLen;
        private int _index;

        public GroupReport()
        {

        }

        public string[,] TableData
        {
            get { return _tableData; }
            set { _tableData = value; }
        }

        public int TableLen
        {
            get { return _tableLen; }
            set { _tableLen = value; }
        }
        /// <summary>
        /// Индекс по которму будем сопоставлять с подменяемыми тегами
        /// </summary>
        public int Index
        {
            // Must be unique across the batches of one report, or the indexed tags of two batches
            // would clash.
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// Теги которые мы будем заменять значениями
        /// в поле CustomTag содержаться пары Тег-Значение
        /// когда значение массив 
        /// заменяем первый елемент,
        /// для написания формул для тегов - второй
        /// </summary>
        public Dictionary<string, string[]> TagsAndValues
        {
            get { return _tagsAndValues; }
            set { _tagsAndValues = value; }
        }
    }

    public class ReportCustomTags
    {
        public const string dateCreate  = "{date_create}";
        public const string dateEdit    = "{date_edit}";
        public const string gaugeName   = "{gauge_name}";
        public const string scaleName   = "{scale_name}";
        /// <summary>
        /// Maps each fixed custom tag to its localized caption string.
        /// </summary>
        public static readonly Dictionary<string, string> caption
           = new Dictionary<string, string>() 
           {
                {dateCreate, Zenderen_DATA.GUI.strings_GUI.TemplateDateCreated},
                {dateEdit,   Zenderen_DATA.GUI.strings_GUI.TemplateDateChanged},
                {gaugeName,  Zenderen_DATA.GUI.strings_GUI.TemplateGaugeType},
                {scaleName,  Zenderen_DATA.GUI.strings_GUI.TemplateScaleName}
           };
    }
    /// <summary> 
    /// заполняет шаблон отчета значениями/таблицами
    /// fills the template report values / tables
    /// </summary>
    public static class ReportParser
    {
        public static string Parse(string template, ReportData report)
        {
            string forParse = template;

            //1) Наш строчный вариант: подставляем данные отчета
            //Our row option: add data to report
            forParse = forParse.Replace("{gauge}", report.Gauge);
            forParse = forParse.Replace("{comment}", report.Comment);
            forParse = forParse.Replace("{date_current}", report.DateCurrent);
            forParse = forParse.Replace(ReportParserStrings.strBatchQuantity, report.GroupData.Count.ToString());

            foreach (GroupReport data in report.GroupData)
            {
                //2) Подставляем значения конкретного манометра
                //Insert the value of the particular gauge
                foreach (KeyValuePair<string, string[]> keyVal in data.TagsAndValues)
                {
                    // The table tag is filled by the table-building step below, not by a plain
                    // value replacement.
                    if (keyVal.Key == GroupReport.tableTag)
                        continue;

                    // Must mirror the tag form written by LoadTemplate: plain tag for one batch,
                    // indexed tag for several. If the forms differ, the placeholders stay in the
                    // output unreplaced.
                    string replacementTag = (report.GroupData.Count == 1)
                        ? keyVal.Key
                        : GetIndexedTag(keyVal.Key, data.Index);

                    // Only the first array element is the display value; the second holds the
                    // caption used by AppendTagBlock.
                    forParse = forParse.Replace(replacementTag, keyVal.Value[0]);
                }
                //3) Наша таблица в строчном варианте
                //Our table in the line option
                if (forParse.Contains(GroupReport.tableTag))
                {
                    StringBuilder tableStr = new StringBuilder();
                    //Создание тэга таблицы
                    //creating table tag block
                    tableStr.AppendLine("<table class=\"readings\">");
                    //Формируем ячейки для заголовочной строки таблицы
                    //Forming cells to the header line table
                    tableStr.AppendFormat("\t\t\t<tr class=\"hheader\"><td>{0}</td><td>{1}</td></tr>",
                                          data.TableData[0, 0],
                                          data.TableData[1, 0]).AppendLine();
                    //Формирует остальные строки таблицы
                    //Forms the rest of the table lines
                    for (int i = 1; i < data.TableLen; i++)
                        tableStr.AppendFormat("\t\t\t<tr><td>{0}</td><td>{1}</td></tr>",
                                              data.TableData[0, i],
                                              data.TableData[1, i]).AppendLine();
                    tableStr.AppendLine("\t\t</table>");

                    string tableTag = (report.GroupData.Count == 1) ? GroupReport.tableTag
                            : GetIndexedTag(GroupReport.tableTag, data.Index);
                    forParse = forParse.Replace(tableTag, tableStr.ToString());
                }

            }
            return forParse;
        }
        /// <summary>
        /// We add a unique index to the tag,
        /// to handle several bundles of data,
        /// if we use only one package of data
        /// then use plain text tag, without an index
        /// Мы добавляем к тегу уникальный индекс для 
        /// того чтобы обрабатывать несколько пакетов данных,
        /// если используем всего один пакет данных то
        /// используем простой текстовый тег, без указания индекса
        /// </summary>
        public static string GetIndexedTag(string tag, int index)
        {
            // Produces the tag followed by the index in literal braces: tag "{gauge_name}" with
            // index 2 gives "{gauge_name}{2}". The doubled braces escape String.Format, so only
            // {0} and {1} are format items.
            return String.Format("{0}{{{1}}}", tag, index);
        }

        private static string AppendTagBlock(IEnumerable<string> list, Dictionary<string, string[]> tagsAndVals)
        {
            // An empty list gives no table at all, so the placeholder is just removed.
            if (list.Count() == 0)
                return string.Empty;

            string indent = new string('\t', 3);
            string format = "{2}<tr><td class=\"vheader\" width=\"30%\">{0}</td><td>{1}</td></tr>";
            StringBuilder htmlTable = new StringBuilder();
            htmlTable.AppendLine("<table class=\"taglist\" width=\"100%\" border=\"0\">");
            foreach (string tag in list)
            {
                // Each listed tag must be a key of tagsAndVals with at least two elements,
                // otherwise this throws. The caption goes in the first cell, and the tag itself in
                // the second so that Parse can later replace it with the value.
                htmlTable.AppendFormat(format, tagsAndVals[tag][1], tag, indent).AppendLine();
            }
            htmlTable.AppendFormat("{0}</table>", indent).AppendLine();
            return htmlTable.ToString();
        }

        /// <summary>
        /// Extends single batch template
        ///
        /// Replace custom tag with tag list
        /// Replace stat  tag with tag list
        /// </summary>
        /// <param name="reportData"></param>
        /// <param name="template"></param>
        /// <returns></returns>
        public static string ExpandBatchTemplate(ReportData reportData, string template)
        {
            StringBuilder strBld = new StringBuilder(template);
            
            // Only the first batch decides which tag rows go into the shared batch template; all
            // batches get the same layout. With no batches both placeholders are removed.
            GroupReport group = reportData.GroupData.FirstOrDefault();

            string block = (group != null) ? AppendTagBlock(reportData.customTags, group.TagsAndValues): String.Empty;
            // This must run before LoadTemplate, because the tag lists put the raw tags into the
            // template, and LoadTemplate then indexes them per batch.
            strBld.Replace(GroupReport.customTag, block);

            block = (group != null) ? AppendTagBlock(reportData.statTags, group.TagsAndValues) : string.Empty;
            strBld.Replace(GroupReport.statTag, block);

            return strBld.ToString();
        }

        /// <summary>
        /// Inserts batch template in outer template
        /// </summary>
        /// <param name="reportData"></param>
        /// <param name="batchTemplate"></param>
        /// <returns></returns>
        public static string LoadTemplate(ReportData reportData, string batchTemplate)
        {
            StringBuilder allBatches = new StringBuilder();

            foreach (GroupReport group in reportData.GroupData)
            {
                // The batch number comes from group.Index, the same number used in the indexed
                // tags.
                allBatches.AppendFormat("{1}\t<!---------- Batch {0} ---------->{1}", group.Index, Environment.NewLine);

                StringBuilder batch = new StringBuilder(batchTemplate);

                // With a single batch the plain tags are left as they are; Parse makes the same
                // Count == 1 check and then looks for plain tags, so both places must agree on
                // this condition.
                if (reportData.GroupData.Count > 1)
                {
                    foreach (KeyValuePair<string, string[]> keyVal in group.TagsAndValues)
                    {
                        //NOTE Мы добавляем к тегу уникальный индекс для того чтобы обрабатывать несколько 
                        //пакетов данных, если используем всего один пакет данных то используем простой текстовый тег, 
                        //без указания индекса
                        //NOTE We add a unique index to the tag, to handle several bundles of data, 
                        //if we use only one package of data
                        //then use plain text tag, without an index
                        string replacement = GetIndexedTag(keyVal.Key, group.Index);
                        // Every occurrence of the plain tag in this batch copy becomes its indexed
                        // form, so Parse can later fill each batch's tags with that batch's values
                        // without touching other batches.
                        batch.Replace(keyVal.Key, replacement);
                    }
                }
                allBatches.AppendLine(batch.ToString());
            }

            StringBuilder outerTemp = new StringBuilder(Zenderen_DATA.Resources.report_template);
            //HTML do not support "\t"
            outerTemp.Replace("{body}", allBatches.ToString());
            // Runs after the batches are inserted, so the tabs from the table and tag-list
            // builders are also turned into spaces.
            outerTemp.Replace("\t", new string(' ', 4));
            return outerTemp.ToString();
        }
    }
}
