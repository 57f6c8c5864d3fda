using System.Collections.Generic;
using IED;

namespace ElleTra
{
	/// <summary>
	/// The settings file: the port, the chosen model, one entry per model slot and the mimic
	/// objects.
	/// </summary>
	public class Settings
	{
		public string PortName { get; set; }

		public int BaudRate { get; set; }

		public IndicatorModel Model { get; set; }

		public List<SerializedConfiguration> Configurations { get; private set; }

		public List<SerializedMimicObject> MimicObjects { get; private set; }

		public Settings()
		{
			Configurations = new List<SerializedConfiguration>();
			MimicObjects = new List<SerializedMimicObject>();
		}
	}
}
