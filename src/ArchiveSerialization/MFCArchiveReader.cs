using System;
using System.Text;
using System.IO;

namespace Zenderen.ArchiveSerialization
{
    /// <summary>
    /// Wraps a stream and provides methods for reading primitive objects and strings.
    /// </summary>
    public class MFCArchiveReader
    {
        private BinaryReader reader;

        /// <summary>
        /// Initialises the archive for reading (decode)operations
        /// </summary>
        /// <param name="stream">Stream to retrieve the archived data from</param>
        public MFCArchiveReader(Stream stream)
        {
            this.reader = new BinaryReader(stream);
        }

        /// <summary>
        /// Read a prefixed string (CString in M$ MFC)
        /// </summary>
        /// <param name="s">string</param>
        public void Read(out string s)
        {
            s = MFCStringReader.ReadCString(reader);
        }

        /// <summary>
        /// Read a long
        /// </summary>
        /// <param name="n">long</param>
        /// <returns>Retrieved number of bytes</returns>
        public int Read(out long n)
        {
            int retBytesCount;
            byte[] input = new byte[8];
            // At end of stream fewer than 8 bytes may arrive; the missing bytes stay zero and the
            // returned count is the only sign of a short read.
            retBytesCount = reader.Read(input, 0, 8);
            n = BitConverter.ToInt64(input, 0);
            return retBytesCount;
        }

        /// <summary>
        /// Read an integer
        /// </summary>
        /// <param name="n">integer</param>
        /// <returns>Retrieved number of bytes</returns>
        public int Read(out int n)
        {
            int retBytesCount;
            byte[] input = new byte[4];
            retBytesCount = reader.Read(input, 0, 4);
            n = BitConverter.ToInt32(input, 0);
            return retBytesCount;
        }

        /// <summary>
        /// Read a float
        /// </summary>
        /// <param name="d">float</param>
        /// <returns>Retrieved number of bytes</returns>
        public int Read(out float d)
        {
            int retBytesCount;
            byte[] input = new byte[4];
            retBytesCount = reader.Read(input, 0, 4);
            d = BitConverter.ToSingle(input, 0);
            return retBytesCount;
        }

        /// <summary>
        /// Read a sequence of bytes
        /// </summary>
        /// <param name="buffer">array of bytes</param>
        /// <param name="bufferSize">the number of bytes</param>
        /// <returns>Retrieved number of bytes</returns>
        public int Read(out byte[] buffer, int bufferSize)
        {
            // The buffer is always bufferSize long, even when the stream supplies fewer bytes.
            buffer = new byte[bufferSize];
            return reader.Read(buffer, 0, bufferSize);
        }
    }

    /// <summary>
    /// An adapter that reads prefixed strings from a stream (CString in M$ MFC)
    /// </summary>
    static class MFCStringReader
    {
        /// <summary>
        /// Read the string
        /// </summary>
        /// <param name="reader">archive reader</param>
        /// <returns>retrieved string</returns>
        public static string ReadCString(BinaryReader reader)
        {
            string s = "";
            uint stringLength = ReadStringLength(reader);
            // A zero length yields an empty string and consumes nothing beyond the prefix.
            if (stringLength != 0)
            {
                // ReadBytes returns a shorter array at end of stream instead of throwing.
                var inbuffer = reader.ReadBytes((int)stringLength);
                StringBuilder stBuilder = new StringBuilder();
                
                // Code page 1251 mirrors the writer; any other encoding would garble non-ASCII
                // text.
                stBuilder.Append(Encoding.GetEncoding(1251).GetString(inbuffer));
                s = stBuilder.ToString();
            }
            return s;
        }

        /// <summary>
        /// Read the length of the string
        /// </summary>
        /// <param name="reader">archive reader</param>
        /// <returns>length of the string</returns>
        private static uint ReadStringLength(BinaryReader reader)
        {
            uint cStrLength;
            // ReadByte throws EndOfStreamException when no prefix byte is left.
            var ucByteCount = reader.ReadByte();
            // This mirrors the writer's prefix: one byte below 0xFF, else a ushort, and a uint
            // when the ushort is 0xFFFF.
            if (ucByteCount < 0xFF)
            {
                return ucByteCount;
            }

            var usByteCount = reader.ReadUInt16();
            if (usByteCount == 0xFFFF)
            {
                cStrLength = reader.ReadUInt32();
                return cStrLength;
            }
            else
                return usByteCount;
        }
    }
}
