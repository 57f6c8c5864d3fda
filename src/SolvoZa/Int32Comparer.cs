/*
 * Integer comparer for sorting; passing reverse true multiplies every result by -1, flipping the
 * order to ascending.
 */
using System.Collections.Generic;

namespace SolvoZa
{
	public class Int32Comparer : IComparer<int>
	{
		int sign;
		
		public Int32Comparer(bool reverse)
		{
			this.sign = reverse ? -1 : 1;
		}

		public int Compare(int x, int y)
		{
			// Default order is descending, e.g. Compare(1, 5) = 1.
			return sign * y.CompareTo(x);
		}
	}
}
