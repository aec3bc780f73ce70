using System;
using System.Collections;
using System.Windows.Forms;
using System.IO.Ports;

using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.Connection
{
    /// <summary>
    /// Класс соединителя для газового счетчика Константа-ТУ.
    /// </summary>
    public class ConnectorKTU : ConnectorCDC
    {
        protected override int GetBaudRate()
        {
            return 600;
        }

        /// VID, PID и ser - реквизиты, которые должен предоставить драйвер УСБ2СОМ для данного
        /// типа соединения. Hex - в шестнадцетиричной системе.
        public override void GetCDCParams(out string vid, out string pid, out string ser)
        {
            vid = "10c4"; // Hex!
            pid = "ea60"; // Hex!
            ser = "Silicon Laboratories";
        }

        protected override GaugeBasic GaugeConstruct(ArrayList buf)
        {
            return new GaugeKTU(buf);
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

            // All four count bytes must have arrived before the expected length can be computed.
            if (buf.Count >= 4 && progressBarLen == 0)
            {
                // Example: records 0x64 0x00 and processes 0x0A 0x00 give 100 * 2 + 10 * 4 + 8 =
                // 248 bytes.
                Int32 cntRec = (Byte)buf[0 + 1] * 256 + (Byte)buf[0];
                Int32 cntProc = (Byte)buf[2 + 1] * 256 + (Byte)buf[2];
                progressBarLen = cntRec * 2 + cntProc * 4 + 8;
            }
            else if (progressBarLen != 0 && buf.Count <= progressBarLen)
            {
                // Progress stops once buf.Count passes the expected length, so the bar does not
                // overflow.
                param.parentForm.Invoke(param.progressDelegate, new Object[] { progressBarLen, buf.Count });
            }

            if (buf.Count >= 2 &&
                (Byte)buf[buf.Count - 1] == 0xFF &&
                (Byte)buf[buf.Count - 2] == 0xFF)
            {
                // The read ends on two trailing 0xFF bytes, regardless of the computed length.
                readingFinished = true;
            }
        }

        public override GaugeTypes GetGaugeType() { return GaugeTypes.Zenderen_TU; }
    }
}
