/*
 * Defines connection states and link types, plus the IDevice contract: a device holds serial
 * settings (port, baud rate, address) and an IP address, is opened by Connect and closed by
 * Disconnect, and raises events on connection or failure.
 */
using System;
using System.Net;
using IED.Protocols;

namespace IED
{
    public enum ConnectionState
    {
        NotAvailable,
        Connecting,
        Connected
    }

    public enum ConnectionType
    {
        /// <summary>
        /// COM, etc
        /// </summary>
        Serial,
        Lan
    }

    public interface IDevice
    {
        event EventHandler Connected;
        event EventHandler ConnectionFailed;

        bool IsConnected { get; }

        string ModelName { get; }
        string PortName { get; set; }
        int BaudRate { get; set; }

        byte Address { get; set; }

        IPAddress IPAddress { get; set; }

        void Connect();

        void Disconnect();
    }
}
