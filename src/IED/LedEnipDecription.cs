namespace IED
{
    using System;

    /// <summary>
    /// Represents description for LED with ENIP properties.
    /// </summary>
    public class LedEnipDecription : IndicatorEnipDescription
    {
        /// <summary>
        /// Gets or sets bay number.
        /// </summary>
        public UInt16 BayNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets voltage coefficient.
        /// </summary>
        public override UInt16 VoltageCoefficient
        {
            get { return VoltageCoefficientProtected; }
            set
            {
                // Stricter than the base rule. Zero becomes 1 only when both BayNumber and
                // EnipAddress are non-zero, so set both before the coefficient.
                if (BayNumber != 0 && EnipAddress != 0 && value == 0)
                {
                    VoltageCoefficientProtected = 1;
                    return;
                }

                VoltageCoefficientProtected = value;
            }
        }

        /// <summary>
        /// Gets or sets current coefficient.
        /// </summary>
        public override UInt16 CurrentCoefficient
        {
            get { return CurrentCoefficientProtected; }
            set
            {
                if (BayNumber != 0 && EnipAddress != 0 && value == 0)
                {
                    CurrentCoefficientProtected = 1;
                    return;
                }

                CurrentCoefficientProtected = value;
            }
        }

        /// <summary>
        /// Initializes instance of <see cref="LedEnipDecription"/>.
        /// </summary>
        public LedEnipDecription()
        {
        }

        /// <summary>
        /// Initializes instance of <see cref="LedEnipDecription"/>.
        /// </summary>
        /// <param name="enipAddress">The ENIP address.</param>
        /// <param name="bayNumber">The bay number.</param>
        public LedEnipDecription(Byte enipAddress, UInt16 bayNumber)
        {
            // Only the properties are set here. The coefficients keep the value 1 from the base
            // constructor until assigned.
            BayNumber = bayNumber;
            EnipAddress = enipAddress;
        }
    }
}
