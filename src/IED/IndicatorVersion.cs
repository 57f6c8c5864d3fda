/*
 * Holds a fixed table of device versions. Each entry ties a model and a version number to an id,
 * an optional firmware version, a register count and an optional set of display modes. A list of
 * all model values is kept alongside. Lookups scan the table in order: the ones by model return
 * the shared entry, while the ones by id return a new copy made by Clone. Static Supports methods
 * decide, per model and version number, which features a device has, and the Includes properties
 * forward to them for one instance.
 */
using SolvoZa;
using System;
using System.Collections.ObjectModel;

namespace IED
{
    public class IndicatorVersion
    {
        #region Properties

        /// <summary>
        /// Filled in the static constructor with every IndicatorModel value, in the order
        /// GetEnumValues returns them.
        /// </summary>
        public static ReadOnlyCollection<IndicatorModel> Models { get; private set; }

        /// <summary>
        /// The entries in table order; any lookup that could match more than one entry returns the
        /// first.
        /// </summary>
        public static ReadOnlyCollection<IndicatorVersion> Versions { get; private set; }

        /// <summary>
        /// Several entries share an Id, such as Full versions 3 to 6 and Full3 version 1, so an Id
        /// alone resolves to the earliest of them.
        /// </summary>
        internal UInt32 Id { get; private set; }

        internal CymeDor HardwareVersion { get; private set; }

        /// <summary>
        /// Null for entries built without a firmware argument (Full versions 1 to 3 and Touch
        /// versions 1 and 2), which GetVersion(id, version) therefore never matches.
        /// </summary>
        internal CymeDor FirmwareVersion { get; private set; }

        public IndicatorModel Model { get; private set; }

        public Int32 Number { get; private set; }

        public String Name { get; private set; }

        public Int32 RegisterCount { get; private set; }

        /// <summary>
        /// Twice RegisterCount, since each register holds two bytes; 188 registers give 376 bytes.
        /// </summary>
        public Int32 ByteLength { get; private set; }

        /// <summary>
        /// Null for the Touch entries, whose constructor calls pass no display modes.
        /// </summary>
        public ReadOnlyCollection<IndicatorDisplayMode> DisplayModes { get; private set; }

        #region Support properties
	
        /// <summary>
        /// Each Includes property answers for this entry's model and number by calling the matching
        /// static Supports method.
        /// </summary>
        public Boolean IncludesSubModes
        {
            get { return IndicatorVersion.SupportsSubModes(Model); }
        }
        public Boolean IncludesSettings
        {
            get { return IndicatorVersion.SupportsSettings(this.Model, this.Number); }
        }

        public Boolean IncludesScales
        {
            get { return IndicatorVersion.SupportsScales(this.Model, this.Number); }
        }

        public Boolean IncludesEnipDescriptions
        {
            get { return IndicatorVersion.SupportsEnipDescriptions(Model); }
        }

        public Boolean IncludesEnipCoefficients
        {
            get { return IndicatorVersion.SupportsEnipCoefficients(Model, Number); }
        }

        public Boolean ModbusSlaveSupport
        {
            get { return IndicatorVersion.SupportsPeriodicalModbus(Model); }
        }

        public Int32 MaximumBrightness
        {
            get { return IndicatorVersion.GetMaximumBrightness(Model); }
        }
        
        #endregion Support properties

        #endregion Properties

        #region Constructors

