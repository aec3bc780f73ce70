using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zenderen.Zenderen_DATA.Connection;

namespace Zenderen.Zenderen_DATA.GUI
{
    // SKELETON: filled by the connection work.
    class FormUSBConnector : Form
    {
        public FormUSBConnector(NewGaugeAccepter accepter, IConnectorUSB connector)
            : this(accepter, new List<IConnectorUSB> { connector })
        {
        }

        public FormUSBConnector(NewGaugeAccepter accepter, List<IConnectorUSB> connectors)
        {
            throw new NotImplementedException();
        }
    }
}
