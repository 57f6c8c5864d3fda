/*
 * A Mimic variant of the ENIP description with a text limit of 19 characters and its own
 * replacement table. The table is copied once, at type initialisation, from the base Replacements,
 * so later edits to either dictionary do not reach the other, and every instance returns that same
 * copy.
 */
using System;
using System.Collections.Generic;

using SolvoZa;

namespace IED
{
    public class MimicEnipDecription : IndicatorEnipDescription
    {
        public const Int32 MaximumTextLength = 19;

        public static Dictionary<Char, Char> MimicReplacements { get; private set; }

        static MimicEnipDecription()
        {
            MimicReplacements = new Dictionary<Char, Char>(IndicatorEnipDescription.Replacements);
        }

        public override Dictionary<Char, Char> ReplacedCharacters
        {
            get { return MimicReplacements; }
        }

        public override Int32 TextLength
        {
            get { return MaximumTextLength; }
        }

        public MimicEnipDecription() : base() { }

        public MimicEnipDecription(Byte enipAddress, String text)
            : base()
        {
            this.EnipAddress = enipAddress;
            this.Text = text;
        }
    }
}
