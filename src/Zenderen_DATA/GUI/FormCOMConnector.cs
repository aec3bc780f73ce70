using System;
using System.Windows.Forms;
using Zenderen.Zenderen_DATA.Connection;

namespace Zenderen.Zenderen_DATA.GUI
{
    // SKELETON: filled by the connection work.
    class FormCOMConnector : Form
    {
        public FormCOMConnector(NewGaugeAccepter accepter, ConnectorSerialPort connector)
        {
            throw new NotImplementedException();
        }
    }
}