        static IndicatorVersion()
        {
            // The order of the table matters for the lookups below. The arguments are the model,
            // the version number and the id, then either a register count alone or a firmware
            // version and a register count, with display modes last when present. The Touch rows
            // therefore give register counts 0x333, 0x333 and 0x378, and only the third has a
            // firmware version.
            Versions = new ReadOnlyCollection<IndicatorVersion>(new IndicatorVersion[] {
            // Версии устройств исполнения 1
                new IndicatorVersion(IndicatorModel.BasePQI, 1, 0x36172223, 23, IndicatorDisplayMode.BasePQIModes),
                new IndicatorVersion(IndicatorModel.BaseU, 1, 0x36172222, 17, IndicatorDisplayMode.BaseUModes),

            // Версии устройств исполнения 2
                new IndicatorVersion(IndicatorModel.Full, 1, 0x00000000, 103, IndicatorDisplayMode.OldModes),
                new IndicatorVersion(IndicatorModel.Full, 2, 0x36171111, 116, IndicatorDisplayMode.OldModes),
                
            // Версии устройств исполнения 3
                new IndicatorVersion(IndicatorModel.Full, 3, 0x36171112, 124, IndicatorDisplayMode.OldModes),
                new IndicatorVersion(IndicatorModel.Full, 4, 0x36171112, 0x502, 124, IndicatorDisplayMode.FullModes),
                new IndicatorVersion(IndicatorModel.Full, 5, 0x36171112, 0x602, 124, IndicatorDisplayMode.FullModes),
                new IndicatorVersion(IndicatorModel.Full, 6, 0x36171112, 0x003, 188, IndicatorDisplayMode.FullModes),

            // Версии устройств исполнения 4
                new IndicatorVersion(IndicatorModel.BasePQI2, 1, 0xE2431111, 0x100, 188, IndicatorDisplayMode.BasePQI2Modes),
                new IndicatorVersion(IndicatorModel.BasePQI2, 2, 0xE2431111, 0x300, 188, IndicatorDisplayMode.Base2NewModes),
                new IndicatorVersion(IndicatorModel.BaseU2, 1, 0xE2431112, 0x100, 188, IndicatorDisplayMode.BaseUModes),
                new IndicatorVersion(IndicatorModel.BaseU2, 2, 0xE2431112, 0x300, 188, IndicatorDisplayMode.Base2NewModes),
                new IndicatorVersion(IndicatorModel.Full2, 1, 0xE2431113, 0x100, 188, IndicatorDisplayMode.Full2Modes),
                
            // Версии устройств исполнения 5
                new IndicatorVersion(IndicatorModel.BasePQI3, 1, 0x36171114, 0x400, 188, IndicatorDisplayMode.Base3Modes),
                new IndicatorVersion(IndicatorModel.BaseU3, 1, 0x36171113, 0x400, 188, IndicatorDisplayMode.Base3Modes),
                new IndicatorVersion(IndicatorModel.Full3, 1, 0x36171112, 0x400, 188, IndicatorDisplayMode.Full3Modes),

            // Версии устройств исполнения 6
                new IndicatorVersion(IndicatorModel.Mimic, 1, 0xE2431114, 0x100, 456, IndicatorDisplayMode.MimicModes),
                new IndicatorVersion(IndicatorModel.Mimic, 2, 0xE2431114, 0x400, 456, IndicatorDisplayMode.MimicModes),
                
            // Версии устройств сенсорных
                new IndicatorVersion(IndicatorModel.Touch, 1, 0x050005, 0x333),
                new IndicatorVersion(IndicatorModel.Touch, 2, 0x050051, 0x333),
                new IndicatorVersion(IndicatorModel.Touch, 3, 0x050052, 0x186A8, 0x378),
            });

            // Models does not depend on the table and lists every enum value, whether or not an
            // entry exists for it.
            Array allValues = typeof(IndicatorModel).GetEnumValues();
            IndicatorModel[] models =  new IndicatorModel[allValues.Length];

            for (Int32 i = 0; i < models.Length; i++)
            {
                models[i] = (IndicatorModel)allValues.GetValue(i);
            }

            Models = new ReadOnlyCollection<IndicatorModel>(models);
        }

        private IndicatorVersion(IndicatorModel model, Int32 number, UInt32 internalNumber, Int32 registerCount)
        {
            // This constructor sets what every entry has. FirmwareVersion and DisplayModes stay
            // null unless an overload below sets them, and Name comes from the model alone, so all
            // versions of a model share one name.
            this.Number = number;
            this.Id = internalNumber;
            this.Model = model;
            this.RegisterCount = registerCount;
            this.ByteLength = registerCount * 2;
            this.Name = IndicatorVersion.GetModelName(model);
        }

        private IndicatorVersion(IndicatorModel model, Int32 number, UInt32 internalNumber, Int32 firmwareVersion, Int32 registerCount)
            : this(model, number, internalNumber, registerCount)
        {
            // Touch firmware is split by a different CymeDor layout from other models.
            if (model == IndicatorModel.Touch)
            {
                this.FirmwareVersion = new CymeDor(firmwareVersion, 100, 100, 1000);
            }
            else
            {
                this.FirmwareVersion = new CymeDor(firmwareVersion, 4, 16);
            }
        }

