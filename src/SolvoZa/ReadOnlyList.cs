/*
 * Wraps an existing List without copying it and offers read access, lookups and enumeration, but
 * no way to change the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace SolvoZa
{
    public class ReadOnlyList<T> : IEnumerable<T>
    {
        private List<T> items;

        public int Capacity
        {
            get
            {
                return items.Capacity;
            }
        }

        public int Count
        {
            get
            {
                return items.Count;
            }
        }

        /// <summary>
        /// Always true. The wrapper has no members that add, remove or set items.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        public T this[int index]
        {
            get
            {
                return items[index];
            }
        }

        public ReadOnlyList(List<T> list)
        {
            if (list == null)
                throw new ArgumentNullException("list");

            // The list is kept by reference, so any change the owner makes to it shows up through
            // this wrapper.
            items = list;
        }

        public int IndexOf(T item)
        {
            return items.IndexOf(item);
        }

        public bool Contains(T item)
        {
            return items.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            items.CopyTo(array, arrayIndex);
        }

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }

        #endregion
    }
}
