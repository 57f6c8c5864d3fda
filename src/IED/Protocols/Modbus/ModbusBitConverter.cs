/*
 * Converts between .NET values and Modbus register bytes, where each 16-bit register is sent high
 * byte first. The readers take a buffer and a start index and build a little-endian array for
 * BitConverter, so their results assume a little-endian host; the writers do the reverse. A 32-bit
 * value spans two registers, and WordOrder chooses whether the low or the high register comes
 * first. The read overloads without a WordOrder use LowFirst.
 */
using System;

namespace IED.Protocols.Modbus
{
    //Обеспечивает функциональность преобразования для Modbus
    public class ModbusBitConverter
    {
        #region Methods
        //Converts
        public static Boolean ToBool(Byte[] value, Int32 startIndex)
        {
            // A flag fills a whole register and is read from its second, low byte. Only exactly 1
            // counts as true, and the first byte is ignored.
            return value[startIndex + 1] == 1;
        }
        //Converts
        public static Byte ToByte(Byte[] value, Int32 startIndex)
        {
            return value[startIndex + 1];
        }
        //Converts
        public static UInt16 ToUInt16(Byte[] value, Int32 startIndex)
        {
            // The two bytes are swapped for BitConverter, so {0x12, 0x34} at startIndex reads as
            // 0x1234.
            return BitConverter.ToUInt16(new Byte[] { value[startIndex + 1], value[startIndex] }, 0);
        }
        //Converts
        public static Int16 ToInt16(Byte[] value, Int32 startIndex)
        {
            return BitConverter.ToInt16(new Byte[] { value[startIndex + 1], value[startIndex] }, 0);
        }
        //Converts
        public static UInt32 ToUInt32(Byte[] value, Int32 startIndex, WordOrder wordOrder)
        {
            // LowFirst swaps bytes only within each register, so {0x56, 0x78, 0x12, 0x34} yields
            // 0x12345678, with the first register as the low word.
            if (wordOrder == WordOrder.LowFirst)
            {
                return BitConverter.ToUInt32(new Byte[] { value[startIndex + 1], value[startIndex],
                    value[startIndex + 3], value[startIndex + 2] }, 0);
            }

            // Any other WordOrder reverses all four bytes, so {0x12, 0x34, 0x56, 0x78} yields
            // 0x12345678.
            return BitConverter.ToUInt32(new Byte[] { value[startIndex + 3], value[startIndex + 2],
                    value[startIndex + 1], value[startIndex] }, 0);
        }

        //Converts
        public static UInt32 ToUInt32(Byte[] value, Int32 startIndex)
        {
            return ModbusBitConverter.ToUInt32(value, startIndex, WordOrder.LowFirst);
        }
        //Converts
        public static Int32 ToInt32(Byte[] value, Int32 startIndex, WordOrder wordOrder)
        {
            // Signed form of ToUInt32, with the same byte arrangement.
            if (wordOrder == WordOrder.LowFirst)
            {
                return BitConverter.ToInt32(new Byte[] { value[startIndex + 1], value[startIndex],
                    value[startIndex + 3], value[startIndex + 2] }, 0);
            }

            return BitConverter.ToInt32(new Byte[] { value[startIndex + 3], value[startIndex + 2],
                    value[startIndex + 1], value[startIndex] }, 0);
        }

        //Converts
        public static Int32 ToInt32(Byte[] value, Int32 startIndex)
        {
            return ModbusBitConverter.ToInt32(value, startIndex, WordOrder.LowFirst);
        }
        //Converts
        public static Single ToSingle(Byte[] value, Int32 startIndex, WordOrder wordOrder)
        {
            // Same byte arrangement as ToUInt32, read as an IEEE single.
            if (wordOrder == WordOrder.LowFirst)
            {
                return BitConverter.ToSingle(new Byte[] { value[startIndex + 1], value[startIndex],
                    value[startIndex + 3], value[startIndex + 2] }, 0);
            }

            return BitConverter.ToSingle(new Byte[] { value[startIndex + 3], value[startIndex + 2],
                    value[startIndex + 1], value[startIndex] }, 0);
        }

        //Converts
        public static Single ToSingle(Byte[] value, Int32 startIndex)
        {
            return ModbusBitConverter.ToSingle(value, startIndex, WordOrder.LowFirst);
        }



        //Converts
        public static Byte[] GetBytes(Boolean value)
        {
            // The flag fills a whole register: the first byte stays 0 and the second is 1 or 0,
            // which is what ToBool reads.
            Byte[] bytes = new Byte[2];
            bytes[1] = (Byte)(value ? 1 : 0);

            return bytes;
        }
        //Converts
        public static Byte[] GetBytes(Byte value)
        {
            Byte[] bytes = new Byte[2];
            bytes[1] = value;
            return bytes;
        }
        //Converts
        public static Byte[] GetBytes(Int16 value)
        {
            // On a little-endian host BitConverter gives the low byte first, so the swap puts the
            // high byte first, as Modbus sends it.
            var bytes = BitConverter.GetBytes(value);
            return new Byte[] { bytes[1], bytes[0] };
        }
        //Converts
        public static Byte[] GetBytes(UInt16 value)
        {
            var bytes = BitConverter.GetBytes(value);
            return new Byte[] { bytes[1], bytes[0] };
        }
        //Converts
        public static Byte[] GetBytes(UInt32 value, WordOrder wordOrder)
        {
            Byte[] bytes = BitConverter.GetBytes(value);

            if (wordOrder == WordOrder.LowFirst)
            {
                // Inverse of the LowFirst read: 0x12345678 becomes {0x56, 0x78, 0x12, 0x34}.
                return new Byte[] { bytes[1], bytes[0], bytes[3], bytes[2] };
            }

            // Any other WordOrder sends the high register first, giving {0x12, 0x34, 0x56, 0x78}.
            return new Byte[] { bytes[3], bytes[2], bytes[1], bytes[0] };
        }
        //Converts
        public static Byte[] GetBytes(Int32 value, WordOrder wordOrder)
        {
            Byte[] bytes = BitConverter.GetBytes(value);

            if (wordOrder == WordOrder.LowFirst)
            {
                return new Byte[] { bytes[1], bytes[0], bytes[3], bytes[2] };
            }

            return new Byte[] { bytes[3], bytes[2], bytes[1], bytes[0] };
        }
        //Converts
        public static Byte[] GetBytes(Single value, WordOrder wordOrder)
        {
            Byte[] bytes = BitConverter.GetBytes(value);

            if (wordOrder == WordOrder.LowFirst)
            {
                return new Byte[] { bytes[1], bytes[0], bytes[3], bytes[2] };
            }

            return new Byte[] { bytes[3], bytes[2], bytes[1], bytes[0] };
        }

        #endregion Methods
    }
}
