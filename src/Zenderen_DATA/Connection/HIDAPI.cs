/*
 * Declares P/Invoke bindings to the native hidapi library, all using the cdecl convention.
 * hid_init prepares the library and hid_exit releases it. hid_enumerate returns the head of a
 * native linked list of hid_device_info nodes, read through Marshal and freed with
 * hid_free_enumeration. A device handle from hid_open or hid_open_path goes to the read, write and
 * string calls and ends with hid_close. Buffers are passed as IntPtr, so the caller allocates
 * unmanaged memory and passes its length.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;

namespace Zenderen.Zenderen_DATA.Connection
{
    public class HidAPI
    {

        /// <summary>
        /// Sequential layout keeps the fields in native order, so a node pointer can be read with
        /// Marshal.PtrToStructure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct hid_device_info
        {
            public IntPtr path;
            public System.UInt16 vendor_id;
            public System.UInt16 product_id;
            /// <summary>
            /// This and the other string pointers point into native memory that the enumeration
            /// list owns and that is no longer valid after hid_free_enumeration.
            /// </summary>
            public IntPtr serial_number;
            public UInt16 release_number;
            public IntPtr manufacturer_string;
            public IntPtr product_string;
            public UInt16 usage_page;
            public UInt16 usage;
            public int interface_number;
            /// <summary>
            /// IntPtr.Zero marks the last node.
            /// </summary>
            public IntPtr next;
        }


        [StructLayout(LayoutKind.Sequential)]
        public struct hid_device
        {
            public IntPtr device_handle;
            public int blocking;
            public uint input_report_length;
            public IntPtr last_error_str;
            public uint last_error_num;
            public int read_pending;
            public IntPtr read_buf;
            public Overlapped ol;
        };

        [DllImport("hidapi.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int hid_init();

        [DllImport("hidapi.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int hid_exit();

        /// <summary>
        /// Zero for both ids matches every HID device; IntPtr.Zero means none was found.
        /// </summary>
        [DllImport("hidapi.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr hid_enumerate(UInt16 vendor_id, UInt16 product_id);

        [DllImport("hidapi.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void hid_free_enumeration(IntPtr devs);

        /// <summary>
        /// Passing IntPtr.Zero as serial_number opens the first device with these ids; a failed
        /// open returns IntPtr.Zero.
        /// </summary>
        [DllImport("hidapi.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr hid_open(System.UInt16 vendor_id, System.UInt16 product_id, IntPtr serial_number);

        [DllImport("hidapi.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void hid_close(IntPtr device);

        /// <summary>
        /// str must hold maxlen wide characters.
        /// </summary>
        [DllImport("hidapi.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int hid_get_manufacturer_string(IntPtr device, IntPtr str, uint maxlen);

        [DllImport("hidapi.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr hid_open_path(IntPtr path);

        [DllImport("hidapi.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int hid_get_product_string(IntPtr device, IntPtr str, uint maxlen);

        /// <summary>
        /// A nonblock value of 1 makes reads return immediately when no report is waiting.
        /// </summary>
        [DllImport("hidapi.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int hid_set_nonblocking(IntPtr device, int nonblock);

        /// <summary>
        /// Returns the byte count read, 0 on timeout or -1 on error; -1 milliseconds waits
        /// indefinitely.
        /// </summary>
        [DllImport("hidapi.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int hid_read_timeout(System.IntPtr dev, System.IntPtr data, uint length, int milliseconds);

        /// <summary>
        /// The first data byte is the report number, 0 for devices without numbered reports.
        /// </summary>
        [DllImport("hidapi.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int hid_write(System.IntPtr device, System.IntPtr data, uint length);


    }

}
