/*
 * Holds the settings for reaching a device: protocol, baud rate and device address, plus an IP
 * address and port for a network link.
 */
using System.Net;

namespace IED
{
    public class Connection
    {
        public byte Address { get; set; }

        public int BaudRate { get; set; }

        public int Port { get; set; }        

        public IPAddress IPAddress { get; set; }

        public Protocol Protocol { get; private set; }

        public Connection(Protocol protocol, int baudRate, byte address, IPAddress ipAddress, int port)
        {
            this.Protocol = protocol;
            this.BaudRate = baudRate;
            this.Address = address;
            this.IPAddress = ipAddress;
            this.Port = port;
        }

        /// <summary>
        /// This constructor leaves IPAddress null and Port zero; callers can set them later through
        /// their setters.
        /// </summary>
        public Connection(Protocol protocol, int baudRate, byte address)
        {
            this.Protocol = protocol;
            this.BaudRate = baudRate;
            this.Address = address;
        }
    }
}
