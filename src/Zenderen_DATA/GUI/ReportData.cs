/*
 * Holds the data for printing a document: group reports are appended through AddGroupData, which
 * numbers each by position and keeps Batches equal to the group count.
 */
namespace Zenderen.Zenderen_DATA.Report
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Информация для печати документа
    /// </summary>

    public class ReportData
    {
        private List<GroupReport> _groupData = new List<GroupReport>();
        private string _gauge;
        private int _batches;
        private string _dateCurrent;
        private string _comment;
        private bool _isFullDocument;
        /// <summary>
        /// Starts as null until assigned through TempFiles.
        /// </summary>
        private List<string> _tempFiles;

        public string Gauge { get { return _gauge; } set { _gauge = value; } }
        public bool IsFullDocument { get { return _isFullDocument; } set { _isFullDocument = value; } }
        public int Batches { get { return _batches; } }
        public string DateCurrent { get { return _dateCurrent; } set { _dateCurrent = value; } }
        public string Comment { get { return _comment; } set { _comment = value; } }

        public void AddGroupData(GroupReport gr)
        {
            _groupData.Add(gr);
            // Batches is recomputed from the list after each add. Groups appended straight to the
            // GroupData list skip this and the numbering below.
            _batches = _groupData.Count();
            // Indexes are one-based: the first group added gets 1, the third gets 3.
            gr.Index = _batches;
        }

        public List<GroupReport> GroupData { get { return _groupData; } }
        
        public List<string> TempFiles { get { return _tempFiles; } set { _tempFiles = value; } }

        /// <summary>
        /// Tag keys listed in the batch template by {custom_tags} and {stat_tags}.
        /// </summary>
        public IEnumerable<string> customTags { get; set; }
        public IEnumerable<string> statTags { get; set; }
    }
}
