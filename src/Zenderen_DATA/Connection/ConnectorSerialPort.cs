/*
 * Runs a one-shot serial read on a worker thread. AcceptDeviceData opens the port at the
 * subclass's baud rate; the subclass's DataReceived handler fills buf and sets readingFinished.
 * The buffer is then turned into a gauge by GaugeConstruct and handed to the UI through Invoke on
 * the parent form. These fields are shared between the waiting thread and the handler. Errors end
 * in a message box, and the finally block closes the port.
 */
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.Collections;

using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.Connection
{
    public abstract class ConnectorSerialPort : ConnectorBasic
    {
        protected ArrayList buf;
        protected SerialPort port;
        protected int progressBarLen;
        protected ConnectorThreadParams_SerialPort param;
        /// <summary>
        /// Set by the subclass handler; WaitReadingFinished loops until it becomes true.
        /// </summary>
        protected bool readingFinished = false;

        protected abstract int GetBaudRate();
        protected abstract GaugeBasic GaugeConstruct(ArrayList buf);
        protected abstract void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e);

        /// <summary>
        /// Waits until the handler sets readingFinished. Mono never raises DataReceived, so there
        /// the wait calls the handler itself while bytes wait in the port.
        /// </summary>
        protected void WaitReadingFinished()
        {
            bool mono = System.Type.GetType("Mono.Runtime") != null;
            // There is no timeout: the loop ends only when the handler sets the flag or the thread
            // is aborted.
            while (!readingFinished)
            {
                if (mono && port.BytesToRead > 0)
                    DataReceivedHandler(port, null);
            }
        }

        public override void AcceptDeviceData(object args)
        {
            // When args is not ConnectorThreadParams_SerialPort, nothing else runs and no port is
            // opened.
            port = new SerialPort();
            if (args is ConnectorThreadParams_SerialPort)
            {
                //Организуем буфер для полученных данных и открываем порт
                param = (ConnectorThreadParams_SerialPort)args;
                progressBarLen = 0;
                buf = new ArrayList();

                try
                {
                    try
                    {
                        port = new SerialPort(param.portName, GetBaudRate());
                        port.DataBits = 8;
                        port.DtrEnable = true;
                        port.RtsEnable = true;
                        // The handler is attached before Open, so bytes arriving right after
                        // opening still raise it.
                        port.DataReceived += DataReceivedHandler;
                        port.Open();

                        WaitReadingFinished();

                        GaugeBasic gauge = GaugeConstruct(buf);

                        // Invoke runs on the form's thread and blocks until it returns, so the
                        // accepter gets the gauge before the form is closed.
                        param.parentForm.Invoke(param.accepter, gauge);
                        param.parentForm.Invoke(param.closeDelegate);
                        // Exiting the thread
                        Thread.CurrentThread.Suspend();
                        return;
                    }
                    catch (ThreadAbortException)
                    {
                        // The runtime rethrows ThreadAbortException after this block, and the
                        // finally block still closes the port.
                        return;
                    }
                    catch (GaugeException exp)
                    {
                        // Gauge parsing errors show their own message; any other exception shows a
                        // generic serial port message.
                        MessageBox.Show(exp.Message);
                        return;
                    }
                    catch
                    {
                        //any other exception gets here
                        MessageBox.Show(Zenderen.Gauges.strings_Gauges.SerialPortException);
                        return;
                    }

                }

                finally
                {
                    //Free resources
                    if (port.IsOpen)
                        port.Close();
                }

            }
        }
    }
}
