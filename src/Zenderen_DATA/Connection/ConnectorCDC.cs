/*
 * Finds which serial port a USB CDC device uses and packs that port into thread parameters for
 * reading. SearchDevice takes the ids from the subclass and collects the PortName values stored
 * under the matching USB key in the Windows registry. It keeps the first one that is also among
 * the ports the system lists now. The result goes into portNameRegistered, which GetThreadParams
 * then forwards, so SearchDevice has to run first.
 */
using System;
using System.Windows.Forms;

using System.IO.Ports;
using Microsoft.Win32;
using System.Collections;

using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.Connection
{
    public abstract class ConnectorCDC : ConnectorSerialPort, IConnectorUSB
    {
        /// <summary>
        /// Empty until SearchDevice finds a match; GetThreadParams passes whatever it holds at call
        /// time.
        /// </summary>
        public string portNameRegistered;

        public abstract void GetCDCParams(out string vid, out string pid, out string ser);

        /// <summary>
        /// Throws ConnectorException when the Vid/Pid key is absent or no instance under it has a
        /// non-empty PortName, so it never returns an empty array.
        /// </summary>
        public string[] CDCGetPortName(string vid, string pid, string desiredMfg)
        {
            RegistryKey tmp;
            RegistryKey subkey_vid_pid;
            RegistryKey subkey_device_params;

            ArrayList portsArrayList = new ArrayList();

            // With vid "10c4" and pid "ea60" this gives
            // SYSTEM\CurrentControlSet\Enum\USB\Vid_10c4&Pid_ea60.
            string regName = "SYSTEM\\CurrentControlSet\\Enum\\USB\\Vid_" + vid + "&Pid_" + pid;
            tmp = Registry.LocalMachine.OpenSubKey(regName);
            if (tmp == null)
                throw new ConnectorException(strings_Connection.ErrorCDCDriverNotValidOrNotFound);

            string[] subkeynames = tmp.GetSubKeyNames();
            // Each subkey is one device instance; an instance without a Device Parameters key
            // contributes nothing.
            foreach (string curPlace in subkeynames)
            {
                subkey_vid_pid = tmp.OpenSubKey(curPlace);
                subkey_device_params = subkey_vid_pid.OpenSubKey("Device Parameters");
                if (subkey_device_params == null)
                {
                    subkey_vid_pid.Close();
                    continue;
                }
                // The "" default lets a missing PortName value drop out at the next check.
                string portName = (string)subkey_device_params.GetValue("PortName", "");
                if (portName != "")
                    portsArrayList.Add(portName);

                subkey_device_params.Close();
                subkey_vid_pid.Close();
            }
            tmp.Close();
            if (portsArrayList.Count == 0)
                throw new ConnectorException(strings_Connection.ErrorCDCDriverNotValidOrNotFound);

            return (string[])portsArrayList.ToArray(typeof(string));
        }

        public bool SearchDevice(out string info)
        {

            portNameRegistered = "";
            info = strings_Connection.ConnectionNotDetected;
            string vid = "0000";
            string pid = "0000";
            string ser = "0000";
            GetCDCParams(out vid, out pid, out ser);

            // A registered name counts only if it also appears in this list; the first match in
            // GetPortNames order wins.
            string[] pname = SerialPort.GetPortNames();
            // A ConnectorException from here propagates to the caller instead of producing a false
            // result.
            string[] deviceName = CDCGetPortName(vid, pid, ser);
            foreach (string curPlace in pname)
                foreach (string curdeviceName in deviceName)
                    if (curPlace == curdeviceName)
                    {
                        portNameRegistered = curPlace;
                        info = strings_Connection.ConnectionDetected + " - " + portNameRegistered + ".";
                        return true;
                    }

            return false;
        }

        public object GetThreadParams(NewGaugeAccepter accepter, Form parentForm, ProgressbarProvider progressDelegate, CloseForm closeDelegate)
        {
            ConnectorThreadParams_SerialPort param = new ConnectorThreadParams_SerialPort(accepter, parentForm, progressDelegate, closeDelegate, portNameRegistered);

            return param;
        }

        public virtual string GetHelp()
        {
            return strings_Connection.CP2101ConnectionHelp;
        }
   }
}
