using System;
using System.Collections;
using System.Windows.Forms;
using System.IO.Ports;

using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.Connection
{
    /// <summary>
    /// Класс соединителя для газового счетчика Константа-К5.
    /// </summary>
    public class ConnectorK5 : ConnectorCDC
    {
        protected override int GetBaudRate()
        {
            // This meter talks at 600 baud, not the 2400 used by the Bulat connectors.
            return 600;
        }

        protected override GaugeBasic GaugeConstruct(ArrayList buf)
        {
            return new GaugeK5(buf);
        }

        public override void GetCDCParams(out string vid, out string pid, out string ser)
        {
            // Hexadecimal text, not decimal.
            vid = "10c4"; // Hex!
            pid = "ea60"; // Hex!
            ser = "Silicon Laboratories";
        }

        /// <summary>
        /// Динамическое чтение данных с СОМ-порта.
        /// Вызывается при отправке любого количество байтов.
        /// </summary>
        /// <param name="sender">Не используется, но необходим для определения подпрограммы.</param>
        /// <param name="e">Не используется, но необходим для определения подпрограммы.</param>
        protected override void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            // Определяем, сколько байтов пришло.
            int ctr = port.BytesToRead;

            Byte[] buffer = new Byte[ctr];

            int ctrRead = port.Read(buffer, 0, ctr);

            // Переносим данные из массива в буфер байтов.
            foreach (Byte sym in buffer)
            {
                buf.Add(sym);
            }

            // Если пришло более двух байтов, лучнить прогрессбар.
            if (buf.Count >= 2 && progressBarLen == 0)
            {
                // The first two bytes are a little-endian word count. Each word is two bytes, plus
                // 6 more. For example, 0x0A 0x00 gives 10 * 2 + 6 = 26.
                progressBarLen = ((Byte)buf[0] + (Byte)buf[1] * 256) * 2 + 6;
            }
            else if (progressBarLen != 0 && progressBarLen >= buf.Count)
            {
                // Progress is reported only while buf.Count does not exceed the expected length,
                // so the bar never passes its maximum.
                param.parentForm.Invoke(param.progressDelegate, new Object[] { progressBarLen, buf.Count });
            }

            // Проверяем последние два байта на наличие 0xFF.
            if (buf.Count >= 2 &&
                (Byte)buf[buf.Count - 1] == 0xFF &&
                (Byte)buf[buf.Count - 2] == 0xFF)
            {
                // The end is detected by two trailing 0xFF bytes alone. The computed length drives
                // only the progress bar.
                readingFinished = true;
            }
        }

        public override GaugeTypes GetGaugeType() { return GaugeTypes.Zenderen_K5; }
    }
}
