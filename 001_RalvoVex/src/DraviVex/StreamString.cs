/*
 * Sends strings over a stream, each as a 4-byte little-endian byte count followed by UTF-16 bytes.
 * ReadString reads the count and then the bytes, and WriteString writes them in the same order.
 * Both wrap any failure in an Exception that carries its own message.
 */
using System;
using System.IO;
using System.Text;

namespace DraviVex
{
    // Defines the data protocol for reading and writing strings on our stream
    public class StreamString
    {
        private Stream _ioStream;
        private UnicodeEncoding streamEncoding;

        public StreamString(Stream ioStream)
        {
            this._ioStream = ioStream;
            streamEncoding = new UnicodeEncoding();
        }

        public string ReadString()
        {
            try
            {
                int len = 0;

                // Bytes are read least significant first. Example: 0x10, 0x02, 0, 0 gives 16 + 512
                // = 528 bytes, or 264 characters.
                len = ReadLengthByte();
                len += ReadLengthByte() * 256;
                len += ReadLengthByte() * 65536;
                len += ReadLengthByte() * 16777216;

                // A top byte of 128 or more overflows the int to a negative value, which is
                // rejected here.
                if (len < 0)
                {
                    throw new InvalidDataException("Longitud de mensaje no válida: " + len);
                }

                // The buffer grows with the data actually received instead of
                // being allocated up front from the announced length.
                using (MemoryStream received = new MemoryStream())
                {
                    // Chunks are at most 81920 bytes; a length of 0 gives an empty buffer, skips
                    // the loop and returns "".
                    byte[] chunk = new byte[Math.Min(len, 81920)];
                    int remaining = len;
                    while (remaining > 0)
                    {
                        int read = this._ioStream.Read(chunk, 0, Math.Min(chunk.Length, remaining));
                        // If the stream ends early, the loop stops and the characters received so
                        // far are returned.
                        if (read <= 0)
                        {
                            break;
                        }
                        received.Write(chunk, 0, read);
                        remaining -= read;
                    }

                    // GetBuffer can be longer than the data written, so only Length bytes are
                    // decoded.
                    return streamEncoding.GetString(received.GetBuffer(), 0, (int)received.Length);
                }

            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception("Error al recibir de la aplicación diferida: " + ex.Message, ex);
                throw ex2;

            }
        }

        private int ReadLengthByte()
        {
            // ReadByte returns -1 at the end of the stream, which is raised as
            // EndOfStreamException and then wrapped by ReadString.
            int value = this._ioStream.ReadByte();
            if (value < 0)
            {
                throw new EndOfStreamException();
            }
            return value;
        }

        public int WriteString(string outString)
        {
            try
            {
                byte[] outBuffer = streamEncoding.GetBytes(outString);
                int len = outBuffer.Length;

                // BitConverter uses the machine's byte order, which matches the reader's
                // little-endian order on little-endian hosts.
                var sizeHex = BitConverter.GetBytes(len);

                this._ioStream.WriteByte(sizeHex[0]);
                this._ioStream.WriteByte(sizeHex[1]);
                this._ioStream.WriteByte(sizeHex[2]);
                this._ioStream.WriteByte(sizeHex[3]);

                this._ioStream.Write(outBuffer, 0, len);

                this._ioStream.Flush();

                // The count returned includes the 4 prefix bytes.
                return outBuffer.Length + 4;

            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception("Error al mandar a la aplicación diferida: " + ex.Message, ex);
                throw ex2;

            }
        }
    }
}
