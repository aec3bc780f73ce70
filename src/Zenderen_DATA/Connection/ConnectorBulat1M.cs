using System;
using System.Collections;
using System.Windows.Forms;
using System.IO.Ports;

using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.Connection
{
    /// <summary>
    /// Класс соединителя для газового счетчика Булат-1М.
    /// </summary>
    public class ConnectorBulat1M : ConnectorSerialPort
    {
        /// <summary>
        /// Счетчик принятых байтов для пропуска первых четырех.
        /// </summary>
        private int fourBytesCtr;

        protected override int GetBaudRate()
        {
            return 2400;
        }

        protected override GaugeBasic GaugeConstruct(ArrayList buf)
        {
            return new GaugeBulat1M(buf);
        }

        /// <summary>
        /// Динамическое чтение данных с СОМ-порта.
        /// 4 байта были отступлены в методе из-за специфики прибора.
        /// </summary>
        /// <param name="sender">Не используется, но необходим для определения подпрограммы.</param>
        /// <param name="e">Не используется, но необходим для определения подпрограммы.</param>
        protected override void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            // The event may fire several times per packet, so each call reads only the bytes
            // pending now and appends them to buf.
            int ctr = port.BytesToRead;
            Byte[] buffer = new Byte[ctr];
            int ctrRead = port.Read(buffer, 0, ctr);

            foreach (Byte sym in buffer)
            {
                // Первые четыре байта принять нельзя, т.к. в них говорится, какой тип данных
                // отправлятеся: архив, журнал или реальное время. Память не сбрасывается
                // в это поле байтов (рефлекторная память), поэтому имеет смысл принимать не с 0-го байта.
                // А с 4-го.
                if (++fourBytesCtr > 4)
                    buf.Add(sym);
            }

            // Прочитав 2 нулевых байта, определяется конец пакета.
            if (buf.Count > 3 && (Byte)buf[buf.Count - 1] == 0 && (Byte)buf[buf.Count - 2] == 0)
            {
                // The end needs at least four stored bytes with the last two equal to zero. For
                // example, [A, B, 0, 0] ends the read, but a buf of just [0, 0] does not.
                readingFinished = true;
            }
        }

        public override GaugeTypes GetGaugeType() { return GaugeTypes.Bulat_1M; }
    }
}
