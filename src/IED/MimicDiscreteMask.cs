namespace IED
{
	/// <summary>
	/// Маска битов для дискретных входов.
	/// </summary>
	public class MimicDiscreteMask
	{
		/// <summary>
		/// Значения маски.
		/// </summary>
		private bool[,] map;

		/// <summary>
		/// Количество состояний в маске.
		/// </summary>
		public int StateCount { get; private set; }

		/// <summary>
		/// Количество входов в маске.
		/// </summary>
		public int DiscreteCount { get; private set; }

		/// <summary>
		/// Возвращает значение состояния дискретного входа.
		/// </summary>
		/// <param name="state">Состояние.</param>
		/// <param name="index">Индекс входа.</param>
		/// <returns></returns>
		public bool this[int state, int index]
		{
			get { return map[state, index]; }
		}

		/// <summary>
		/// Создает маску дискретных входов по битовому значению.
		/// </summary>
		/// <param name="value">Битовая маска, описывающая состояние дискретных входов (дискретный вход в активном состоянии устанавливает бит: 1 - активно, 0 - неактивно).</param>
		/// <param name="stateCount">Количество состояний.</param>
		/// <param name="discreteCount">Количество входов активных состояний.</param>
		public MimicDiscreteMask(int value, int stateCount, int discreteCount)
		{
			this.StateCount = stateCount;
			this.DiscreteCount = discreteCount;
			this.map = new bool[stateCount, discreteCount];
			// Starts at the top bit of stateCount*discreteCount bits: 2 states and 3 inputs give
			// 1<<5.
			int mask = 1 << (stateCount * discreteCount) - 1;

			// Bits are read from the highest down, states first; value 0b100001 with 2×3 sets
			// [0,0] and [1,2].
			for (int i = 0; i < stateCount; i++)
			{
				for (int j = 0; j < discreteCount; j++)
				{
					this.map[i, j] = (value & mask) == mask;
					mask >>= 1;
				}
			}
		}
	}
}