        private IndicatorVersion(IndicatorModel model, Int32 number, UInt32 internalNumber, Int32 registerCount, ReadOnlyCollection<IndicatorDisplayMode> modes)
            : this(model, number, internalNumber, registerCount)
        {
            this.DisplayModes = modes;
        }

        private IndicatorVersion(IndicatorModel model, Int32 number, UInt32 internalNumber, Int32 firmwareVersion, Int32 registerCount, ReadOnlyCollection<IndicatorDisplayMode> modes)
            : this(model, number, internalNumber, firmwareVersion, registerCount)
        {
            this.DisplayModes = modes;
        }

        #endregion Constructors
      
        #region Methods

        public static IndicatorVersion GetLatestVersion(IndicatorModel model)
        {
            // An index of -1 marks no match. Number starts at 0, so only entries with a Number
            // above 0 can be picked, and a later entry with an equal Number does not replace an
            // earlier one.
            Int32 index = -1;
            Int32 number = 0;

            for (Int32 i = 0; i < IndicatorVersion.Versions.Count; i++)
            {
                IndicatorVersion version = IndicatorVersion.Versions[i];

                if (version.Model == model && version.Number > number)
                {
                    index = i;
                    number = version.Number;
                }
            }

            if (index == -1)
            {
                return null;
            }

            // Returns the shared table entry, not a copy, unlike the lookups by id.
            return IndicatorVersion.Versions[index];
        }

        public static IndicatorVersion GetVersion(IndicatorModel model, Int32 number)
        {
            foreach (IndicatorVersion version in IndicatorVersion.Versions)
            {
                // The first entry with this model and number, returned uncopied; the method
                // returns null when there is none.
                if (version.Model == model && version.Number == number)
                {
                    return version;
                }
            }

            return null;
        }

        public static IndicatorVersion GetVersion(UInt32 id)
        {
            foreach (IndicatorVersion version in Versions)
            {
                if (version.Id == id)
                {
                    // Each call returns a new instance built from the first entry with this id.
                    return version.Clone();
                }
            }

            return null;
        }

        /// <summary>
        /// Looks a device up by its id and the second number read from register 0x1404; returns a
        /// copy, or null when no entry fits both.
        /// </summary>
        public static IndicatorVersion GetVersion(UInt32 id, Int32 version)
        {
            foreach (IndicatorVersion entry in Versions)
            {
                // Entries without a firmware version are skipped before Value is read. A match
                // needs both the id and the firmware's Value to equal the given numbers.
                if (entry.Id == id && entry.FirmwareVersion != null && entry.FirmwareVersion.Value == version)
                {
                    return entry.Clone();
                }
            }

            return null;
        }

        public IndicatorVersion Clone()
        {
            // Clone picks the constructor by whether a firmware version is present. It passes
            // FirmwareVersion.Value back as the firmware argument, so CymeDor is rebuilt from that
            // value.
            if (this.FirmwareVersion != null)
            {
                return new IndicatorVersion(this.Model, Number, this.Id, this.FirmwareVersion.Value, this.RegisterCount, this.DisplayModes);
            }
            else
            {
                return new IndicatorVersion(this.Model, Number, this.Id, this.RegisterCount, this.DisplayModes);
            }
        }

        public static String GetModelName(IndicatorModel model)
        {
            // The name is a fixed prefix followed by digits of the model's enum value.
            String name = "ЭНМИ";

            Int32 index = 0;
            Int32 currentModelIndex = (Int32)model;
            // The array has one slot per decimal digit, and the loop fills it lowest digit first.
            // A value of 23 gives {3, 2} and the suffix -2-X-3. A single-digit value such as 5 is
            // appended as 5. Digits above the tens are left out.
            Int32[] modelNumbers = new Int32[(Int32)Math.Log(currentModelIndex, 10) + 1];

            while (currentModelIndex > 0)
            {
                modelNumbers[index++] = currentModelIndex % 10;
                currentModelIndex /= 10;
            }

            if (modelNumbers.Length > 1)
            {
                name += String.Format("-{0}-X-{1}", modelNumbers[1], modelNumbers[0]);
            }
            else
            {
                name += ((Int32)model).ToString();
            }

            return name;
        }

        #region Support Methods

        public static Boolean SupportsSubModes(IndicatorModel model)
        {
            switch (model)
            {
                case IndicatorModel.Full:
                case IndicatorModel.Full3:
                    return true;

                default:
                    return false;
            }
        }

