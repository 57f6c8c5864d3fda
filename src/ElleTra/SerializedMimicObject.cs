using System.Collections.Generic;
using System.Xml.Serialization;
using IED;

namespace ElleTra
{
	/// <summary>
	/// A mimic object in the settings file, kept as its record bytes and rebuilt through
	/// MimicObject.FromBinary; an unknown or broken record gives null.
	/// </summary>
	public class SerializedMimicObject
	{
		private MimicObject mimicObject;

		public byte[] Data { get; set; }

		[XmlIgnore]
		public MimicObject MimicObject
		{
			get
			{
				if (mimicObject == null)
				{
					try
					{
						IList<MimicObject> objects = MimicObject.FromBinary(Data, 0, Data.Length);
						if (objects.Count == 1)
							mimicObject = objects[0];
					}
					catch
					{
						return null;
					}
				}
				return mimicObject;
			}
		}

		public SerializedMimicObject()
		{ }

		public SerializedMimicObject(MimicObject mimicObject)
		{
			this.mimicObject = mimicObject;
			Data = mimicObject.GetBytes();
		}
	}
}
