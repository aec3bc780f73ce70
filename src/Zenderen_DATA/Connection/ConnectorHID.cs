using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zenderen.Zenderen_DATA.Connection
{
    /// <summary>
    /// Базовый класс для соединителей по USB.
    /// </summary>
    public abstract class ConnectorHID : ConnectorBasic, IConnectorUSB
    { 
        /// <summary>
        /// Производитель счетчика, с которым подключается соединитель.
        /// </summary>
        public abstract ushort GetVID();

        /// <summary>
        /// Модель счетчика, с которым подключается соединитель.
        /// </summary>
        public abstract ushort GetPID();

        /// <summary>
        /// Данные об устройстве, найденном соединителем.
        /// </summary>
        private HidAPI.hid_device_info deviceInfo;

        /// <summary>
        /// Функция поиска устройства.
        /// </summary>
        /// <param name="info">Информационная строка от соединителя.</param>
        /// <returns>Найдено ли устройство.</returns>
        public bool SearchDevice(out string info)
        {
            IntPtr handle, pEnum, devI, buf;

            String manufacturer_id = "";
            String product_id = "";

            // info starts as the not-detected text, so any path that finds no matching device
            // returns it unchanged.
            info = strings_Connection.ConnectionNotDetected;

            HidAPI.hid_device_info devInfo;

            bool result = false;
            try
            {
                // The enumeration is filtered by this connector's VID and PID. It is a linked list
                // walked through next and freed once, after the loop.
                pEnum = HidAPI.hid_enumerate(GetVID(), GetPID());

                devI = pEnum;

                // Перебираем найденные устройства.
                while (devI != IntPtr.Zero && !result)
                {
                    // Получаем указатель на структуру для очередного устройства.
                    devInfo = (HidAPI.hid_device_info)Marshal.PtrToStructure(devI, typeof(HidAPI.hid_device_info));

                    // Попытка доступа к устройству.
                    handle = HidAPI.hid_open_path(devInfo.path);
                    if (handle != IntPtr.Zero)
                    {
                        // Выделяем буфер для получения строки с именем производителя.
                        buf = Marshal.AllocHGlobal(256);
                        // One 256-byte buffer serves both string requests. Each string is copied
                        // out before the next call reuses the buffer, and the buffer is freed
                        // before the match check.
                        if (HidAPI.hid_get_manufacturer_string(handle, buf, 256) == 0)
                        {
                            manufacturer_id = Marshal.PtrToStringAuto(buf);
                        }
                        // Выделяем буфер для получения строки с именем устройства.
                        if (HidAPI.hid_get_product_string(handle, buf, 256) == 0)
                        {
                            product_id = Marshal.PtrToStringAuto(buf);
                        }
                        Marshal.FreeHGlobal(buf);

                        // Only exact manufacturer and product strings count as a match. Setting
                        // result ends the loop, so the first matching device is the one kept.
                        if (manufacturer_id == "Zenderen" && product_id == "Zenderen K6C")
                        {
                            info = strings_Connection.ConnectionDetected;

                            // Сохраняет структуру, т.к. необходимо будет запросить пути к устройству заново.
                            deviceInfo = devInfo;

                            result = true;
                        }
                    }
                    // Закрываем устройство.
                    HidAPI.hid_close(handle);
                    // Переходим к следующему устройству, обрабатывая следующий указатель.
                    devI = devInfo.next;
                }
                // Уничтожаем созданный при поиске список.
                HidAPI.hid_free_enumeration(pEnum);
            }
            finally
            {
                // hid_exit runs even if enumeration throws. Any later HID access has to initialise
                // the library again, as ConnectorK6C does with hid_init.
                HidAPI.hid_exit();
            }
            return result;
        }

        /// <summary>
        /// Получение параметров для главного потока соединителя.
        /// </summary>
        public object GetThreadParams(NewGaugeAccepter accepter, Form parentForm, ProgressbarProvider progressDelegate, CloseForm closeDelegate)
        {
            // deviceInfo is whatever the last successful SearchDevice stored. It keeps its default
            // value if no search has matched.
            ConnectorThreadParams_HID result = new ConnectorThreadParams_HID(accepter, parentForm, progressDelegate, closeDelegate, deviceInfo);
            return result;
        }

        /// <summary>
        /// null means the connector has no help text. Subclasses override this to supply one.
        /// </summary>
        public virtual string GetHelp()
        {
            return null;
        }
    }
}
