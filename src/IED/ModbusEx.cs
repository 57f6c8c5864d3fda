namespace IED
{
  using System;
  
  using Protocols.Modbus;

  /// <summary>
  /// Class provides services to process data vie Modbus protocol with extended operations.
  /// </summary>
  public class ModbusEx: Modbus
  {
    /// <summary>
    /// Constructor for class
    /// </summary>
    public ModbusEx()
    {
      // Process waits for more than four bytes before calling GetResponseLength, so bytes 2 and 3
      // exist for the length read of command 36.
      MinimumLength = 4;
    }

    /// <summary>
    /// Gets ResponseLength
    /// </summary>
    /// <param name="data">Data with which is defined response packet length</param>
    /// <returns>Response packet length according Modbus protocol</returns>
    /// <remarks>Returns 0 if length was not defined</remarks>
    protected override Int32 GetResponseLength(byte[] data)
    {
      // The base result is kept for any command not listed below, including exception responses
      // and standard functions.
      Int32 responseLength = base.GetResponseLength(data);

      if (Request != null && Request[1] == data[1])
      {
        switch (Request[1])
        {
          case 34: // Write NonSwitchBackParameters
          { 
            responseLength = 6;
          } break;

          case 35: // Switch NonSwitchBackParameter to working
          {            
            responseLength = 7;                
          } break;

          case 36: // Read Multiple Registers
          { 
                // Bytes 2 and 3 hold a UInt16 data length in BitConverter byte order. Six bytes
                // are added for address, command, the two length bytes and the two CRC bytes. For
                // example, 10 gives 16.
                responseLength = BitConverter.ToUInt16(data, 2) + 6;
          } break;

          case 0x80:// Emergency
          {            
            responseLength = 5;                
          } break;
        }
      }

      return responseLength;
    }
  }
}
