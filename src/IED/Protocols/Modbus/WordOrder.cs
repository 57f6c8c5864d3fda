/*
 * Modbus word order for a value: low word first or high word first.
 */
using System.ComponentModel;

namespace IED.Protocols.Modbus
{
    public enum WordOrder
    {
        [Description("От младшего к старшему")]
        LowFirst,

        [Description("От старшего к младшему")]
        HighFirst
    }
}
