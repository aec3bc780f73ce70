/*
 * Defines the brace-wrapped placeholder tokens that report templates contain and ReportParser
 * looks for, each exposed as a read-only static property so callers cannot reassign it.
 */
namespace Zenderen.Zenderen_DATA.GUI
{
    public class ReportParserStrings
    {
        /// <summary>
        /// No token contains another as a substring ("{chart_points}" differs from the tail of
        /// "{path_to_chart_points}" by its brace), so replacing one token never alters another
        /// token left in the text; a new token must keep that rule.
        /// </summary>
        private static string _strTableRowStart = "{row_start}";
        public static string strTableRowStart { get { return _strTableRowStart; } }

        private static string _strTableRowStop = "{row_end}";
        public static string strTableRowStop { get { return _strTableRowStop; } }

        private static string _strMeasIndex = "{meas_index}";
        public static string strMeasIndex { get { return _strMeasIndex; } }

        private static string _strMeasValue = "{meas_value}";
        public static string strMeasValue { get { return _strMeasValue; } }

        private static string _strMeasType = "{measure}";
        public static string strMeasType { get { return _strMeasType; } }

        private static string _strMeasUnits = "{units}";
        public static string strMeasUnits { get { return _strMeasUnits; } }

        /// <summary>
        /// Parse substitutes this, strComment and strDateCurrent directly; any other token here is
        /// filled only if a group uses it as a TagsAndValues key or TableTag.
        /// </summary>
        private static string _strGauge = "{gauge}";
        public static string strGauge { get { return _strGauge; } }

        private static string _strBatchNum = "{batch_num}";
        public static string strBatchNum { get { return _strBatchNum; } }

        private static string _strDateCreate = "{date_create}";
        public static string strDateCreate { get { return _strDateCreate; } }

        private static string _strDateEdit = "{date_edit}";
        public static string strDateEdit { get { return _strDateEdit; } }

        /// <summary>
        /// The date is inserted exactly as ReportData.DateCurrent holds it; the parser does no date
        /// formatting.
        /// </summary>
        private static string _strDateCurrent = "{date_current}";
        public static string strDateCurrent { get { return _strDateCurrent; } }

        private static string _strStatMean = "{stat_mean}";
        public static string strStatMean { get { return _strStatMean; } }

        private static string _strStatStd = "{stat_std}";
        public static string strStatStd { get { return _strStatStd; } }

        private static string _strStatMin = "{stat_min}";
        public static string strStatMin { get { return _strStatMin; } }

        private static string _strStatMax = "{stat_max}";
        public static string strStatMax { get { return _strStatMax; } }

        private static string _strComment = "{comment}";
        public static string strComment { get { return _strComment; } }

        /// <summary>
        /// Matching is ordinal and case-sensitive, so a template written "{Path_To_Chart_Points}"
        /// is not matched by this token.
        /// </summary>
        private static string _strChartPointsImagePath = "{path_to_chart_points}";
        public static string strChartPointsImagePath { get { return _strChartPointsImagePath; } }

        private static string _strChartHistImagePath = "{path_to_chart_hist}";
        public static string strChartHistImagePath { get { return _strChartHistImagePath; } }

        private static string _strChartPoints = "{chart_points}";
        public static string strChartPoints { get { return _strChartPoints; } }

        private static string _strChartHist = "{chart_hist}";
        public static string strChartHist { get { return _strChartHist; } }

        /// <summary>
        /// Like every token here, this is replaced wherever it occurs, so a template may repeat it
        /// and each copy gets the same content.
        /// </summary>
        private static string _strDataTable = "{data_table}";
        public static string strDataTable { get { return _strDataTable; } }
    }
}
