using System;
using System.Collections;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.Connection
{
    /// <summary>
    /// Класс соединителя для газового счетчика Булат-1М10.
    /// </summary>
    public class ConnectorBulat1M10 : ConnectorCDC
    {
        public override string GetHelp()
        {
            return strings_Connection.Bulat1M10ConnectionHelp;
        }

        protected override int GetBaudRate()
        {
            return 2400;
        }

        protected override GaugeBasic GaugeConstruct(ArrayList buf)
        {
            return new GaugeBulat1M10(buf);
        }

        public override void GetCDCParams(out string vid, out string pid, out string ser)
        {
            // vid and pid are hexadecimal text, not decimal.
            vid = "2047"; // Hex!
            pid = "ffd5"; // Hex!
            ser = "Zenderen";
        }

        public override void AcceptDeviceData(object args)
        {
            if (args is ConnectorThreadParams_SerialPort)
            {
                param = (ConnectorThreadParams_SerialPort)args;

                // Zero means "total length not yet known" to DataReceivedHandler, so it must be
                // cleared before each download.
                progressBarLen = 0;

                // Буфер, куда будут по одному помещаться байты данных.
                buf = new ArrayList();

                // Сюда сразу занесена команда запроса всех данных, т.к перебора здесь нет.
                Byte[] queryAllMemory = new Byte[2] { 0xAB, 0xCD };

                SerialPortFixer.Execute(param.portName);

                try
                {
                    port = new SerialPort(param.portName, GetBaudRate(), Parity.None, 8, StopBits.One);

                    // Регистрируется подпрограмма для динамического чтения данных с СОМ-порта.
                    port.DataReceived += new SerialDataReceivedEventHandler(DataReceivedHandler);
                    // The handler is attached before Open, so bytes that arrive right after
                    // opening are not lost.
                    port.Open();

                    // Подается команда дождаться начала передачи.
                    port.Write(queryAllMemory, 0, queryAllMemory.Length);

                    // Считывание длиться, пока подпрограмма DataReceivedHandler не закончит работу из-за обнаружения конца.
                    WaitReadingFinished();

                    // The same two-byte command is sent again after the end of data is detected,
                    // before the port is closed.
                    port.Write(queryAllMemory, 0, queryAllMemory.Length);

                    // При Bluetooth происходит сбой.
                    try
                    {
                        // Close can throw over a Bluetooth link. The exception is swallowed so the
                        // collected data still reaches the form.
                        port.Close();
                    }
                    catch { }

                    // Parsing buf may throw GaugeException, which is caught below and shown in a
                    // message box.
                    GaugeBulat1M10 gauge = new GaugeBulat1M10(buf);

                    // Вызывается делегат для прорисовки.
                    param.parentForm.Invoke(param.accepter, new Object[] { gauge });

                    // Закрывается окно "Подключение..."
                    param.parentForm.Invoke(param.closeDelegate);

                    // Останавливаем текущий поток и удаляем порт.
                    Thread.CurrentThread.Suspend();
                }
                catch (ThreadAbortException)
                { }
                catch (GaugeException ex)
                {
                    // GaugeException shows its full text. Any other failure shows only the generic
                    // serial-port message, and ThreadAbortException shows nothing.
                    MessageBox.Show(ex.ToString());
                }
                catch
                {
                    MessageBox.Show(Zenderen.Gauges.strings_Gauges.SerialPortException);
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
            // определяем, сколько байтов пришло
            int ctr = port.BytesToRead;

            // создаем массив для их хранения
            Byte[] byteBuf = new Byte[ctr];

            int ctrRead = port.Read(byteBuf, 0, ctr);

            foreach (Byte sym in byteBuf)
            {
                buf.Add(sym);
            }

            // The length is big-endian and includes the two header bytes, because it is compared
            // with buf.Count. For example, 0x01 0x2C gives 300 bytes. While it stays zero, the
            // header is recomputed on every event.
            if (buf.Count >= 2 && progressBarLen == 0)
            {
                // Первые два байта сообщают, сколько всего байтов будет отправлено.
                progressBarLen = (Byte)buf[0] * 256 + (Byte)buf[1];
            }
            
            // Только после определения полной длины пакета данных можно начать рисовать прогрессбар.
            if (progressBarLen != 0)
            {
                // DataReceived is raised on a worker thread, so progress has to go through Invoke
                // on the form.
                param.parentForm.Invoke(param.progressDelegate, new Object[] { progressBarLen, buf.Count });
            }

            // После получения всех байтов останавливаем считывание.
            if (progressBarLen != 0 && buf.Count >= progressBarLen)
            {
                // A chunk can push buf.Count past the announced length, which is why the test uses
                // >= rather than equality.
                readingFinished = true;
            }
        }

        public override GaugeTypes GetGaugeType() { return GaugeTypes.Bulat_1M10; }
    }
}
