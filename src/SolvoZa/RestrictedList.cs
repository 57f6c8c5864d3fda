/*
 * A list capped at the capacity given to the constructor: Add and Insert refuse items once Count
 * reaches it, and every other member delegates to the inner List.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolvoZa
{
	public class RestrictedList<T> : IList<T>
	{
		private List<T> items;

		public int Capacity
		{
			get { return items.Capacity; }
		}

		public int Count
		{
			get { return items.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public T this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		public RestrictedList(int capacity)
		{
			items = new List<T>(capacity);
		}

		public int IndexOf(T item)
		{
			return items.IndexOf(item);
		}

		public void Insert(int index, T item)
		{
			// Insert drops the item silently when full, while Add reports false; capacity 0
			// refuses everything.
			if (items.Count == items.Capacity)
				return;

			items.Insert(index, item);
		}

		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		public bool Add(T item)
		{
			if (items.Count == items.Capacity)
				return false;

			items.Add(item);
			return true;
		}

		/// <summary>
		/// The interface version discards Add's result.
		/// </summary>
		void ICollection<T>.Add(T item)
		{
			Add(item);
		}

		/// <summary>
		/// Stops at the first refused item; e.g. capacity 3 holding 2, adding three items keeps
		/// only the first.
		/// </summary>
		public void AddRange(IEnumerable<T> items)
		{
			foreach (var item in items)
				if (!Add(item))
					return;
		}

		public void Clear()
		{
			items.Clear();
		}

		public bool Contains(T item)
		{
			return items.Contains(item);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			items.CopyTo(array, arrayIndex);
		}

		public bool Remove(T item)
		{
			return items.Remove(item);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}
}
