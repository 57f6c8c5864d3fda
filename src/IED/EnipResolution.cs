using System.Collections.ObjectModel;

namespace IED
{
    /// <summary>
    /// Resolution of an ENIP's current and voltage readings, which tells the ENIP types apart. The
    /// first entry of Resolutions is the default.
    /// </summary>
    public class EnipResolution
    {
        /// <summary>
        /// One resolution value, kept as the register word written to the device.
        /// </summary>
        public struct ResolutionValue
        {
            public ushort Value { get; private set; }

            public ResolutionValue(ushort value)
                : this()
            {
                Value = value;
            }
        }

        public static ReadOnlyCollection<EnipResolution> Resolutions { get; private set; }

        public ResolutionValue Current { get; private set; }

        public ResolutionValue Voltage { get; private set; }

        public string Name
        {
            get { return string.Format("Ток {0}, напряжение {1}", Current.Value, Voltage.Value); }
        }

        static EnipResolution()
        {
            Resolutions = new ReadOnlyCollection<EnipResolution>(new EnipResolution[]
            {
                new EnipResolution(200, 40),
                new EnipResolution(1000, 40),
                new EnipResolution(200, 200),
                new EnipResolution(1000, 200)
            });
        }

        public EnipResolution(ushort current, ushort voltage)
        {
            Current = new ResolutionValue(current);
            Voltage = new ResolutionValue(voltage);
        }
    }
}
