using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ElleTra
{
	public class Serializer
	{
		#region Сериализация

		/// <summary>
		/// Сериализует объект в файл.
		/// </summary>
		/// <typeparam name="T">Сериализуемый тип</typeparam>
		/// <param name="path">Файл для сериализации</param>
		/// <param name="instance">Сериализуемый объект</param>
		/// <returns>Возвращает True, в случае сериализации объекта; False в противном случае</returns>
		public static bool Serialize<T>(string path, T instance)
			where T : class
		{
			// Empty path or a missing directory returns false without throwing.
			if (string.IsNullOrEmpty(path))
				return false;

			string directoryName = Path.GetDirectoryName(Path.GetFullPath(path));

			if (!Directory.Exists(directoryName))
				return false;

			try
			{
				// StreamWriter overwrites an existing file.
				using (TextWriter writer = new StreamWriter(path))
				{
					var serializer = new XmlSerializer(typeof(T));
					serializer.Serialize(writer, instance);
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Десериализует фооайл в объект указанного типа.
		/// </summary>
		/// <typeparam name="T">Тип объекта</typeparam>
		/// <param name="path">Файл для десериализации</param>
		/// <returns>Возвращает просериализованный объект</returns>
		public static T Deserialize<T>(string path)
			where T : class
		{
			// Missing file, a root element that does not match T, or a parse error all give null.
			if (string.IsNullOrEmpty(path))
				return null;

			if (!File.Exists(path))
				return null;

			try
			{
				using (TextReader reader = new StreamReader(path))
				using (XmlReader xreader = XmlReader.Create(reader, new XmlReaderSettings() { IgnoreWhitespace = true }))
				{
					var serializer = new XmlSerializer(typeof(T));

					if (serializer.CanDeserialize(xreader))
						return serializer.Deserialize(xreader) as T;
				}
			}
			catch { return null; }

			return null;
		}

		#endregion
	}
}
