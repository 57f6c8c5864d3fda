/*
 * Selects the protocol family, FT3 or Modbus, with display names.
 */
using System.ComponentModel;

namespace IED
{
    public enum ProtocolType
    {
        [Description("FT3")]
        FT3,

        [Description("Modbus")]
        Modbus
    }
}
