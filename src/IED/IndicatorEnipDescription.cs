namespace IED
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Represents abstract class of description for indicator with ENIP properties.
    /// </summary>
    public abstract class IndicatorEnipDescription
    {
        /// <summary>
        /// Gets standard characters replacements.
        /// </summary>
        public static Dictionary<Char, Char> Replacements
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets voltage coefficient binary value.
        /// </summary>
        protected UInt16 VoltageCoefficientProtected
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets current coefficient binary value.
        /// </summary>
        protected UInt16 CurrentCoefficientProtected
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets text binary value.
        /// </summary>
        protected String TextProtected
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets current coefficient.
        /// </summary>
        public virtual UInt16 CurrentCoefficient
        {
            get { return CurrentCoefficientProtected; }
            set
            {
                // Once an ENIP address is set, a zero coefficient is stored as 1. With address 0,
                // zero is kept. Set EnipAddress before the coefficient, or the rule is not
                // applied.
                if (EnipAddress != 0 && value == 0)
                {
                    CurrentCoefficientProtected = 1;
                    return;
                }

                CurrentCoefficientProtected = value;
            }
        }

        /// <summary>
        /// Gets or sets ENIP address.
        /// </summary>
        public Byte EnipAddress
        {
            get;
            set;
        }

        /// <summary>
        /// Gets text length.
        /// </summary>
        public virtual Int32 TextLength
        {
            // No limit in the base type. Derived types override this to make the Text setter
            // truncate.
            get { return Int32.MaxValue; }
        }

        /// <summary>
        /// Gets replaced characters.
        /// </summary>
        public virtual Dictionary<Char, Char> ReplacedCharacters
        {
            get { return Replacements; }
        }

        /// <summary>
        /// Gets or sets text.
        /// </summary>
        public virtual String Text
        {
            get { return TextProtected; }
            set
            {
                // Characters are replaced before the length check, so the limit counts replaced
                // characters.
                String newValue = ReplaceCharacters(value);
                // Null and empty values are stored as given. Values within the limit are stored
                // whole.
                if (String.IsNullOrEmpty(newValue) || newValue.Length <= TextLength)
                {
                    TextProtected = newValue;
                    return;
                }

                // Keeps only the first TextLength characters. For example, with a limit of 8,
                // "0123456789" becomes "01234567".
                TextProtected = newValue.Substring(0, TextLength);
            }
        }

        /// <summary>
        /// Gets or sets voltage coefficient.
        /// </summary>
        public virtual UInt16 VoltageCoefficient
        {
            get { return VoltageCoefficientProtected; }
            set
            {
                if (EnipAddress != 0 && value == 0)
                {
                    VoltageCoefficientProtected = 1;
                    return;
                }

                VoltageCoefficientProtected = value;
            }
        }

        /// <summary>
        /// Initializes static instance of <see cref="IndicatorEnipDescription"/>.
        /// </summary>
        static IndicatorEnipDescription()
        {
            // One static table is shared by every instance whose ReplacedCharacters is not
            // overridden, so entries added here affect all of them.
            Replacements = new Dictionary<char, char>();
            Replacements.Add('ё', 'е');
            Replacements.Add('Ё', 'Е');
        }

        /// <summary>
        /// Initializes instance of <see cref="IndicatorEnipDescription"/>.
        /// </summary>
        public IndicatorEnipDescription()
        {
            // Coefficients start at 1 rather than 0. This matches what the setters force for
            // addressed indicators.
            CurrentCoefficientProtected = 1;
            VoltageCoefficientProtected = 1;
        }

        /// <summary>
        /// Replace characters.
        /// </summary>
        /// <param name="value">The String to which characters should be replaced.</param>
        /// <returns>Returns replaced value.</returns>
        protected virtual String ReplaceCharacters(String value)
        {
            // Null and empty input is returned unchanged.
            if (!String.IsNullOrEmpty(value))
            {
                foreach (KeyValuePair<Char, Char> pair in ReplacedCharacters)
                {
                    // Pairs are applied one after another in dictionary enumeration order, each to
                    // the result of the previous one.
                    value = value.Replace(pair.Key, pair.Value);
                }
            }

            return value;
        }
    }
}