        public static Boolean SupportsSettings(IndicatorModel model, Int32 number)
        {
            // Full has settings from version 2 on; BasePQI, BaseU and Mimic never have them; every
            // other model does.
            switch (model)
            {
                case IndicatorModel.Full:
                    return number > 1;

                case IndicatorModel.BasePQI:
                case IndicatorModel.BaseU:
                case IndicatorModel.Mimic:
                    return false;

                default:
                    return true;
            }
        }

        public static Boolean SupportsScales(IndicatorModel model, Int32 number)
        {
            switch (model)
            {
                case IndicatorModel.BasePQI:
                case IndicatorModel.BaseU:
                    return false;
            }

            // After the BasePQI and BaseU exclusion, only Full depends on the version number, and
            // it needs number 3 or higher.
            return (model != IndicatorModel.Full || number > 2);
        }

        public static Boolean SupportsEnipDescriptions(IndicatorModel model)
        {
            if (model == IndicatorModel.BasePQI || model == IndicatorModel.BaseU)
            {
                return false;
            }

            return true;
        }

        public static Boolean SupportsEnipCoefficients(IndicatorModel model, Int32 number)
        {
            switch (model)
            {
                case IndicatorModel.BasePQI:
                case IndicatorModel.BaseU:
                    return false;
            }

            // Full needs number 6 or higher, which in the table is Full version 6 alone.
            return (model != IndicatorModel.Full || number > 5);
        }

        public static Boolean SupportsPeriodicalModbus(IndicatorModel model)
        {
            switch (model)
            {
                case IndicatorModel.BasePQI:
                case IndicatorModel.BaseU:
                case IndicatorModel.Full:
                    return false;
            }

            return true;
        }

        public static Boolean SupportsEnipType(IndicatorModel model, Int32 number)
        {
            switch (model)
            {
                case IndicatorModel.BasePQI:
                case IndicatorModel.BaseU:
                    return false;
            }

            // Full needs version 2 or higher, and BasePQI and BaseU are excluded outright.
            return (model != IndicatorModel.Full || number > 1);
        }

        public static Boolean SupportsDiscreteOutputsCount(IndicatorModel model, Int32 number)
        {
            // Full from version 2 on and BasePQI2, BaseU2 and Full2 return true; every other
            // model, including the third series, Mimic and Touch, returns false.
            switch (model)
            {
                case IndicatorModel.Full:
                    return number > 1;

                case IndicatorModel.BasePQI2:
                case IndicatorModel.BaseU2:
                case IndicatorModel.Full2:
                    return true;

                default:
                    return false;
            }
        }

        public static Boolean SupportsCurrentValues(IndicatorModel model)
        {
            switch (model)
            {
                case IndicatorModel.BaseU:
                case IndicatorModel.BaseU2:
                    return false;
            }

            return true;
        }

        #region Resolution
		
        public static Boolean SupportsResolution(IndicatorModel model, EnipResolution resolution)
        {
            // Returns false only when Current.Value is 200 and Voltage.Value is 40 on a model
            // other than Touch or Mimic. Any other value of either one, or either of those two
            // models, gives true.
            return resolution.Current.Value != 200 ||
                   resolution.Voltage.Value != 40 ||
                   model == IndicatorModel.Touch || model == IndicatorModel.Mimic;
        }

        #endregion Resolution

        #region Mimic


        public static Boolean SupportsMimicPanel(IndicatorModel model, Int32 number)
        {
            // In the table this holds only for Mimic version 2.
            return model == IndicatorModel.Mimic && number > 1;
        }		
        #endregion Mimic

        public static Int32 GetMaximumBrightness(IndicatorModel model)
        {
            // BasePQI2, BasePQI3, BaseU2, BaseU3, Full2 and Full3 give 10, Mimic gives 100 and
            // Touch gives 255. Every other model falls through to 15.
            switch (model)
            {
                case IndicatorModel.BasePQI2:
                case IndicatorModel.BasePQI3:
                case IndicatorModel.BaseU2:
                case IndicatorModel.BaseU3:
                    return 10;

                case IndicatorModel.Full2:
                case IndicatorModel.Full3:
                    return 10;

                case IndicatorModel.Mimic:
                    return 100;

                case IndicatorModel.Touch:
                    return 255;
            }

            return 15;
        }

        #endregion Support Methods

        public override string ToString()
        {
            // Returns the model name, so all versions of one model show the same text.
            return this.Name;
        }

        #endregion Methods
    }
}
