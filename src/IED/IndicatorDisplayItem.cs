/*
 * Defines a fixed set of named indicator display items, each pairing a ushort code with a short
 * label and an IsGeneral flag. The static constructor builds 29 shared instances with codes 0
 * through 28, and the Items list holds them in code order. Empty sits outside that list with code
 * 0xffff and an empty label. The public constructors let other code make further instances.
 * Equality is by reference, so only the shared instances compare equal to themselves.
 */
using System.Collections.ObjectModel;

namespace IED
{
    public class IndicatorDisplayItem
    {
        /// <summary>
        /// A static field initializer runs before the static constructor body, so Empty already
        /// exists when the named items are built. Its code 0xffff (65535) matches none of the codes
        /// 0–28, and it is left out of Items. It uses the two-argument constructor, so IsGeneral is
        /// true.
        /// </summary>
        public static readonly IndicatorDisplayItem Empty = new IndicatorDisplayItem(0xffff, string.Empty);

        public static IndicatorDisplayItem PhaseAVoltage { get; private set; }
        public static IndicatorDisplayItem PhaseBVoltage { get; private set; }
        public static IndicatorDisplayItem PhaseCVoltage { get; private set; }
        public static IndicatorDisplayItem AverageVoltage { get; private set; }
        public static IndicatorDisplayItem LineVoltageAB { get; private set; }
        public static IndicatorDisplayItem LineVoltageBC { get; private set; }
        public static IndicatorDisplayItem LineVoltageAC { get; private set; }
        public static IndicatorDisplayItem AverageLineVoltage { get; private set; }

        public static IndicatorDisplayItem PhaseACurrent { get; private set; }
        public static IndicatorDisplayItem PhaseBCurrent { get; private set; }
        public static IndicatorDisplayItem PhaseCCurrent { get; private set; }
        public static IndicatorDisplayItem AverageCurrent { get; private set; }

        public static IndicatorDisplayItem PhaseAActivePower { get; private set; }
        public static IndicatorDisplayItem PhaseBActivePower { get; private set; }
        public static IndicatorDisplayItem PhaseCActivePower { get; private set; }
        public static IndicatorDisplayItem ActivePower { get; private set; }

        public static IndicatorDisplayItem PhaseAReactivePower { get; private set; }
        public static IndicatorDisplayItem PhaseBReactivePower { get; private set; }
        public static IndicatorDisplayItem PhaseCReactivePower { get; private set; }
        public static IndicatorDisplayItem ReactivePower { get; private set; }

        public static IndicatorDisplayItem PhaseATotalPower { get; private set; }
        public static IndicatorDisplayItem PhaseBTotalPower { get; private set; }
        public static IndicatorDisplayItem PhaseCTotalPower { get; private set; }
        public static IndicatorDisplayItem TotalPower { get; private set; }

        public static IndicatorDisplayItem PhaseAPowerFactor { get; private set; }
        public static IndicatorDisplayItem PhaseBPowerFactor { get; private set; }
        public static IndicatorDisplayItem PhaseCPowerFactor { get; private set; }
        public static IndicatorDisplayItem PowerFactor { get; private set; }

        public static IndicatorDisplayItem Frequency { get; private set; }

        public static ReadOnlyCollection<IndicatorDisplayItem> Items { get; private set; }

