using System.Text;
using System.IO;

namespace Zenderen.ArchiveSerialization
{
    /// <summary>
    /// Wraps a stream and provides methods for writing primitive objects and strings.
    /// </summary>
    public class MFCArchiveWriter
    {
        /// <summary>
        /// BinaryWriter writes numbers little-endian, so the reader must decode the same byte
        /// order.
        /// </summary>
        protected BinaryWriter writer;

        /// <summary>
        /// Initializes the archive for writing (encode) operations
        /// </summary>
        /// <param name="stream">Stream to store archived data into</param>
        public MFCArchiveWriter(Stream stream)
        {
            this.writer = new BinaryWriter(stream);
        }

        /// <summary>
        /// Writes and encodes long data type as a sequence of bytes
        /// </summary>
        /// <param name="n">Long integer to write</param>
        public void Write(long n)
        {
            writer.Write(n);
        }

        /// <summary>
        /// Writes and encodes int data type as a sequence of bytes
        /// </summary>
        /// <param name="n">Integer to write</param>
        public void Write(int n)
        {
            writer.Write(n);
        }

        /// <summary>
        /// Writes and encodes float data type as a sequence of bytes
        /// </summary>
        /// <param name="d">Float to write</param>
        public void Write(float d)
        {
            writer.Write(d);
        }

        /// <summary>
        /// Writes and encodes prefixed string in the analogy to CString encoding in M$ MFC
        /// </summary>
        /// <param name="s">String to write</param>
        public void Write(string s)
        {
            // Strings are stored as code page 1251 bytes. The length prefix counts those bytes,
            // not the .NET characters.
            var unicodebytes = Encoding.Unicode.GetBytes(s);
            var encoding = Encoding.GetEncoding(1251);
            var asciibytes = Encoding.Convert(Encoding.Unicode, encoding, unicodebytes);
            uint length = (uint)(asciibytes.Length);

            // 0xFF and 0xFFFF act as escape markers. A length equal to a marker moves up to the
            // next form, e.g. 255 is written as FF FF 00, and 300 as FF 2C 01.
            if (length < 0xFF)
            {
                writer.Write((byte)length);
            }
            else if (length < 0xFFFF)
            {
                writer.Write((byte)0xFF);
                writer.Write((ushort)length);
            }
            else
            {
                writer.Write((byte)0xFF);
                writer.Write((ushort)0xFFFF);
                writer.Write((uint)length);
            }

            // Raw bytes follow the prefix with no terminator. An empty string writes only the
            // single zero byte.
            Write(asciibytes);
        }

        /// <summary>
        /// Writes and encodes sequence of bytes as is
        /// </summary>
        /// <param name="buffer">Bytes to write</param>
        public void Write(byte[] buffer)
        {
            writer.Write(buffer);
        }
    }
}
