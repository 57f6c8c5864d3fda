/*
 * Holds a minimum and maximum of any type, set once by the constructor.
 */
using System;

namespace SolvoZa
{
    public class Range<T>
    {
        private T _minimum;
        private T _maximum;

        public T Minimum
        {
            get { return this._minimum; }
        }

        public T Maximum
        {
            get { return this._maximum; }
        }

        /// <summary>
        /// Stores both bounds as given, without comparing them.
        /// </summary>
        public Range(T minimum, T maximum)
        {
            this._minimum = minimum;
            this._maximum = maximum;
        }
    }
}
