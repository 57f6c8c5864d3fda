using System.Xml.Serialization;
using IED;

namespace ElleTra
{
	/// <summary>
	/// A configuration in the settings file: its model, version number and register bytes. The
	/// configuration is rebuilt from them; one that can't be rebuilt is null.
	/// </summary>
	public class SerializedConfiguration
	{
		private IndicatorConfiguration configuration;

		public IndicatorModel Model { get; set; }

		public int Version { get; set; }

		public byte[] Data { get; set; }

		[XmlIgnore]
		public IndicatorConfiguration Configuration
		{
			get
			{
				if (configuration == null)
				{
					try
					{
						IndicatorConfiguration result = IndicatorConfiguration.GetConfiguration(Model);
						result.SetVersion(IndicatorVersion.GetVersion(Model, Version));
						if (Data.Length != result.ByteLength)
							return null;
						result.FromBinaryData(Data);
						configuration = result;
					}
					catch
					{
						return null;
					}
				}
				return configuration;
			}
		}

		public SerializedConfiguration()
		{ }

		public SerializedConfiguration(IndicatorConfiguration configuration, IndicatorModel model)
		{
			this.configuration = configuration;
			Model = model;
			Version = configuration.Version.Number;
			Data = configuration.GetBytes();
		}
	}
}
