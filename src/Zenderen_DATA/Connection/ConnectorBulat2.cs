using System;
using System.Collections;
using System.Windows.Forms;
using System.IO.Ports;

using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.Connection
{
    /// <summary>
    /// Класс соединителя для газового счетчика Булат-2.
    /// </summary>
    public class ConnectorBulat2 : ConnectorSerialPort
    {
        protected override int GetBaudRate()
        {
            return 2400;
        }

        protected override GaugeBasic GaugeConstruct(ArrayList buf)
        {
            return new GaugeBulat2(buf);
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

            foreach (Byte sym in buffer)
            {
                buf.Add(sym);
            }

            // Первые два байта у булата-2 содержат длину данных, выраженную в блоках двойных байтов.
            if (buf.Count >= 2 && progressBarLen == 0)
            {
                // The header is big-endian and counts the header bytes themselves. For example,
                // 0x00 0x10 means 16 bytes in total.
                progressBarLen = (Byte)buf[0] * 256 + (Byte)buf[1];
            }
            else if (progressBarLen != 0)
            {
                // Progress starts with the event after the one that parsed the header.
                param.parentForm.Invoke(param.progressDelegate, new Object[] { progressBarLen, buf.Count });
            }

            if (progressBarLen == buf.Count)
            {
                // The read ends only when the stored count equals the length exactly.
                readingFinished = true;
            }
        }

        public override GaugeTypes GetGaugeType() { return GaugeTypes.Bulat_2; }
    }
}
