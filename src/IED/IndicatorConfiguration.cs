/*
 * Describes an indicator's settings: its bus address and speed, request interval, brightness and
 * sleep mode, display modes, and the coefficients, decimals and scale for each measured quantity.
 * The abstract members leave four things to each subclass: the master and slave byte codes, the
 * binary length, conversion to and from bytes, and how a version is applied. GetConfiguration is
 * the entry point. It picks the subclass from the model and binds it to that model's latest
 * version before returning it.
 */
namespace IED
{
    #region IndicatorConfiguration

    public abstract class IndicatorConfiguration
    {
        public bool IsMaster { get; protected set; }

        /// <summary>
        /// Subclasses supply the byte codes for the master and slave roles; IsMaster can only be
        /// set by a subclass, and the base class never chooses between these values.
        /// </summary>
        public abstract byte MasterValue { get; }
        public abstract byte SlaveValue { get; }

        public IndicatorVersion Version { get; protected set; }

        public IndicatorEnipDescriptionCollection EnipDescriptions { get; protected set; }

        public bool UseSleepMode { get; set; }

        public byte Address { get; set; }
        public ushort BaudRate { get; set; }
        public ushort RequestInterval { get; set; }

        public ushort EnipTypeIndex { get; set; }
        public ushort DiscreteOutputsCount { get; set; }
        public ushort Brightness { get; set; }
        public ushort SleepModeBrightness { get; set; }
        public ushort SleepModeDelay { get; set; }

        public int DisplayModeIndex { get; set; }
        public int AdditionalDisplayModeIndex { get; set; }
        public ushort VoltageCoefficient { get; set; }
        public ushort CurrentCoefficient { get; set; }

        public IndicatorDecimals VoltageDecimals { get; set; }
        public IndicatorDecimals CurrentDecimals { get; set; }
        public IndicatorDecimals PowerDecimals { get; set; }
        public IndicatorDecimals ActivePowerDecimals { get; set; }
        public IndicatorDecimals ReactivePowerDecimals { get; set; }
        public IndicatorDecimals TotalPowerDecimals { get; set; }
        public IndicatorDecimals FrequencyDecimals { get; set; }
        public IndicatorDecimals PowerFactorDecimals { get; set; }

        public IndicatorScale VoltageScale { get; set; }
        public IndicatorScale CurrentScale { get; set; }
        public IndicatorScale PowerScale { get; set; }
        public IndicatorScale ActivePowerScale { get; set; }
        public IndicatorScale ReactivePowerScale { get; set; }
        public IndicatorScale TotalPowerScale { get; set; }

        public IndicatorProtocolType ProtocolType { get; set; }

        /// <summary>
        /// Mimic and Touch get their own subclasses, and every other model falls to
        /// LedConfiguration, including values that are not named enum members. SetVersion runs
        /// before the return, so the caller never gets an object without a version.
        /// </summary>
        public static IndicatorConfiguration GetConfiguration(IndicatorModel model)
        {
            IndicatorConfiguration result = null;
            switch (model)
            {
                case IndicatorModel.Mimic:
                    result = new MimicConfiguration();
                    break;
                case IndicatorModel.Touch:
                    result = new TouchConfiguration();
                    break;
                default:
                    result = new LedConfiguration();
                    break;
            }

            result.SetVersion(IndicatorVersion.GetLatestVersion(model));
            return result;
        }

        /// <summary>
        /// ByteLength, GetBytes and FromBinaryData define the binary layout per subclass; the base
        /// class fixes no byte order or size.
        /// </summary>
        public abstract int ByteLength { get; }

        public abstract byte[] GetBytes();

        public abstract void FromBinaryData(byte[] data);

        public abstract void SetVersion(IndicatorVersion version);
    }

    #endregion
}
