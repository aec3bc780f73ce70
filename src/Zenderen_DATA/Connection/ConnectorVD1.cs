/*
 * Reads a meter's memory through a USB-to-serial adapter at 600 baud and builds a GaugeVD1 from
 * the received bytes. The class supplies the rate, the adapter identifiers and the gauge
 * constructor to its base. Its handler collects bytes, drives the progress bar and marks the end
 * of the transfer.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO.Ports;

using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.Connection
{
    /// <summary>
    /// Класс соединителя для газового счетчика Константа-ВД1.
    /// </summary>
    public class ConnectorVD1 : ConnectorCDC
    {
        protected override int GetBaudRate()
        {
            return 600;
        }

        public override void GetCDCParams(out string vid, out string pid, out string ser)
        {
            vid = "10c4"; // Hex!
            pid = "ea60"; // Hex!
            ser = "Silicon Laboratories";
        }

        protected override GaugeBasic GaugeConstruct(ArrayList buf)
        {
            return new GaugeVD1(buf);
        }

        /// <summary>
        /// Динамическое чтение данных с СОМ-порта.
        /// Вызывается при отправке любого количество байтов.
        /// </summary>
        /// <param name="sender">Не используется, но необходим для определения подпрограммы.</param>
        /// <param name="e">Не используется, но необходим для определения подпрограммы.</param>
        protected override void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            int ctr = port.BytesToRead;
            Byte[] buffer = new Byte[ctr];
            int ctrRead = port.Read(buffer, 0, ctr);

            foreach (Byte sym in buffer)
            {
                buf.Add(sym);
            }

            // The first four bytes hold two little-endian counts; e.g. 03 00 02 00 gives cntRec 3
            // and cntProc 2, so the expected length is 3*2 + 2*4 + 8 = 22. Since the sum is at
            // least 8, a nonzero value marks the header as read.
            if (buf.Count >= 4 && progressBarLen == 0)
            {
                Int32 cntRec = (Byte)buf[0 + 1] * 256 + (Byte)buf[0];
                Int32 cntProc = (Byte)buf[2 + 1] * 256 + (Byte)buf[2];
                progressBarLen = cntRec * 2 + cntProc * 4 + 8;
            }
            else if (progressBarLen != 0 && buf.Count <= progressBarLen)
            {
                param.parentForm.Invoke(param.progressDelegate, new Object[] { progressBarLen, buf.Count });
            }

            // The end is found by two trailing 0xFF bytes, not by the computed length, which only
            // feeds the progress bar.
            if (buf.Count >= 2 &&
                (Byte)buf[buf.Count - 1] == 0xFF &&
                (Byte)buf[buf.Count - 2] == 0xFF)
            {
                readingFinished = true;
            }
        }

        public override GaugeTypes GetGaugeType() { return GaugeTypes.Zenderen_VD1; }
    }
}
