namespace IED
{
  using System;

  using Protocols;
  using Protocols.Modbus;

  /// <summary>
  /// Class provides extended kit-methods for generate request packets via Modbus protocol.
  /// </summary>
  public class RequestBuilderEx: IRequestBuilder
  {
    /// <summary>
    /// Packet array
    /// </summary>
    private Byte[] packet;

    /// <summary>
    /// Constructor for packet without data
    /// </summary>
    public RequestBuilderEx(Byte address, Byte command)
    {
      Int32 index = 0;

      // Six bytes: address, command, two zero length bytes and two CRC bytes.
      packet = new Byte[6];

      packet[index++] = address;
      packet[index++] = command;

      index += 2;

      // The CRC covers the first four bytes and fills the last two.
      BitConverter.GetBytes(Modbus.Crc(packet, 0, index)).CopyTo(packet, index);
    }

    /// <summary>
    /// Constructor for packet with data
    /// </summary>
    public RequestBuilderEx(Byte address, Byte command, Byte[] data)
    {
      Int32 index = 0;

      packet = new Byte[6 + data.Length];

      packet[index++] = address;
      packet[index++] = command;

      // The data length is written as a UInt16 in BitConverter byte order. This is the same field
      // ModbusEx reads for command 36.
      BitConverter.GetBytes((UInt16)data.Length).CopyTo(packet, index);
      index += 2;

      data.CopyTo(packet, index);
      index += data.Length;

      // The CRC covers the header and the data. The total length is data.Length + 6.
      BitConverter.GetBytes(Modbus.Crc(packet, 0, index)).CopyTo(packet, index);
    }

    /// <summary>
    /// Gets bytes array request packet.
    /// </summary>
    /// <returns>Returns array of bytes.</returns>
    public Byte[] GetBytes()
    {
      // Returns the internal array itself, so changes made by the caller change this packet.
      return packet;
    }
  }
}
