using System.Drawing;

namespace SolvoZa
{
	/// <summary>
	/// Цвет, совместимый с форматом 565
	/// </summary>
	public class ColorRgb565f : ColorRgb565
	{
		/// <summary>
		/// Возвращает или задает значение, указывающее, является ли цвет мерцающим
		/// </summary>
		public bool Flashing { get; set; }

		/// <summary>
		/// Flashing is a flag on this object alone; the 565 value does not carry it.
		/// </summary>
		public ColorRgb565f()
		{ }

		public ColorRgb565f(ushort value)
			: base(value)
		{ }

		public ColorRgb565f(Color color)
			: base(color)
		{ }

		/// <summary>
		/// Copies only the 16-bit value; a Flashing flag on the source is not carried over.
		/// </summary>
		public ColorRgb565f(ColorRgb565 color565)
			: base(color565.Value)
		{ }

		public override string ToString()
		{
			return base.ToString() + (Flashing ? ", мерцающий" : string.Empty);
		}

		public static explicit operator Color(ColorRgb565f color)
		{
			return color.Color;
		}
	}
}
