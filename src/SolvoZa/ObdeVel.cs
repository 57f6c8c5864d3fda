using System;

namespace SolvoZa
{
	/// <summary>
	/// Rounds integer values.
	/// </summary>
	public static class ObdeVel
	{
		/// <summary>
		/// Rounds value to the nearest multiple of interval; a value halfway between goes away from zero.
		/// </summary>
		public static int RoundOff(int value, int interval)
		{
			return (int)Math.Round((double)value / interval, MidpointRounding.AwayFromZero) * interval;
		}
	}
}
