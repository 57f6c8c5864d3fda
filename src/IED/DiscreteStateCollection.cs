using System.Collections.ObjectModel;

namespace IED
{
    /// <summary>
    /// The discretes of a mimic state, looked up by discrete number. Two collections are equal
    /// when they hold the same numbers with the same levels, in any order.
    /// </summary>
    public class DiscreteStateCollection : Collection<DiscreteState>
    {
        public bool Contains(int number)
        {
            return IndexOf(number) != -1;
        }

        public bool Remove(int number)
        {
            int index = IndexOf(number);
            if (index != -1)
                RemoveAt(index);
            return index != -1;
        }

        private int IndexOf(int number)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Number == number)
                    return i;
            }
            return -1;
        }

        public override bool Equals(object obj)
        {
            DiscreteStateCollection other = obj as DiscreteStateCollection;
            if (other == null || other.Count != Count)
                return false;
            foreach (DiscreteState discrete in this)
            {
                int index = other.IndexOf(discrete.Number);
                if (index == -1 || other[index].Enabled != discrete.Enabled)
                    return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 0;
            foreach (DiscreteState discrete in this)
                hash ^= discrete.Value;
            return hash;
        }
    }
}
