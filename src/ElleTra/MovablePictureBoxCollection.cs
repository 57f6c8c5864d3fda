/*
 * Read-only view of a list of MovablePictureBox objects. Outside code can index, count and
 * enumerate it, while adding, removing and clearing stay internal to the assembly.
 */
using System.Windows.Forms;
using System.Collections;
using SolvoZa;
using System.Collections.Generic;

namespace ElleTra
{
	public class MovablePictureBoxCollection : IEnumerable<MovablePictureBox>
	{
		public MovablePictureBox this[int index]
		{
			get { return items[index]; }
		}

		public int Count
		{
			get { return items.Count; }
		}

		public IEnumerator<MovablePictureBox> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return items.GetEnumerator();
		}

		internal void Add(MovablePictureBox item)
		{
			items.Add(item);
		}

		/// <summary>
		/// Removes the first matching item; an item not in the list is ignored.
		/// </summary>
		internal void Remove(MovablePictureBox item)
		{
			items.Remove(item);
		}

		internal void Clear()
		{
			items.Clear();
		}

		private List<MovablePictureBox> items = new List<MovablePictureBox>();
	}
}
