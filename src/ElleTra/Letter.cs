/*
 * Maps glyph images to the characters they draw, kept in one static table of 89 entries built on
 * first use of the class. Each Letter holds one image and every character it stands for. Upper and
 * lower case share an entry, as do Latin and Cyrillic letters of the same shape and digits with
 * their look-alike letters, such as '0' with 'O' and '3' with 'З'. Cyrillic letters with no Latin
 * twin get images of their own.
 */
using System.Drawing;

namespace ElleTra
{
	public class Letter
	{
		/// <summary>
		/// Filled once by the static constructor. readonly stops only reassignment of the field, so
		/// elements of the array can still be replaced.
		/// </summary>
		public static readonly Letter[] Letters;

		private Image _image;
		private char[] _chars;

		public Image Image
		{
			get { return _image; }
		}

		/// <summary>
		/// Returns the stored array itself, so a change to its elements is seen by every later
		/// reader of this Letter.
		/// </summary>
		public char[] Chars
		{
			get { return _chars; }
		}

		/// <summary>
		/// Takes the characters as params, so a call may list them one by one as the table does,
		/// and the compiler builds a fresh array for each call. Passing an existing array stores
		/// that array itself, and passing no characters stores an empty array.
		/// </summary>
		public Letter(Image image, params char[] chars)
		{
			_image = image;
			_chars = chars;
		}

