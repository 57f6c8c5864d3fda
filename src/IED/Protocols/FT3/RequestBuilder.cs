/*
 * Builds a fixed 18-byte FT3 request frame from a device address, a command code and up to nine
 * parameter bytes, adding a checksum at the end.
 */
using System;

namespace IED.Protocols.FT3
{
    public class RequestBuilder : IRequestBuilder
    {
        private byte[] packet;

        public RequestBuilder(byte address, Command command)
            : this(address, command.Code, null)
        {

        }

        public RequestBuilder(byte address, byte command)
            : this(address, command, null)
        {

        }

        public RequestBuilder(byte address, Command command, byte[] parameters)
            : this(address, command.Code, parameters)
        {

        }

        public RequestBuilder(byte address, byte command, byte[] parameters)
        {
            packet = new byte[18];

            packet[0] = 5;
            packet[1] = 100;
            packet[4] = address;
            packet[6] = command;

            // Parameters fill bytes 7 to 15. Anything beyond nine bytes is dropped.
            if (parameters != null)
                Array.Copy(parameters, 0, packet, 7, Math.Min(9, parameters.Length));

            // The checksum covers bytes 2 to 15, so the first two fixed bytes are excluded. It is
            // written at offset 16 in BitConverter's platform byte order.
            BitConverter.GetBytes(FT3.Crc(packet, 2, 14)).CopyTo(packet, 16);
        }

        #region IRequestBuilder Members

        /// <summary>
        /// Returns the internal array itself, not a copy.
        /// </summary>
        public byte[] GetBytes()
        {
            return packet;
        }

        #endregion
    }
}
