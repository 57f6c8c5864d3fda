namespace IED.Protocols.Modbus
{
  using System;

  /// <summary>
  /// Class generates request packets via Modbus protocol: address, function, register and value
  /// (or count) high byte first, then the CRC low byte first.
  /// </summary>
  public class RequestBuilder: IRequestBuilder
  {
    /// <summary>
    /// Packet array
    /// </summary>
    private Byte[] packet;

    /// <summary>
    /// Constructor for functions 3 (value is the registers count) and 6 (value is written)
    /// </summary>
    public RequestBuilder(Byte address, Byte function, UInt16 register, UInt16 value)
    {
      packet = new Byte[8];

      packet[0] = address;
      packet[1] = function;
      packet[2] = (Byte)(register >> 8);
      packet[3] = (Byte)register;
      packet[4] = (Byte)(value >> 8);
      packet[5] = (Byte)value;

      BitConverter.GetBytes(Modbus.Crc(packet, 0, 6)).CopyTo(packet, 6);
    }

    /// <summary>
    /// Constructor for function 16: registers from the start register are written with data
    /// </summary>
    public RequestBuilder(Byte address, Byte function, UInt16 register, Byte[] data)
    {
      packet = new Byte[9 + data.Length];

      packet[0] = address;
      packet[1] = function;
      packet[2] = (Byte)(register >> 8);
      packet[3] = (Byte)register;
      packet[4] = (Byte)(data.Length / 2 >> 8);
      packet[5] = (Byte)(data.Length / 2);
      packet[6] = (Byte)data.Length;
      data.CopyTo(packet, 7);

      BitConverter.GetBytes(Modbus.Crc(packet, 0, 7 + data.Length)).CopyTo(packet, 7 + data.Length);
    }

    /// <summary>
    /// Gets bytes array request packet.
    /// </summary>
    /// <returns>Returns array of bytes.</returns>
    public Byte[] GetBytes()
    {
      return packet;
    }
  }
}
