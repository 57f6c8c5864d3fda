/*
 * Options for touch indicators: phase or line voltage, lower or raise trigger.
 */
using IED.Protocols.Modbus;

namespace IED
{
    public enum TouchIndicatorVoltage
    {
        Phase,
        Line
    }

    public enum TouchSettingTrigger
    {
        Lower,
        Raise
    }
}
