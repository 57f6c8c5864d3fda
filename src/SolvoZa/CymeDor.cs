/*
 * Holds an integer and, when given a radix pattern or a fixed base, its digits split off from the
 * right, which ToString joins with a delimiter.
 */
namespace SolvoZa
{
	public class CymeDor
	{
		public int Value { get; private set; }
		public int[] Parts { get; private set; }

		public CymeDor(int value)
		{
			Value = value;
		}

		/// <summary>
		/// For value 3725 with pattern 24, 60, 60, Parts becomes {1, 2, 5}: 3725 % 60 = 5, then 62
		/// % 60 = 2, then 1 % 24 = 1. Anything beyond the first radix is dropped.
		/// </summary>
		public CymeDor(int value, params int[] pattern)
		{
			Value = value;
			Parts = new int[pattern.Length];
			for (int i = pattern.Length - 1; i >= 0; i--)
			{
				Parts[i] = value % pattern[i];
				value /= pattern[i];
			}
		}

		public CymeDor(int value, int length, int baseValue)
		{
			Value = value;
			Parts = new int[length];
			for (int i = length - 1; i >= 0; i--)
			{
				Parts[i] = value % baseValue;
				value /= baseValue;
			}
		}

		public string ToString(char delimeter)
		{
			if (Parts == null)
			{
				return Value.ToString();
			}
			else
			{
				string str = string.Empty;
				for (int i = 0; i < Parts.Length; i++)
				{
					str += Parts[i].ToString();
					if (i < Parts.Length - 1)
						str += delimeter;
				}
				return str;
			}
		}

		public override string ToString()
		{
			return ToString('.');
		}
	}
}
