/*
 * Fills an HTML report template by text substitution: the ReportData's gauge, comment and date
 * first, then for each group its own tags and a two-column HTML table at its TableTag. Template
 * and data must both be set before Parse is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenderen.Zenderen_DATA.GUI
{
    class ReportParser
    {
        string _template;
        ReportData _report;

        public ReportParser() { }

        public ReportParser(ReportData data)
        {
            _report = data;
        }

        public ReportParser(string template)
        {
            _template = template;
        }

        public ReportParser(string template, ReportData data)
        {
            _report = data;
            _template = template;
        }

        public ReportData reportData
        {
            get { return _report; }
            set { _report = value; }
        }

        public string Template
        {
            get { return _template; }
            set { _template = value; }
        }

        public string Parse()
        {
            string reportText = _template;

            // отрисовка основных данных
            reportText = reportText.Replace(ReportParserStrings.strGauge, _report.Gauge);
            // Values are inserted before later tokens are replaced, so a gauge text containing
            // "{comment}" would itself be replaced here.
            reportText = reportText.Replace(ReportParserStrings.strComment, _report.Comment);
            reportText = reportText.Replace(ReportParserStrings.strDateCurrent, _report.DateCurrent);

            // отрисовка таблиц для каждой статистики
            string tableHead, tableBody, tableFoot, tableFull;

            foreach (GroupReport group in _report.GroupData)
            {
                // сначала обрабатываем общие теги у группы (отличие таблиц в одном файле)
                foreach (KeyValuePair<string, string[]> tagsAndValues in group.TagsAndValues)
                {
                    // Groups run in list order and Replace consumes every match, so when two
                    // groups share a tag key only the first group's value appears; tags must
                    // differ between groups to tell their tables apart.
                    reportText = reportText.Replace(tagsAndValues.Key, tagsAndValues.Value[0]);
                }

                // если регламет содержит данные по таблице 
                if (reportText.Contains(group.TableTag))
                {
                    // обычная шапка таблицы
                    tableHead = "<table border=1 cellpadding=3 cellspacing=0 style=\"border: 1pt solid #000000; border-Collapse: collapse\" width=\"auto\">";

                    // построчное заполнение таблицы
                    tableBody = "";
                    // With TableLen 2 this emits two rows, each with TableData[0, i] and
                    // TableData[1, i] centred in two cells.
                    for (int i = 0; i < group.TableLen; i++)
                    {
                        tableBody += "\n<tr>\n<td align=\"center\">" + group.TableData[0, i] +
                                    "</td><td align=\"center\">" + group.TableData[1, i] +
                                    "</td>\n</tr>";
                    }

                    // хвост таблицы
                    tableFoot = "</table>";

                    // сборка таблицы в кучу
                    tableFull = tableHead + tableBody + tableFoot;

                    // вписали таблицу в нужное место
                    reportText = reportText.Replace(group.TableTag, tableFull);
                }
            }

            return reportText;
        }
    }
}
