/*
 * Holds a named LED setting with a float range and a priority; ToString shows the name in lists.
 */
using System;


namespace IED
{
    public class LedSetting :  IComparable
    {
        public float MinValue { get; set; }
        public float MaxValue { get; set; }
        public ushort Priority { get; set; }
        public string Name { get; set; }
        
        public LedSetting()
        {
        }

        public LedSetting(string name, ushort priority)
        {
            this.Name = name;
            this.Priority = priority;
        }

        #region Члены IComparable

        public override string ToString()
        {
            return this.Name;
        }

        int IComparable.CompareTo(object obj)
        {
            // The subtraction is reversed: this 5 against 2 gives -3, so higher priorities sort
            // first; ushort values cannot overflow int.
            return ((LedSetting)obj).Priority - this.Priority;
        }

        #endregion
    }
}
