using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using Zenderen.Gauges;
using Zenderen.Zenderen_DATA.Connection;

namespace Zenderen.Zenderen_DATA.GUI
{
    /// <summary>
    /// Dialog for a gauge on a plain COM port: the user picks the port and presses Connect, and the
    /// connector reads the gauge on a worker thread. The gauge reaches the accepter before
    /// ShowDialog returns.
    /// </summary>
    class FormCOMConnector : FormConnector
    {
        ConnectorSerialPort connector;

        ComboBox comboPorts;
        Button buttonConnect;
        Label labelHelp;

        public FormCOMConnector(NewGaugeAccepter accepter, ConnectorSerialPort connector)
        {
            this.accepter = accepter;
            this.connector = connector;
            InitializeComponent();
            Text = strings_GUI.FormConnectorHeader + GaugeTypesStrings.GetStringConnection(connector.GetGaugeType());
            labelHelp.Text = strings_GUI.PureCOMConnectionHelp;
            buttonConnect.Text = strings_GUI.ConnectButtonText;
            comboPorts.Items.AddRange(SerialPort.GetPortNames());
            if (comboPorts.Items.Count > 0)
                comboPorts.SelectedIndex = 0;
            buttonConnect.Enabled = comboPorts.Items.Count > 0;
        }

        /// <summary>
        /// Starts the reading on the chosen port; the connector waits there for the gauge to send.
        /// </summary>
        void buttonConnect_Click(object sender, EventArgs e)
        {
            buttonConnect.Enabled = false;
            comboPorts.Enabled = false;
            StartWorker(connector.AcceptDeviceData, new ConnectorThreadParams_SerialPort(accepter, this, Progress, CloseByConnector, (string)comboPorts.SelectedItem));
        }

        private void InitializeComponent()
        {
            comboPorts = new ComboBox();
            buttonConnect = new Button();
            labelHelp = new Label();
            SuspendLayout();
            comboPorts.DropDownStyle = ComboBoxStyle.DropDownList;
            comboPorts.Location = new Point(12, 12);
            comboPorts.Size = new Size(200, 21);
            buttonConnect.Location = new Point(222, 10);
            buttonConnect.Size = new Size(100, 26);
            buttonConnect.Click += new EventHandler(buttonConnect_Click);
            labelHelp.Location = new Point(12, 44);
            labelHelp.Size = new Size(310, 70);
            progressBar.Location = new Point(12, 120);
            progressBar.Size = new Size(310, 20);
            buttonCancel.Location = new Point(222, 148);
            ClientSize = new Size(334, 186);
            Controls.AddRange(new Control[] { comboPorts, buttonConnect, labelHelp, progressBar, buttonCancel });
            AcceptButton = buttonConnect;
            ResumeLayout(false);
        }
    }
}
