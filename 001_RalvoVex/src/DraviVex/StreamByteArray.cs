
namespace DraviVex;
using A = aou.atu;

/// <summary>
/// Reads and writes blocks framed by a 4-byte length prefix followed by that many bytes; both ends
/// must use this class so the prefix byte order matches.
/// </summary>
public class StreamByteArray
{
    Stream ioStream;

    public StreamByteArray(Stream ioStream)
    {
        this.ioStream = ioStream;
    }

    public byte[] ReadByteArray()
    {
        try
        {
            // Estas son cuatro lecturas de 1 byte del datastream para formar un int de longitud para el texto a leer (32 bits)
            int length = BitConverter.ToInt32(new byte[]{(byte)this.ioStream.ReadByte(), (byte)this.ioStream.ReadByte(),
                (byte)this.ioStream.ReadByte(), (byte)this.ioStream.ReadByte() }, 0);

            // En el buffer leeremos el texto del datastream, colocando la posición 0 para comenzar desde ahí y el length es la longitud del texto a leer
            // es muy importante siempre tener esto bien medido antes de hacer la lectura del texto ya que al terminar si el length está bien el full pipe stream vendrá vacío
            // de lo contrario quedarán datos perdidos en ese stream
            if (length < 0)
            {
                throw new InvalidDataException("Longitud de bloque no válida: " + length);
            }

            // el buffer crece a medida que llegan los datos, sin reservar de antemano toda la longitud indicada
            byte[] outBuffer = new byte[Math.Min(length, 81920)];
            int leidos = 0;
            while (leidos < length)
            {
                if (leidos == outBuffer.Length)
                {
                    // Doubling is capped at the announced length, so the buffer never exceeds it.
                    Array.Resize(ref outBuffer, (int)Math.Min((long)length, (long)outBuffer.Length * 2));
                }
                int n = this.ioStream.Read(outBuffer, leidos, outBuffer.Length - leidos);
                // End of stream before the full length arrives stops the loop and returns a
                // shorter array instead of throwing.
                if (n <= 0)
                {
                    break;
                }
                leidos += n;
            }

            // Trims unused capacity so the returned length equals the bytes actually read.
            if (leidos < outBuffer.Length)
            {
                Array.Resize(ref outBuffer, leidos);
            }

            return outBuffer;
        }
        catch (Exception ex)
        {
            throw new Exception(A.ge() + ex.Message, ex);
        }
    }

    public int WriteByteArray(byte[] outBuffer)
    {
        try
        {
            int length = outBuffer.Length;
            byte[] lengths = BitConverter.GetBytes(length);

            this.ioStream.WriteByte(lengths[0]);
            this.ioStream.WriteByte(lengths[1]);
            this.ioStream.WriteByte(lengths[2]);
            this.ioStream.WriteByte(lengths[3]);

            // The prefix is written byte by byte before the payload; a null buffer fails on Length
            // and is rethrown wrapped.
            this.ioStream.Write(outBuffer, 0, length);
            this.ioStream.Flush();

            // The count includes the 4 prefix bytes, e.g. a 10-byte buffer reports 14.
            return outBuffer.Length + 4;
        }
        catch (Exception ex)
        {
            throw new Exception(A.gF() + ex.Message, ex);
        }
    }
}
