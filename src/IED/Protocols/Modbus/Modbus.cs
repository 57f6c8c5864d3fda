namespace IED.Protocols.Modbus
{
  using System.Collections.Generic;
  using System;

  /// <summary>Class provides base methods for operating with Modbus packets</summary>
  public class Modbus: DataProcessor
  {
    /// <summary>Count CRC (Cyclic Redundancy Check) bytes</summary>
    /// <param name="buffer">Bytes within which count</param>
    /// <returns>CRC bytes</returns>   
    public static UInt16 Crc(byte[] buffer)
    {
        return Crc(buffer, 0, buffer.Length);
    }

    /// <summary>Count CRC (Cyclic Redundancy Check) bytes</summary>
    /// <param name="buffer">Bytes within which count</param>
    /// <returns>CRC bytes</returns>   
    public static UInt16 Crc(byte[] buffer, int startIndex, int endIndex)
    {
      // Modbus CRC-16: start value 0xFFFF and reflected polynomial 0xA001. endIndex is exclusive.
      int crc = 0xFFFF, i, j, flag;

      buffer.GetUpperBound(0);
      for (i = startIndex; i < endIndex; i++)
      {
        crc ^= buffer[i];

        for (j = 0; j < 8; j++)
        {
          flag = crc % 2;
          crc >>= 1;
          
          if (flag == 1) crc ^= 0xA001;
        }
      }
      
      return (UInt16)crc;
    }

    /// <summary>Minimum answer packet length according to protocol</summary>   
    protected virtual Int32 MinimumLength { get; set; }

    /// <summary>
    /// Constructor for class
    /// </summary>
    public Modbus()
    {
      // Process collects incoming chunks until it holds more than MinimumLength bytes, and only
      // then derives the response length.
      MinimumLength = 3;
    }

    /// <summary>
    /// Fed with received chunks of any size. While Response is null, it assembles the header. After
    /// that, it copies bytes into Response until ResponseLength bytes have arrived.
    /// </summary>
    public override DataProcessResult Process(byte[] data)
    {
        Int32 l = data.Length;
        
        // An empty chunk leaves all state unchanged.
        if (l == 0) return DataProcessResult.None;

        if (Response == null)
        {
            if (l <= MinimumLength || Buffer != null)
            {
                if (Buffer == null)
                {
                    // The first chunk must start with the address byte of the request.
                    if (Request == null || data[0] != Request[0]) return DataProcessResult.Fail;

                    // A chunk is kept only if it is shorter than MinimumLength or its second byte
                    // is non-zero. A chunk of exactly MinimumLength bytes with a zero second byte
                    // is not stored.
                    if (data.Length < MinimumLength || data[1] != 0) Buffer = data;

                    return DataProcessResult.Part;
                }
                
                byte[] buffer = new byte[Buffer.Length + l];
                Buffer.CopyTo(buffer, 0);
                data.CopyTo(buffer, Buffer.Length);

                // The header is parsed from the joined bytes only once they exceed MinimumLength.
                // Otherwise the join is kept for the next chunk.
                if (buffer.Length > MinimumLength)
                {
                    Buffer = null; 
                    data = buffer;
                    l = data.Length;
                }
                else
                {
                    Buffer = buffer;

                    return DataProcessResult.Part;
                }
            }
            
            if (l > MinimumLength)
            {
                if (Request == null || data[0] != Request[0]) return DataProcessResult.Fail;
                
                ResponseLength = GetResponseLength(data);
                // Zero means the function code is not known or the byte count does not match the
                // request. Response stays null.
                if (ResponseLength == 0) return DataProcessResult.Fail;

                Response = new byte[ResponseLength];
            }
            else return DataProcessResult.None;
        }

        if (Response != null)
        {
            // The whole chunk fits into the remaining part of the response.
            if (l + ReceivedLength <= ResponseLength)
            {
                Array.Copy(data, 0, Response, ReceivedLength, l);

                ReceivedLength += l;
                if (ReceivedLength == ResponseLength)
                {
                    // Full is returned whether or not the CRC matched. Callers must read CrcCheck.
                    Check(Response);
                    
                    return DataProcessResult.Full;
                }

                return DataProcessResult.Part;
            }
            else
            {
                // Bytes beyond ResponseLength are dropped.
                Int32 len = ResponseLength - ReceivedLength;
                Array.Copy(data, 0, Response, ReceivedLength, len);
                
                Check(Response);
                
                return DataProcessResult.Full;
            }
        }
        return DataProcessResult.None;
    }

    /// <summary>
    /// Gets ResponseLength
    /// </summary>
    /// <param name="data">Data with which is defined response packet length</param>
    /// <returns>Response packet length according Modbus protocol</returns>
    /// <remarks>Returns 0 if length was not defined</remarks>
    protected virtual Int32 GetResponseLength(byte[] data)
    {
      Int32 responseLength = 0;

      // A set high bit in the function code marks an exception response: address, code, exception
      // code and two CRC bytes, 5 in all.
      if ((data[1] & 0x80) == 0x80) responseLength = 5;
      else
      {
        if (Request != null && Request[1] == data[1])
        {
          switch (Request[1])
          {
            case  1: // Read Coil Status
            case  2: // Read Input Status       
            case  3: // Read Holding Registers         
            case  4: // Read Input Registers    
            {
              // For functions 3 and 4, the expected byte count is twice the low byte of the
              // requested quantity. For coils and inputs, it is the bit count rounded up to whole
              // bytes. For example, 10 coils give 2 bytes.
              Int32 byteCount = Request[5] * 2;
              if (Request[1] == 1 || Request[1] == 2) byteCount = (Int32)Math.Ceiling((Double)(Request[4] << 8 | Request[5]) / 8);
              
              // If the byte count in the response differs from the expected one, the length stays
              // 0.
              if (data[2] != byteCount) break;

              // Five bytes are added for address, function, byte count and CRC. For example, 3
              // registers give 6 + 5 = 11.
              responseLength = byteCount + 5;
            } break;

            case  5: // Write Single Coil
            case  6: // Preset Single Register           
            { 
              // These functions echo the request, so the response has the same length.
              responseLength = Request.Length;
            } break;

            case 16: // Preset Multiple Registers
            { 
              // Address, function, two start bytes, two quantity bytes and two CRC bytes.
              responseLength = 8;
            } break;
          }
        }
      }

      return responseLength;
    }

    /// <summary>
    /// Check that CRC is correct and if CRC is correct sets the Data property.
    /// </summary>
    /// <param name="data">Byte array to check</param>
    private void Check(byte[] data)
    {
      // The last two bytes hold the CRC. It is read in BitConverter byte order, which on
      // little-endian hosts is the low-byte-first order Modbus sends.
      Int32 i = data.Length - 2;

      CrcCheck = BitConverter.ToUInt16(data, i) == Modbus.Crc(data, 0, i);
      
      if (CrcCheck) 
      { 
        // On a mismatch, Data keeps its previous value.
        Data = data; 
      }
    }
  }
}
