/*
 * Carries what a connector's worker thread needs to reach the UI: the form to Invoke on, and the
 * delegates that take the finished gauge, report progress and close the connecting window.
 * Subclasses add a port name for serial connectors or a device record for HID ones. Every value is
 * set once by a constructor and exposed read-only.
 */
using System.Windows.Forms;

namespace Zenderen.Zenderen_DATA.Connection
{
    /// <summary>
    /// Класс, хранящий параметры для передачи в поток соединителя (хранит глобальные значения).
    /// </summary>
    public class ConnectorThreadParams
    {
        public NewGaugeAccepter accepter { get { return _accepter; } }
        public Form parentForm { get { return _parentForm; } }
        public ProgressbarProvider progressDelegate { get { return _progressDelegate; } }
        public CloseForm closeDelegate { get { return _closeDelegate; } }

        private NewGaugeAccepter _accepter;
        private Form _parentForm;
        private ProgressbarProvider _progressDelegate;
        private CloseForm _closeDelegate;

        /// <summary>
        /// Arguments are stored without checks, so a null form or delegate shows up only when a
        /// connector uses it.
        /// </summary>
        public ConnectorThreadParams(NewGaugeAccepter accepter, Form parentForm, ProgressbarProvider progressDelegate, CloseForm closeDelegate)
        {
            _accepter = accepter;
            _parentForm = parentForm;
            _progressDelegate = progressDelegate;
            _closeDelegate = closeDelegate;
        }
    }

    /// <summary>
    /// Наследник обычного класса хранения параметров - для USB.
    /// </summary>
    public class ConnectorThreadParams_HID : ConnectorThreadParams
    {
        /// <summary>
        /// Holds the record of the device that matched during the search, passed in through
        /// GetThreadParams.
        /// </summary>
        public HidAPI.hid_device_info deviceInfo { get { return _deviceInfo; }}

        private HidAPI.hid_device_info _deviceInfo;

        public ConnectorThreadParams_HID(NewGaugeAccepter accepter, Form parentForm,
            ProgressbarProvider progressDelegate, CloseForm closeDelegate, HidAPI.hid_device_info deviceInfo)
            : base(accepter, parentForm, progressDelegate, closeDelegate)
        {
            _deviceInfo = deviceInfo;
        }
    }

    /// <summary>
    /// Наследник обычного класса хранения параметров - для COM-порта.
    /// </summary>
    public class ConnectorThreadParams_SerialPort : ConnectorThreadParams
    {
        public string portName { get { return _portName; } }

        private string _portName;

        /// <summary>
        /// Connectors test args with is before casting, so a parameter object of the other subclass
        /// leaves their AcceptDeviceData doing nothing.
        /// </summary>
        public ConnectorThreadParams_SerialPort(NewGaugeAccepter accepter, Form parentForm,
            ProgressbarProvider progressDelegate, CloseForm closeDelegate, string portName)
            : base(accepter, parentForm, progressDelegate, closeDelegate)
        {
            _portName = portName;
        }
    }
}
