/*
 * Describes an ENIP for the Touch indicator, whose descriptions are up to 32 characters long.
 * Characters are swapped using a table that extends the inherited Replacements with '№' mapped to
 * 'N'. Both overrides hand these Touch values to the base class.
 */
using System.Collections.Generic;

namespace IED
{
    /// <summary>
    /// Енип.
    /// </summary>
    public class TouchEnipDecription : IndicatorEnipDescription
    {
        /// <summary>
        /// Максимальная длина описания сенсора.
        /// </summary>
        public const int MaximumTextLength = 32;

        public static Dictionary<char, char> TouchReplacements
        {
            get;
            private set;
        }

        public override Dictionary<char, char> ReplacedCharacters
        {
            get
            {
                return TouchReplacements;
            }
        }

        public override int TextLength
        {
            get
            {
                return MaximumTextLength;
            }
        }

        static TouchEnipDecription()
        {
            // The copy means adding '№' leaves the shared Replacements table unchanged; Add throws
            // if that table already maps '№'.
            TouchReplacements = new Dictionary<char, char>(Replacements);
            TouchReplacements.Add('№', 'N');
        }

        public TouchEnipDecription()
        { 
        }

        /// <summary>
        /// Создает объект TouchEnipDecription.
        /// </summary>
        public TouchEnipDecription(byte enipAddress, string text)
        {
            EnipAddress = enipAddress;
            Text = text;
        }
    }
}
