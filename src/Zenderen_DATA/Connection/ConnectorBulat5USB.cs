/*
 * Connects a Bulat 5 gauge through a USB-to-serial bridge. It supplies the USB ids that the CDC
 * base class uses to find the port. Received bytes and the baud rate go to ConnectorBulat5's
 * static routines, so reading works as it does there, and the filled buffer becomes a GaugeBulat5.
 */
using System.Windows.Forms;

using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.Connection
{
    class ConnectorBulat5USB : ConnectorCDC
    {
        public override GaugeTypes GetGaugeType()
        {
            return GaugeTypes.Bulat_5_USB;
        }


        public override void GetCDCParams(out string vid, out string pid, out string ser)
        {
            // These id strings are spliced into the registry key name that CDCGetPortName opens.
            vid = "10c4";
            pid = "ea60";
            ser = "Silicon Laboratories";
        }

        protected override void DataReceivedHandler(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // The fields are passed by ref so the shared routine can advance progressBarLen and
            // set readingFinished, which ends WaitReadingFinished in the base class.
            ConnectorBulat5.DataReceived(buf, port, ref progressBarLen, param, ref readingFinished);
        }

        protected override GaugeBasic GaugeConstruct(System.Collections.ArrayList buf)
        {
            return new GaugeBulat5(buf);
        }

        protected override int GetBaudRate()
        {
            return ConnectorBulat5.BaudRate();
        }

        public override string GetHelp()
        {
            return strings_Connection.CP2101ConnectionHelp;
        }
    }
}
