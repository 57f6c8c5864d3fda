using System;
using System.Collections.ObjectModel;
using SolvoZa;

namespace IED
{
    /// <summary>
    /// The thresholds of one measured quantity on the Touch indicator. Each is stored on the
    /// device as its value times Scale in 32 bits, signed where the quantity can be negative.
    /// </summary>
    public class TouchSettingCollection : ReadOnlyCollection<TouchSetting>
    {
        /// <summary>
        /// The number of thresholds per quantity that the device's register block holds.
        /// </summary>
        public const int SettingsCount = 5;

        public string Name { get; private set; }

        public string Symbol { get; private set; }

        public PhysicalMeaning PhysicalMeaning { get; private set; }

        /// <summary>
        /// The divider of the quantity's normalization, e.g. 100 for voltage.
        /// </summary>
        public ushort Scale { get; private set; }

        /// <summary>
        /// The decimal places that Scale keeps: 2 for a Scale of 100.
        /// </summary>
        public int Decimals { get; private set; }

        public Range<float> AcceptableValuesRange { get; private set; }

        public TouchSettingCollection(string name, string symbol, PhysicalMeaning physicalMeaning)
            : base(new TouchSetting[SettingsCount])
        {
            for (int i = 0; i < SettingsCount; i++)
                Items[i] = new TouchSetting();

            Name = name;
            Symbol = symbol;
            PhysicalMeaning = physicalMeaning;
            foreach (Normalization normalization in Normalization.Coefficients)
            {
                if (normalization.PhysicalMeaning == physicalMeaning)
                    Scale = normalization.Divider;
            }
            Decimals = (int)Math.Round(Math.Log10(Scale));

            // Active and reactive power and the power factor can be negative; the range is what
            // the 32-bit register holds at this scale.
            if (physicalMeaning == PhysicalMeaning.ActivePower || physicalMeaning == PhysicalMeaning.ReactivePower ||
                physicalMeaning == PhysicalMeaning.Cosine)
                AcceptableValuesRange = new Range<float>((float)Int32.MinValue / Scale, (float)Int32.MaxValue / Scale);
            else
                AcceptableValuesRange = new Range<float>(0, (float)UInt32.MaxValue / Scale);
        }
    }
}
