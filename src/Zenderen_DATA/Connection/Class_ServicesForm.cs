/*
 * Declares callback delegates and the contract a USB connector meets: locating a device, naming
 * its gauge type, and preparing parameters for receiving device data through those callbacks.
 */
using System.Resources;
using System.Windows.Forms;
using Zenderen.Zenderen_DATA.Connection;
using Zenderen.Gauges;
using Zenderen.ArchiveSerialization;

namespace Zenderen.Zenderen_DATA.Connection
{
    public delegate void NewGaugeAccepter(GaugeBasic newGauge);
    public delegate void ProgressbarProvider(int max, int value);
    public delegate void CloseForm();

    public interface IConnectorUSB
    {
        bool SearchDevice(out string info);
        GaugeTypes GetGaugeType();
        void AcceptDeviceData(object args);
        /// <summary>
        /// Gathers the callbacks into one object, the same type AcceptDeviceData takes.
        /// </summary>
        object GetThreadParams(NewGaugeAccepter accepter, Form parentForm, ProgressbarProvider progressDelegate, CloseForm closeDelegate);
        string GetHelp();
    }

}
