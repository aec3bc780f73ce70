using System;
using System.Collections;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;

using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.Connection
{
    /// <summary>
    /// Класс соединителя для газового счетчика Булат-1S и Булат-1SN.
    /// </summary>
    public class ConnectorBulat1S : ConnectorSerialPort
    {
        // Переменные, определяющие состояние чтения данных.

        /// <summary>
        /// Тип счетчика, с которым идет работа 1S или 1SN.
        /// </summary>
        private GaugeTypes gaugeType = GaugeTypes.Bulat_1S;
        
        /// <summary>
        /// Общая длина данных, получаемых от устройства.
        /// </summary>
        private int bulat2TotalLen;

        /// <summary>
        /// Было ли считано первое слово.
        /// </summary>
        private bool firstWordRead;

        /// <summary>
        /// Переменная для определения конца считывания.
        /// </summary>
        private byte byteFF;

        protected override int GetBaudRate()
        {
            return 2400;
        }

        protected override GaugeBasic GaugeConstruct(ArrayList buf)
        {
            return new GaugeBulat1S(buf);
        }

        public override void AcceptDeviceData(object args)
        {
            if (args is ConnectorThreadParams_SerialPort)
            {
                param = (ConnectorThreadParams_SerialPort)args;

                // The read state is cleared on every call, so a repeated download starts with the
                // length unknown, no 0xFF seen and the type still to be told by the header.
                gaugeType = GaugeTypes.Bulat_1S;
                readingFinished = false;
                bulat2TotalLen = 0;
                firstWordRead = false;
                byteFF = 0;

                // Буфер, куда будут по одному помещаться байты данных.
                buf = new ArrayList();

                try
                {
                    port = new SerialPort(param.portName, GetBaudRate());

                    // Из-за отсутсвия этих установок сбрасывается USB соединение.
                    port.DataBits = 8;
                    // DTR, RTS and 8 data bits are what keep the USB link up, according to the
                    // note above. Keep them set before Open.
                    port.DtrEnable = true;
                    port.RtsEnable = true;

                    // Регистрируется подпрограмма для динамического чтения данных с СОМ-порта.
                    port.DataReceived += new SerialDataReceivedEventHandler(DataReceivedHandler);
                    // The handler is attached before Open so the header bytes are not missed.
                    port.Open();

                    // Считывание длиться, пока подпрограмма DataReceivedHandler не закончит работу из-за обнаружения конца.
                    WaitReadingFinished();

                    // gaugeType is decided by the handler from the first two bytes. It is read
                    // only after readingFinished, so the matching parser is chosen.
                    GaugeBasic gauge;
                    // Преобразовываем наш буфер с байтами в газовый счетчик.
                    if (gaugeType == GaugeTypes.Bulat_1S)
                    {
                        gauge = new GaugeBulat1S(buf);

                        // Вызывается делегат для прорисовки.
                        param.parentForm.Invoke(param.accepter, new Object[] { gauge });
                    }
                    else if (gaugeType == GaugeTypes.Bulat_1SN)
                    {
                        gauge = new GaugeBulat1SN(buf);

                        // Вызывается делегат для прорисовки.
                        param.parentForm.Invoke(param.accepter, new Object[] { gauge });
                    }

                    // Закрывается окно "Подключение..."
                    param.parentForm.Invoke(param.closeDelegate);

                    // Останавливаем текущий поток и удаляем порт.
                    Thread.CurrentThread.Suspend();
                }
                catch (ThreadAbortException)
                { }
                catch (GaugeException ex)
                {
                    // GaugeException shows its full text. Other failures show only the generic
                    // serial-port message.
                    MessageBox.Show(ex.ToString());
                }
                catch
                {
                    MessageBox.Show(strings_Gauges.SerialPortException);
                }
                finally
                {
                    // Убеждаемся, что поток закрыт.
                    if (port.IsOpen)
                        port.Close();
                }
            }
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

            Byte[] byteBuf = new Byte[ctr];

            int ctrRead = port.Read(byteBuf, 0, ctr);

            foreach (Byte sym in byteBuf)
            {
                buf.Add(sym);

                // byteFF latches on the first 0xFF byte anywhere in the stream, including header
                // bytes, and stays set for the rest of the read.
                if (sym == 0xFF)
                {
                    byteFF = 0xFF;
                }
            }

            // Первые два байта "содержат длину данных, выраженную в блоках двойных байтов".
            if (buf.Count >= 2 && !firstWordRead)
            {
                // Байты следуют в обычном порядке.
                bulat2TotalLen = (Byte)buf[1] + (Byte)buf[0] * 256;

                // A non-zero length marks a 1SN; a 1S sends zero here. For example, 0x00 0x40
                // gives length 64 and switches to 1SN.
                if (bulat2TotalLen != 0)
                {
                    // Это 2-я модель.
                    gaugeType = GaugeTypes.Bulat_1SN;
                }

                // The header is parsed once. The event that parses it does not test for the end,
                // so end checks begin with the next event.
                firstWordRead = true;
            }
            else if (firstWordRead)
            {
                if (gaugeType == GaugeTypes.Bulat_1S)
                {
                    // A 1S read ends only when a 0xFF has been seen at some point and the last two
                    // stored bytes are zero. buf already holds at least two bytes here.
                    if (byteFF == 0xFF && (Byte)buf[buf.Count - 1] == 0 && (Byte)buf[buf.Count - 2] == 0)
                    {
                        readingFinished = true;
                    }
                }
                else if (gaugeType == GaugeTypes.Bulat_1SN)
                {
                    // Устанавливаем в делегате длину прогрессбара.
                    param.parentForm.Invoke(param.progressDelegate, new Object[] { bulat2TotalLen, buf.Count });

                    // После получения всех байтов останавливаем считывание.
                    if (buf.Count >= bulat2TotalLen)
                    {
                        // The 1SN length counts every stored byte, including the two header bytes.
                        readingFinished = true;
                    }
                }
            }
        }

        public override GaugeTypes GetGaugeType()
        {
            return gaugeType;
        }
    }
}
