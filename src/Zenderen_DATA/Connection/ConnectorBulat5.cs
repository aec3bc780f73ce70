using System;
using System.Collections;
using System.Windows.Forms;
using System.IO.Ports;

using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.Connection
{
    /// <summary>
    /// Класс соединителя для газового счетчика Булат-5.
    /// </summary>
    public class ConnectorBulat5 : ConnectorSerialPort
    {
        /// <summary>
        /// Static, so the rate is available without a connector instance.
        /// </summary>
        public static int BaudRate() { return 2400; }

        protected override int GetBaudRate() { return BaudRate(); }

        protected override GaugeBasic GaugeConstruct(ArrayList buf)
        {
            return new GaugeBulat5(buf);
        }
        
        /// <summary>
        /// Динамическое чтение данных с СОМ-порта.
        /// Вызывается при отправке любого количество байтов.
        /// </summary>
        public static void DataReceived(ArrayList buf, SerialPort port, ref int progressBarLen, ConnectorThreadParams param, ref bool readingFinished)
        {
            // Static so the same parsing can run on state held elsewhere. progressBarLen and
            // readingFinished are passed by ref so the caller's variables see the changes.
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
                // Big-endian length including the header bytes, as for Bulat-2. For example, 0x02
                // 0x00 gives 512.
                progressBarLen = (Byte)buf[0] * 256 + (Byte)buf[1];
            }
            else if(progressBarLen != 0)
            {
                param.parentForm.Invoke(param.progressDelegate, new Object[] { progressBarLen, buf.Count });
            }

            if (progressBarLen == buf.Count)
            {
                readingFinished = true;
            }
        }

        protected override /* не sealed */ void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            // Passing this instance's fields by ref lets the static method update them in place.
            DataReceived(buf, port, ref progressBarLen, param, ref readingFinished);
        }

        public override GaugeTypes GetGaugeType() { return GaugeTypes.Bulat_5; }
    }
}
