/*
 * Keeps a fixed catalogue of two serial protocols, FT3 and Modbus, each paired with the baud rates
 * it supports. Static field initializers build both instances and the read-only list holding them.
 * A ProtocolType converts implicitly to its catalogued instance by searching that list, and
 * GetBaudRates merges both rate lists into one sorted array.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SolvoZa;

namespace IED
{
    public class Protocol
    {
        public static Protocol FT3
        {
            get { return ft3; }
        }

        public static Protocol Modbus
        {
            get { return modbus; }
        }

        public static int[] GetBaudRates()
        {
            // Starts from FT3's rates and appends only Modbus rates not already present, so with
            // the current lists only 57600 is added, giving four distinct rates.
            List<int> rates = new List<int>(FT3.BaudRates);
            foreach (int baudRate in Protocol.Modbus.BaudRates)
            {
                if (!rates.Contains(baudRate)) rates.Add(baudRate);
            }
            // The comparer comes from SolvoZa and is passed false; the result order depends on
            // what that flag means there.
            rates.Sort(new Int32Comparer(false));
            return rates.ToArray();
        }

        public static ReadOnlyCollection<Protocol> Protocols
        {
            get { return protocols; }
        }
        /// <summary>
        /// Static initializers run in textual order, so the rate lists must stay above the
        /// instances that use them, and ft3 and modbus above protocols; otherwise null would be
        /// passed in.
        /// </summary>
        private static ReadOnlyCollection<int> FT3BaudRates = new ReadOnlyCollection<int>(new int[] { 38400, 19200, 9600 });
        private static ReadOnlyCollection<int> ModbusBaudRates = new ReadOnlyCollection<int>(new int[] { 57600, 38400, 19200, 9600 });
        private static Protocol ft3 = new Protocol(ProtocolType.FT3, FT3BaudRates);
        private static Protocol modbus = new Protocol(ProtocolType.Modbus, ModbusBaudRates);
        private static ReadOnlyCollection<Protocol> protocols = new ReadOnlyCollection<Protocol>(new Protocol[] { ft3, modbus });
        public string Name { get; private set; }
        public IList<int> BaudRates { get; private set; }
        public ProtocolType Type { get; private set; }
        public ConnectionType ConnectionType { get; private set; }

        public Protocol(ProtocolType type, IList<int> baudRates)
        {
            Name = type.ToString();
            Type = type;
            BaudRates = baudRates;
            ConnectionType = ConnectionType.Serial;
        }

        public Protocol(string name, ProtocolType type, IList<int> baudRates) : this(type, baudRates)
        {
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }

        public static implicit operator Protocol(ProtocolType type)
        {
            for (int i=0;i<Protocol.Protocols.Count;i++)
            {
                if (Protocol.Protocols[i].Type == type) return Protocol.Protocols[i];
            }

            // Reached when no catalogued protocol has the given type.
            return null;
        }
    }
}
