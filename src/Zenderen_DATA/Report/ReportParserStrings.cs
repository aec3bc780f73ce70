/*
 * Holds brace-wrapped placeholder tokens, such as {gauge}, as constants for report text.
 */
namespace Zenderen.Zenderen_DATA.Report
{
    public static class ReportParserStrings
    {
        public const string strGauge = "{gauge}";
        public const string strBatchQuantity = "{batch_quantity}";
        public const string strDateCurrent = "{date_current}";
        public const string strComment = "{comment}";
    }
}
