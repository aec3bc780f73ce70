using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zenderen.Gauges;
using Zenderen.Zenderen_DATA.Connection;

namespace Zenderen.Zenderen_DATA.GUI
{
    /// <summary>
    /// Dialog that looks for a USB gauge with each connector in turn until one finds it, then reads
    /// the gauge on a worker thread. The gauge reaches the accepter before ShowDialog returns.
    /// </summary>
    class FormUSBConnector : FormConnector
    {
        List<IConnectorUSB> connectors;

        System.Windows.Forms.Timer searchTimer;
        Label labelInfo;
        Label labelHelp;

        public FormUSBConnector(NewGaugeAccepter accepter, IConnectorUSB connector)
            : this(accepter, new List<IConnectorUSB> { connector })
        {
        }

        public FormUSBConnector(NewGaugeAccepter accepter, List<IConnectorUSB> connectors)
        {
            this.accepter = accepter;
            this.connectors = connectors;
            InitializeComponent();
            Text = strings_GUI.FormConnectorHeader + GaugeTypesStrings.GetStringConnection(connectors[0].GetGaugeType());
            // The first connector's help is shown; a connector may have none.
            labelHelp.Text = connectors[0].GetHelp();
            labelInfo.Text = strings_Connection.ConnectionNotDetected;
            searchTimer.Start();
        }

        /// <summary>
        /// One search round: each connector looks for its device and its answer is shown. A
        /// connector that cannot search (no driver key, no HID library) shows its error instead.
        /// The first one found is read on a background thread, and the search stops.
        /// </summary>
        void searchTimer_Tick(object sender, EventArgs e)
        {
            List<string> texts = new List<string>();
            foreach (IConnectorUSB connector in connectors)
            {
                string info;
                bool found;
                try
                {
                    found = connector.SearchDevice(out info);
                }
                catch (Exception ex)
                {
                    found = false;
                    info = ex.Message;
                }
                if (found)
                {
                    searchTimer.Stop();
                    labelInfo.Text = info;
                    StartWorker(connector.AcceptDeviceData, connector.GetThreadParams(accepter, this, Progress, CloseByConnector));
                    return;
                }
                texts.Add(info);
            }
            labelInfo.Text = string.Join(Environment.NewLine + Environment.NewLine, texts.Distinct());
        }

        void FormUSBConnector_FormClosed(object sender, FormClosedEventArgs e)
        {
            searchTimer.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                searchTimer.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            searchTimer = new System.Windows.Forms.Timer();
            labelInfo = new Label();
            labelHelp = new Label();
            SuspendLayout();
            searchTimer.Interval = 500;
            searchTimer.Tick += new EventHandler(searchTimer_Tick);
            labelInfo.Location = new Point(12, 12);
            labelInfo.Size = new Size(500, 190);
            labelHelp.Location = new Point(12, 210);
            labelHelp.Size = new Size(500, 290);
            progressBar.Location = new Point(12, 508);
            progressBar.Size = new Size(500, 20);
            buttonCancel.Location = new Point(412, 536);
            ClientSize = new Size(524, 574);
            Controls.AddRange(new Control[] { labelInfo, labelHelp, progressBar, buttonCancel });
            FormClosed += new FormClosedEventHandler(FormUSBConnector_FormClosed);
            ResumeLayout(false);
        }
    }
}
