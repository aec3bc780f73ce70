/*
 * Downloads a meter's memory over USB HID in three phases and builds a gauge from it.
 * AcceptDeviceData opens the device by this class's VID and PID and sends one request until an
 * answer comes. That answer's payload is kept as the memory header. Later payloads are gathered
 * report by report, first into a list of batches and then into an array of records, and each phase
 * ends at a report whose length byte is zero. CreateGauge builds the gauge, and the form's
 * delegates receive it on the UI thread.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.Connection
{
    public class ConnectorK6C : ConnectorHID
    {
        ConnectorThreadParams_HID threadParams;

        const int reportSize = 64;
        /// <summary>
        /// Each report read carries its payload length in byte 1 and the payload from byte 2, so 62
        /// of its 64 bytes can hold data.
        /// </summary>
        const int reportCapacity = reportSize - 2;

        public override ushort GetVID() { return 0x0483; }
        public override ushort GetPID() { return 0x5710; }

        public override GaugeTypes GetGaugeType() { return GaugeTypes.Zenderen_K6c; }

        /// <summary>
        /// Virtual so that a derived connector can build another gauge from the same header, batch
        /// list and record array.
        /// </summary>
        protected virtual GaugeBasic CreateGauge(Byte[] memoryMeta, List<Byte[]> batchesMeta, Byte[][] records)
        {
            return new GaugeK6C(memoryMeta, batchesMeta, records);
        }

        public override void AcceptDeviceData(Object args)
        {
            if (args is ConnectorThreadParams_HID)
            {
                Byte[] withConstantData = new Byte[reportSize], withServiceData = new Byte[reportSize];

                IntPtr handle;
                IntPtr buffer;
                Int32 bufferLen;

                // Данные.
                Byte[] resultBuffer = new Byte[0];

                List<Byte[]> dataBatchList = new List<Byte[]>(0);
                Byte[][] archiveBufArr = new Byte[][] {};

                threadParams = (ConnectorThreadParams_HID)args;

                // One unmanaged buffer serves both the request and every read; it is freed in the
                // finally block.
                buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(reportSize);

                HidAPI.hid_init();
                handle = HidAPI.hid_open(GetVID(), GetPID(), new IntPtr());

                try
                {
                    // A zero handle means the device could not be opened; then nothing is read and
                    // only the cleanup in finally runs.
                    if (handle != new IntPtr())
                    {
                        // Argument 0 selects blocking mode, so each hid_read_timeout waits up to
                        // its 1000 ms.
                        if (HidAPI.hid_set_nonblocking(handle, 0) != 0)
                        {
                            throw new ConnectorException();
                        }

                        withServiceData[0] = 63;
                        withServiceData[1] = 1;
                        withServiceData[2] = 0x33;

                        System.Runtime.InteropServices.Marshal.Copy(withServiceData, 0, buffer, reportSize);

                        // The request is written again after every read that times out with 0,
                        // until a report arrives; -1 from either call ends the download.
                        do
                        {
                            if (HidAPI.hid_write(handle, buffer, reportSize) == -1)
                            {
                                throw new ConnectorException();
                            }

                            bufferLen = HidAPI.hid_read_timeout(handle, buffer, reportSize, 1000);
                            if (bufferLen == -1)
                            {
                                throw new ConnectorException();
                            }
                        }
                        while (bufferLen <= 0);

                        System.Runtime.InteropServices.Marshal.Copy(buffer, withConstantData, 0, withConstantData.Length);
                        // The first reply's payload becomes the header; e.g. length byte 40 gives
                        // a 40-byte array copied from report bytes 2 to 41.
                        Array.Resize<Byte>(ref resultBuffer, withConstantData[1]);
                        Array.Copy(withConstantData, 2, resultBuffer, 0, withConstantData[1]);

                        do
                        {
                            // A read that times out returns 0 and brings no report, so it is made
                            // again.
                            while ((bufferLen = HidAPI.hid_read_timeout(handle, buffer, reportSize, 1000)) == 0) { }
                            if (bufferLen == -1)
                            {
                                throw new ConnectorException();
                            }

                            System.Runtime.InteropServices.Marshal.Copy(buffer, withConstantData, 0, withConstantData.Length);

                            // A length byte of 0 ends this phase, and that terminating report is
                            // not stored.
                            if (withConstantData[1] == 0) break;

                            dataBatchList.Add(new Byte[withConstantData[1]]);
                            Array.Copy(withConstantData, 2, dataBatchList[dataBatchList.Count - 1], 0, withConstantData[1]);
                        }
                        while (withConstantData[1] != 0);

                        do
                        {
                            while ((bufferLen = HidAPI.hid_read_timeout(handle, buffer, reportSize, 1000)) == 0) { }
                            if (bufferLen == -1)
                            {
                                throw new ConnectorException();
                            }

                            System.Runtime.InteropServices.Marshal.Copy(buffer, withConstantData, 0, withConstantData.Length);

                            if (withConstantData[1] == 0) break;

                            // bufferLen is reused as the current record count, so the array grows
                            // by one slot per report and the new record goes at that index.
                            bufferLen = archiveBufArr.Length;
                            Array.Resize<Byte[]>(ref archiveBufArr, bufferLen + 1);
                            archiveBufArr[bufferLen] = new Byte[withConstantData[1]];
                            Array.Copy(withConstantData, 2, archiveBufArr[bufferLen], 0, withConstantData[1]);
                        }
                        while (withConstantData[1] != 0);

                        GaugeBasic gauge = CreateGauge(resultBuffer, dataBatchList, archiveBufArr);

                        // Вызывается делегат для прорисовки.
                        threadParams.parentForm.Invoke(threadParams.accepter, new Object[] { gauge });

                        threadParams.parentForm.Invoke(threadParams.closeDelegate);

                        System.Threading.Thread.CurrentThread.Suspend();
                    }
                }
                catch (ConnectorException)
                { }
                catch (GaugeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    // A ConnectorException ends the download with no message, while a
                    // GaugeException shows its text; either way the handle is closed, the library
                    // released and the buffer freed.
                    HidAPI.hid_close(handle);
                    HidAPI.hid_exit();

                    System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
                }
            }
        }
    }
}
