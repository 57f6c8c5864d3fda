namespace IED
{
    /// <summary>
    /// A discrete input (1 to 8) bound to a mimic state, with the level that selects the state.
    /// On the device it is one byte: the number in the low bits and 0x80 when enabled, so the byte
    /// is never 0.
    /// </summary>
    public class DiscreteState
    {
        private const byte EnabledFlag = 0x80;

        public int Number { get; private set; }

        public bool Enabled { get; set; }

        public byte Value
        {
            get { return (byte)(Number | (Enabled ? EnabledFlag : 0)); }
        }

        public DiscreteState(int number, bool enabled)
        {
            Number = number;
            Enabled = enabled;
        }

        public DiscreteState(byte value)
            : this(value & ~EnabledFlag, (value & EnabledFlag) != 0)
        { }
    }
}
