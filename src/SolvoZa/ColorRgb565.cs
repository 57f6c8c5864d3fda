/*
 * Keeps a 16-bit RGB565 value in step with a Color and a contrasting foreground Color: setting
 * either Value or Color rewrites all three fields together, so readers never see them disagree.
 * The IConvertible members let Convert and similar callers turn the value into numbers, strings or
 * the two color classes.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace SolvoZa
{
	/// <summary>
	/// Represents a color in the RGB color space. Colors are represented using 5, 6 and 5 bits in red, green and blue.
	/// </summary>
	public class ColorRgb565 : IConvertible
	{
		/// <summary>
		/// Raw RGB565 bits; both setters recompute _color and _foreColor from it.
		/// </summary>
		private ushort _value;
		private Color _color;
		private Color _foreColor;

        public ushort Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
                this._color = RaldaVik.ToColor(value);
                this._foreColor = NorreDex.GetForeColor(this._color);
            }
        }

		[XmlIgnore]
		public Color Color
		{
			get
			{
				return this._color;
			}
			set
			{
				this._value = RaldaVik.ToRgb565(value);
				// Rebuilt from _value rather than copied from the argument, so Color reads back
				// exactly what Value encodes.
				this._color = RaldaVik.ToColor(this._value);
				this._foreColor = NorreDex.GetForeColor(this._color);
			}
		}

		public Color ForeColor
		{
			get
			{
				return _foreColor;
			}
		}

		/// <summary>
		/// Initializes a new instance of ColorRgb565.
		/// </summary>
		public ColorRgb565()
		{
			// All sixteen bits are set; the fields are assigned directly here instead of through
			// the Value setter.
			this._value = 0xFFFF;
			this._color = Color.White;
			this._foreColor = Color.Black;
		}

		/// <summary>
		/// Initializes a new instance of ColorRgb565.
		/// </summary>
		/// <param name="value">The value assigned to ColorRgb565.Value.</param>
		public ColorRgb565(ushort value)
		{
			// Goes through the Value setter so the color fields are filled as well.
			this.Value = value;
		}

		/// <summary>
		/// Initializes a new instance of ColorRgb565.
		/// </summary>
		/// <param name="color">The value assigned to ColorRgb565.Color.</param>
		public ColorRgb565(Color color)
		{
			this.Color = color;
		}

		public override string ToString()
		{
			// Four upper-case hex digits, e.g. 0x1F gives "001F" and 0xFFFF gives "FFFF".
			return Convert.ToString(this._value, 16).ToUpper().PadLeft(4, '0');
		}

		/// <summary>
		/// Needs a non-null argument and returns the derived Color, not a new conversion.
		/// </summary>
		public static explicit operator Color(ColorRgb565 color)
		{
			return color.Color;
		}

		#region IConvertible
		
		TypeCode IConvertible.GetTypeCode()
		{
			return TypeCode.Object;
		}

		/// <summary>
		/// Boolean, Byte, Char, DateTime and SByte conversions throw InvalidCastException; the
		/// numeric ones hand back the raw value.
		/// </summary>
		bool IConvertible.ToBoolean(IFormatProvider provider)
		{
			throw new InvalidCastException("Недопустимое преобразование");
		}

		byte IConvertible.ToByte(IFormatProvider provider)
		{
			throw new InvalidCastException("Недопустимое преобразование");
		}

		char IConvertible.ToChar(IFormatProvider provider)
		{
			throw new InvalidCastException("Недопустимое преобразование");
		}

		DateTime IConvertible.ToDateTime(IFormatProvider provider)
		{
			throw new InvalidCastException("Недопустимое преобразование");
		}

		decimal IConvertible.ToDecimal(IFormatProvider provider)
		{
			return new decimal(this.Value);
		}

		double IConvertible.ToDouble(IFormatProvider provider)
		{
			return this.Value;
		}

		short IConvertible.ToInt16(IFormatProvider provider)
		{
			// Values above 0x7FFF wrap negative: 0xFFFF becomes -1.
			return (short)this.Value;
		}

		int IConvertible.ToInt32(IFormatProvider provider)
		{
			return this.Value;
		}

		long IConvertible.ToInt64(IFormatProvider provider)
		{
			return this.Value;
		}

		sbyte IConvertible.ToSByte(IFormatProvider provider)
		{
			throw new InvalidCastException("Недопустимое преобразование");
		}

		float IConvertible.ToSingle(IFormatProvider provider)
		{
			return this.Value;
		}

		string IConvertible.ToString(IFormatProvider provider)
		{
			return this.ToString();
		}

		object IConvertible.ToType(Type conversionType, IFormatProvider provider)
		{
			// A Color target returns the derived color; both color-class targets get a new
			// instance built from Value; any other type throws.
			if (conversionType == typeof(Color))
			{
				return Color;
			}
			if (conversionType == typeof(ColorRgb565))
			{
				return new ColorRgb565(Value);
			}
			if (conversionType == typeof(ColorRgb565f))
			{
				return new ColorRgb565f(Value);
			}
			throw new InvalidCastException("Недопустимое преобразование");
		}

		ushort IConvertible.ToUInt16(IFormatProvider provider)
		{
			return this.Value;
		}

		uint IConvertible.ToUInt32(IFormatProvider provider)
		{
			return this.Value;
		}

		ulong IConvertible.ToUInt64(IFormatProvider provider)
		{
			return this.Value;
		}

		#endregion
	}
}
