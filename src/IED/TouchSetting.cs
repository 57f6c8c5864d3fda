using SolvoZa;

namespace IED
{
    /// <summary>
    /// One threshold of the Touch indicator: its value, hysteresis, trigger and the colour shown
    /// when it is passed. The bit settings word holds the trigger in bit 0 and the colour's
    /// flashing in bit 1; its other bits are kept as read.
    /// </summary>
    public class TouchSetting
    {
        private const ushort RaiseBit = 0x01;
        private const ushort FlashingBit = 0x02;

        private ushort otherBits;

        public float Value { get; set; }

        public float Hysteresis { get; set; }

        public TouchSettingTrigger Trigger { get; set; }

        public ColorRgb565f Color { get; private set; }

        public TouchSetting()
        {
            Color = new ColorRgb565f();
        }

        public ushort GetBitSettings()
        {
            return (ushort)(otherBits | (Trigger == TouchSettingTrigger.Raise ? RaiseBit : 0) | (Color.Flashing ? FlashingBit : 0));
        }

        public void SetBitSettings(ushort bits)
        {
            otherBits = (ushort)(bits & ~(RaiseBit | FlashingBit));
            Trigger = (bits & RaiseBit) != 0 ? TouchSettingTrigger.Raise : TouchSettingTrigger.Lower;
            Color.Flashing = (bits & FlashingBit) != 0;
        }
    }
}