        /// <summary>
        /// Runs once, before the first access to any static member. Each code is set by hand, so a
        /// new item needs a new code and a matching place in the array below.
        /// </summary>
        static IndicatorDisplayItem()
        {
            PhaseAVoltage = new IndicatorDisplayItem(0, "Ua");
            PhaseBVoltage = new IndicatorDisplayItem(1, "Ub");
            PhaseCVoltage = new IndicatorDisplayItem(2, "Uc");
            AverageVoltage = new IndicatorDisplayItem(3, "U");
            LineVoltageAB = new IndicatorDisplayItem(4, "Uab");
            LineVoltageBC = new IndicatorDisplayItem(5, "Ubc");
            LineVoltageAC = new IndicatorDisplayItem(6, "Uca");
            AverageLineVoltage = new IndicatorDisplayItem(7, "Uл");

            PhaseACurrent = new IndicatorDisplayItem(8, "Ia");
            PhaseBCurrent = new IndicatorDisplayItem(9, "Ib");
            PhaseCCurrent = new IndicatorDisplayItem(10, "Ic");
            AverageCurrent = new IndicatorDisplayItem(11, "I");

            PhaseAActivePower = new IndicatorDisplayItem(12, "Pa");
            PhaseBActivePower = new IndicatorDisplayItem(13, "Pb");
            PhaseCActivePower = new IndicatorDisplayItem(14, "Pc");
            ActivePower = new IndicatorDisplayItem(15, "P");

            PhaseAReactivePower = new IndicatorDisplayItem(16, "Qa");
            PhaseBReactivePower = new IndicatorDisplayItem(17, "Qb");
            PhaseCReactivePower = new IndicatorDisplayItem(18, "Qc");
            ReactivePower = new IndicatorDisplayItem(19, "Q");

            PhaseATotalPower = new IndicatorDisplayItem(20, "Sa");
            PhaseBTotalPower = new IndicatorDisplayItem(21, "Sb");
            // Passing true here gives the same result as the two-argument constructor, which also
            // sets IsGeneral to true.
            PhaseCTotalPower = new IndicatorDisplayItem(22, "Sc", true);
            TotalPower = new IndicatorDisplayItem(23, "S");

            // Codes 24 through 28, the power-factor items and Frequency, are the only shared items
            // built with IsGeneral false.
            PhaseAPowerFactor = new IndicatorDisplayItem(24, "cosφa", false);
            PhaseBPowerFactor = new IndicatorDisplayItem(25, "cosφb", false);
            PhaseCPowerFactor = new IndicatorDisplayItem(26, "cosφc", false);
            PowerFactor = new IndicatorDisplayItem(27, "cosφ", false);

            Frequency = new IndicatorDisplayItem(28, "f", false);

            // The array order follows the codes, so item i has Value i. Items[7], for example, is
            // AverageLineVoltage with code 7. Code that indexes Items by Value depends on this
            // order matching the codes.
            IndicatorDisplayItem[] items = new[]
            {
                PhaseAVoltage, PhaseBVoltage, PhaseCVoltage, AverageVoltage,
                LineVoltageAB, LineVoltageBC, LineVoltageAC, AverageLineVoltage,
                PhaseACurrent, PhaseBCurrent, PhaseCCurrent, AverageCurrent,
                PhaseAActivePower, PhaseBActivePower, PhaseCActivePower, ActivePower,
                PhaseAReactivePower, PhaseBReactivePower, PhaseCReactivePower, ReactivePower,
                PhaseATotalPower, PhaseBTotalPower, PhaseCTotalPower, TotalPower,
                PhaseAPowerFactor, PhaseBPowerFactor, PhaseCPowerFactor, PowerFactor,
                Frequency
            };

            // The wrapper stops callers from adding or replacing entries, and the array is
            // referenced nowhere else.
            Items = new ReadOnlyCollection<IndicatorDisplayItem>(items);
        }

        /// <summary>
        /// The numeric code that identifies the item. The setter is private, so it is fixed at
        /// construction.
        /// </summary>
        public ushort Value { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// Set only by the constructors and never changed afterwards.
        /// </summary>
        public bool IsGeneral { get; private set; }

        /// <summary>
        /// Leaves IsGeneral true. The other constructor chains here first and then overwrites it.
        /// </summary>
        public IndicatorDisplayItem(ushort value, string name)
        {
            Value = value;
            Name = name;
            IsGeneral = true;
        }

        /// <summary>
        /// Because of the chained call, Value and Name are assigned before IsGeneral takes the
        /// given flag.
        /// </summary>
        public IndicatorDisplayItem(ushort value, string name, bool isGeneral):
            this(value, name)
        {
            IsGeneral = isGeneral;
        }

        /// <summary>
        /// Anything that formats the item as text shows its label. For Empty that is an empty
        /// string.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