		/// <summary>
		/// Runs once, before Letters is first read or any Letter is created, and loads every image
		/// from the project resources at that moment. A failure there surfaces as a
		/// TypeInitializationException on that first access.
		/// </summary>
		static Letter()
		{
			// The stated length must match the number of entries or the code does not compile, so
			// adding or removing a Letter means changing 89 as well. Numeric casts such as
			// (char)32 give the character with that code, the same as writing it as a literal.
			// Entries are ordered by the code of their first character, and the Cyrillic-only
			// letters follow at the end.
			Letters = new Letter[89]
				{
					new Letter(Properties.Resources.Char_0, (char)32),
					new Letter(Properties.Resources.Char_1, (char)33),
					new Letter(Properties.Resources.Char_2, (char)34),
					new Letter(Properties.Resources.Char_3, (char)35),
					new Letter(Properties.Resources.Char_4, (char)36),
					new Letter(Properties.Resources.Char_5, (char)37),
					new Letter(Properties.Resources.Char_6, (char)38),
					new Letter(Properties.Resources.Char_7, '\''),
					new Letter(Properties.Resources.Char_8, (char)40),
					new Letter(Properties.Resources.Char_9, (char)41),
					new Letter(Properties.Resources.Char_10, (char)42),
					new Letter(Properties.Resources.Char_11, (char)43),
					new Letter(Properties.Resources.Char_12, (char)44),
					new Letter(Properties.Resources.Char_13, (char)45),
					new Letter(Properties.Resources.Char_14, (char)46),
					new Letter(Properties.Resources.Char_15, (char)47),
					new Letter(Properties.Resources.Char_16, '0', 'O', 'o', 'О', 'о'),
					new Letter(Properties.Resources.Char_17, '1'),
					new Letter(Properties.Resources.Char_18, '2'),
					new Letter(Properties.Resources.Char_19, '3', 'З', 'з'),
					new Letter(Properties.Resources.Char_20, '4'),
					new Letter(Properties.Resources.Char_21, '5'),
					new Letter(Properties.Resources.Char_22, '6'),
					new Letter(Properties.Resources.Char_23, '7'),
					new Letter(Properties.Resources.Char_24, '8'),
					new Letter(Properties.Resources.Char_25, '9'),
					new Letter(Properties.Resources.Char_26, (char)58),
					new Letter(Properties.Resources.Char_27, (char)59),
					new Letter(Properties.Resources.Char_28, (char)60),
					new Letter(Properties.Resources.Char_29, (char)61),
					new Letter(Properties.Resources.Char_30, (char)62),
					new Letter(Properties.Resources.Char_31, (char)63),
					new Letter(Properties.Resources.Char_32, (char)64),
					new Letter(Properties.Resources.Char_33, 'A', 'a', 'А', 'а'),
					new Letter(Properties.Resources.Char_34, 'B', 'b', 'В', 'в'),
					new Letter(Properties.Resources.Char_35, 'C', 'c', 'С', 'с'),
					new Letter(Properties.Resources.Char_36, 'D', 'd'),
					new Letter(Properties.Resources.Char_37, 'E', 'e', 'Е', 'е', 'Ё', 'ё'),
					new Letter(Properties.Resources.Char_38, 'F', 'f'),
					new Letter(Properties.Resources.Char_39, 'G', 'g'),
					new Letter(Properties.Resources.Char_40, 'H', 'h', 'Н', 'н'),
					new Letter(Properties.Resources.Char_41, 'I', 'i'),
					new Letter(Properties.Resources.Char_42, 'J', 'j'),
					new Letter(Properties.Resources.Char_43, 'K', 'k'),
					new Letter(Properties.Resources.Char_44, 'L', 'l'),
					new Letter(Properties.Resources.Char_45, 'M', 'm', 'М', 'м'),
					new Letter(Properties.Resources.Char_46, 'N', 'n', '№'),
					new Letter(Properties.Resources.Char_48, 'P', 'p', 'Р', 'р'),
					new Letter(Properties.Resources.Char_49, 'Q', 'q'),
					new Letter(Properties.Resources.Char_50, 'R', 'r'),
					new Letter(Properties.Resources.Char_51, 'S', 's'),
					new Letter(Properties.Resources.Char_52, 'T', 't', 'Т', 'т'),
					new Letter(Properties.Resources.Char_53, 'U', 'u'),
					new Letter(Properties.Resources.Char_54, 'V', 'v'),
					new Letter(Properties.Resources.Char_55, 'W', 'w'),
					new Letter(Properties.Resources.Char_56, 'X', 'x', 'Х', 'х'),
					new Letter(Properties.Resources.Char_57, 'Y', 'y'),
					new Letter(Properties.Resources.Char_58, 'Z', 'z'),
					new Letter(Properties.Resources.Char_59, (char)91),
					new Letter(Properties.Resources.Char_60, '\\'),
					new Letter(Properties.Resources.Char_61, (char)93),
					new Letter(Properties.Resources.Char_62, (char)94),
					new Letter(Properties.Resources.Char_63, (char)95),
					new Letter(Properties.Resources.Char_64, (char)96),
					new Letter(Properties.Resources.Char_65, (char)123),
					new Letter(Properties.Resources.Char_66, (char)124),
					new Letter(Properties.Resources.Char_67, (char)125),
					new Letter(Properties.Resources.Char_68, (char)126),
					new Letter(Properties.Resources.Char_70, 'Б', 'б'),
					new Letter(Properties.Resources.Char_71, 'Г', 'г'),
					new Letter(Properties.Resources.Char_72, 'Д', 'д'),
					new Letter(Properties.Resources.Char_73, 'Ж', 'ж'),
					new Letter(Properties.Resources.Char_74, 'И', 'и'),
					new Letter(Properties.Resources.Char_75, 'Й', 'й'),
					new Letter(Properties.Resources.Char_76, 'К', 'к'),
					new Letter(Properties.Resources.Char_77, 'Л', 'л'),
					new Letter(Properties.Resources.Char_78, 'П', 'п'),
					new Letter(Properties.Resources.Char_79, 'У', 'у'),
					new Letter(Properties.Resources.Char_80, 'Ф', 'ф'),
					new Letter(Properties.Resources.Char_81, 'Ц', 'ц'),
					new Letter(Properties.Resources.Char_82, 'Ч', 'ч'),
					new Letter(Properties.Resources.Char_83, 'Ш', 'ш'),
					new Letter(Properties.Resources.Char_84, 'Щ', 'щ'),
					new Letter(Properties.Resources.Char_85, 'Ъ', 'ъ'),
					new Letter(Properties.Resources.Char_86, 'Ы', 'ы'),
					new Letter(Properties.Resources.Char_87, 'Ь', 'ь'),
					new Letter(Properties.Resources.Char_88, 'Э', 'э'),
					new Letter(Properties.Resources.Char_89, 'Ю', 'ю'),
					new Letter(Properties.Resources.Char_90, 'Я', 'я'),
				};
		}
	}
}
