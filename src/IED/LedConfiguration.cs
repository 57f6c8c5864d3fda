/*
 * Holds the settings of an LED indicator and converts them to and from the register image used
 * over Modbus. GetBytes and FromBinaryData walk the same field sequence, and both take their
 * layout from the applied Version: its byte length, its feature flags and its model. Each feature
 * flag adds or removes a block of fields. Single values take a 2-byte slot, and coefficients and
 * limits take 4 bytes with the high word first. SetVersion has to be called before converting,
 * because every length, branch and display-mode lookup reads Version. It rejects null and the
 * Mimic and Touch models.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using IED.Protocols.Modbus;

namespace IED
{
    /// <summary>
    /// Конфигурация светодиодного БИ.
    /// </summary>
    public class LedConfiguration : IndicatorConfiguration
    {
        /// <summary>
        /// Значение бита мастера.
        /// </summary>
        public override byte MasterValue
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Значение бита подчиненного.
        /// </summary>
        public override byte SlaveValue
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Длина конфигурации в байтах объекта в явной упаковке (без дополнения).
        /// </summary>
        public override int ByteLength
        {
            // The length is taken from the version, so the buffer that GetBytes allocates changes
            // size when SetVersion applies a different model.
            get
            {
                return Version.ByteLength;
            }
        }

        /// <summary>
        /// Длина объекта в Modbus-регистрах.
        /// </summary>
        public int RegisterCount
        {
            get
            {
                return Version.RegisterCount;
            }
        }

        /// <summary>
        /// Chooses what GetBytes writes into the priority block: the stored Settings priorities, or
        /// a 1 for every setting. FromBinaryData sets it from the sum of the priorities it reads.
        /// </summary>
        public bool UsePriority
        {
            get;
            set;
        }

        /// <summary>
        /// The setter is private, so the collection is fixed at seven entries in the constructor.
        /// Only the values inside each LedSetting change. The serializers skip and stop by position
        /// in this list, so the order matters.
        /// </summary>
        public ReadOnlyCollection<LedSetting> Settings
        {
            get;
            private set;
        }

        /// <summary>
        /// Конструктор конфигурации.
        /// </summary>
        public LedConfiguration()
        {
            // Defaults stay in place until FromBinaryData overwrites them from a device image.
            Address = 1;
            BaudRate = 19200;
            RequestInterval = 500;
            DiscreteOutputsCount = 4;
            Brightness = 15;
            SleepModeDelay = 5;
            VoltageCoefficient = 1;
            CurrentCoefficient = 1;
            FrequencyDecimals = IndicatorDecimals.Two;
            PowerFactorDecimals = IndicatorDecimals.Two;
            ProtocolType = IndicatorProtocolType.Modbus;
            // Index 0 is the first entry here. BaseU serializes only indices 0 and 1, and BasePQI
            // only indices 2 to 4. The second constructor argument (7 down to 1) appears to be the
            // priority. These values add up to the 28 that FromBinaryData checks for.
            Settings = new ReadOnlyCollection<LedSetting>(new[]
            {
                new LedSetting("Напряжение, В", 7),
                new LedSetting("Линейное напряжение, В", 6),
                new LedSetting("Ток, А", 5),
                new LedSetting("Активная мощность, Вт", 4),
                new LedSetting("Реактивная мощность, ВАр", 3),
                new LedSetting("Полная мощность, ВА", 2),
                new LedSetting("Частота, Гц", 1)
            });
            // The capacity passed here sets how many description slots GetBytes writes and
            // FromBinaryData reads, no matter how many entries are in use.
            EnipDescriptions = new IndicatorEnipDescriptionCollection(32);
            EnipDescriptions.Add(new LedEnipDecription(1, 0));
        }

        public override byte[] GetBytes()
        {
            // The new array is zero-filled, so any slot that a branch below skips while still
            // advancing index goes out as zeros.
            byte[] result = new byte[Version.ByteLength];
            int index = 0;

            // Every scalar field takes one 2-byte register slot, even when the value is a bool or
            // a byte. That is why index always moves by 2 here.
            ModbusBitConverter.GetBytes(IsMaster).CopyTo(result, index);
            index += 2;

            ModbusBitConverter.GetBytes(Address).CopyTo(result, index);
            index += 2;

            ModbusBitConverter.GetBytes(BaudRate).CopyTo(result, index);
            index += 2;

            ModbusBitConverter.GetBytes((byte)ProtocolType).CopyTo(result, index);
            index += 2;

            // DisplayModeIndex must be a valid position in the version's DisplayModes.
            // FromBinaryData resets it to 0 when the stored value matches no mode.
            ModbusBitConverter.GetBytes(Version.DisplayModes[DisplayModeIndex].Value).CopyTo(result, index);
            index += 2;

            // The sub-mode register is reserved in every layout. Only its content depends on
            // IncludesSubModes, so the index moves by 2 after the if in either case.
            if (Version.IncludesSubModes)
            {
                ModbusBitConverter.GetBytes(Version.DisplayModes[DisplayModeIndex].SubModes[AdditionalDisplayModeIndex].Value).CopyTo(result, index);
            }

            index += 2;

            // The coefficient is widened to 32 bits and takes two registers, high word first.
            ModbusBitConverter.GetBytes((uint)VoltageCoefficient, WordOrder.HighFirst).CopyTo(result, index);
            index += 4;

            // BaseU has no current-coefficient field at all, so index does not move. BaseU2 keeps
            // the 4-byte slot but always sends 1. All other models send CurrentCoefficient.
            if (Version.Model != IndicatorModel.BaseU)
            {
                if (Version.Model == IndicatorModel.BaseU2)
                {
                    ModbusBitConverter.GetBytes((uint)1, WordOrder.HighFirst).CopyTo(result, index);
                }
                else
                {
                    ModbusBitConverter.GetBytes((uint)CurrentCoefficient, WordOrder.HighFirst).CopyTo(result, index);
                }

                index += 4;
            }

            // Versions that include settings add the ENIP type index and the discrete output count
            // in two extra registers.
            if (Version.IncludesSettings)
            {
                ModbusBitConverter.GetBytes(EnipTypeIndex).CopyTo(result, index);
                index += 2;
                ModbusBitConverter.GetBytes(DiscreteOutputsCount).CopyTo(result, index);
                index += 2;
            }

            // Each setting takes 8 bytes, the minimum and then the maximum as floats. A full model
            // writes all seven (56 bytes). BasePQI skips 0 and 1 and stops after 4, so it writes
            // 24 bytes. BaseU stops after 1, so it writes 16 bytes.
            for (int i = 0; i < Settings.Count; i++)
            {
                if (i < 2 && Version.Model == IndicatorModel.BasePQI)
                    continue;

                // For BasePQI2 and BaseU2 the limit slots are reserved but left zero.
                if (Version.Model != IndicatorModel.BasePQI2 && Version.Model != IndicatorModel.BaseU2)
                {
                    ModbusBitConverter.GetBytes(Settings[i].MinValue, WordOrder.HighFirst).CopyTo(result, index);
                }

                // The index advances even when nothing was written, so later fields stay at their
                // fixed offsets.
                index += 4;

                if (Version.Model != IndicatorModel.BasePQI2 && Version.Model != IndicatorModel.BaseU2)
                {
                    ModbusBitConverter.GetBytes(Settings[i].MaxValue, WordOrder.HighFirst).CopyTo(result, index);
                }

                index += 4;

                // && binds tighter than ||, so the loop ends after index 1 on BaseU or after index
                // 4 on BasePQI.
                if (i == 1 && Version.Model == IndicatorModel.BaseU
                    || i == 4 && Version.Model == IndicatorModel.BasePQI)
                {
                    break;
                }
            }

            if (Version.IncludesSettings)
            {
                // The priority block always holds one register per setting (seven). Only the
                // values change, so the block length does not depend on UsePriority.
                if (UsePriority)
                {
                    for (int i = 0; i < Settings.Count; i++)
                    {
                        ModbusBitConverter.GetBytes(Settings[i].Priority).CopyTo(result, index);
                        index += 2;
                    }
                }
                else
                {
                    // Writing 1 everywhere gives a sum of 7. When FromBinaryData reads this back
                    // it sees that the sum is not 28 and turns UsePriority off again.
                    for (int i = 0; i < Settings.Count; i++)
                    {
                        ModbusBitConverter.GetBytes((ushort)1).CopyTo(result, index);
                        index += 2;
                    }
                }

                ModbusBitConverter.GetBytes(UseSleepMode).CopyTo(result, index);
                index += 2;
                ModbusBitConverter.GetBytes(SleepModeDelay).CopyTo(result, index);
                index += 2;
                ModbusBitConverter.GetBytes(SleepModeBrightness).CopyTo(result, index);
                index += 2;
                ModbusBitConverter.GetBytes(Brightness).CopyTo(result, index);
                index += 2;
            }

            // RequestInterval is present in every layout, between the settings block and the
            // optional scales block.
            ModbusBitConverter.GetBytes(RequestInterval).CopyTo(result, index);
            index += 2;

            if (Version.IncludesScales)
            {
                ModbusBitConverter.GetBytes((byte)VoltageDecimals).CopyTo(result, index);
                index += 2;
                ModbusBitConverter.GetBytes((byte)CurrentDecimals).CopyTo(result, index);
                index += 2;
                ModbusBitConverter.GetBytes((byte)PowerDecimals).CopyTo(result, index);
                index += 2;

                // A zero precision is sent as 4. FromBinaryData then raises any zero it reads to
                // at least 1.
                if ((ushort)FrequencyDecimals != 0)
                {
                    ModbusBitConverter.GetBytes((byte)FrequencyDecimals).CopyTo(result, index);
                }
                else
                {
                    ModbusBitConverter.GetBytes((byte)4).CopyTo(result, index);
                }

                index += 2;

                if ((ushort)PowerFactorDecimals != 0)
                {
                    ModbusBitConverter.GetBytes((byte)PowerFactorDecimals).CopyTo(result, index);
                }
                else
                {
                    ModbusBitConverter.GetBytes((byte)4).CopyTo(result, index);
                }

                index += 2;
                ModbusBitConverter.GetBytes((byte)VoltageScale).CopyTo(result, index);
                index += 2;
                ModbusBitConverter.GetBytes((byte)CurrentScale).CopyTo(result, index);
                index += 2;
                ModbusBitConverter.GetBytes((byte)PowerScale).CopyTo(result, index);
                index += 2;
            }

            // All Capacity slots are written, so the block length stays fixed. Each slot takes 4
            // bytes, or 8 when the version includes the ENIP coefficients.
            if (Version.IncludesEnipDescriptions)
            {
                for (int i = 0; i < EnipDescriptions.Capacity; i++)
                {
                    LedEnipDecription enipDecription = null;
                    if (i < EnipDescriptions.Count)
                    {
                        enipDecription = EnipDescriptions[i] as LedEnipDecription;
                    }
                    else
                    {
                        // Slots past Count are filled with a default description so the block
                        // always has its full length.
                        enipDecription = new LedEnipDecription();
                    }

                    ModbusBitConverter.GetBytes(enipDecription.BayNumber).CopyTo(result, index);
                    index += 2;
                    ModbusBitConverter.GetBytes(enipDecription.EnipAddress).CopyTo(result, index);
                    index += 2;

                    if (Version.IncludesEnipCoefficients)
                    {
                        ModbusBitConverter.GetBytes(enipDecription.VoltageCoefficient).CopyTo(result, index);
                        index += 2;
                        ModbusBitConverter.GetBytes(enipDecription.CurrentCoefficient).CopyTo(result, index);
                        index += 2;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Преобразование массива байт в объект.
        /// </summary>
        /// <param name="data">Преобразуемый массив байт.</param>
        public override void FromBinaryData(byte[] data)
        {
            // Reads fields at the same offsets that GetBytes writes, so both must follow the same
            // sequence for a given Version. Display mode and sub-mode are held as raw values until
            // the end, where they are turned into indices.
            int index = 0;
            ushort tempDisplayMode = 0;
            ushort tempSubMode = 0;
            IsMaster = ModbusBitConverter.ToBool(data, index);
            index += 2;
            Address = ModbusBitConverter.ToByte(data, index);
            index += 2;
            BaudRate = ModbusBitConverter.ToUInt16(data, index);
            index += 2;
            ProtocolType = (IndicatorProtocolType)ModbusBitConverter.ToByte(data, index);
            index += 2;
            tempDisplayMode = ModbusBitConverter.ToUInt16(data, index);
            index += 2;

            // As in GetBytes, the sub-mode register is always skipped over. It is only read when
            // the version has sub-modes, and otherwise stays 0.
            if (Version.IncludesSubModes)
            {
                tempSubMode = ModbusBitConverter.ToUInt16(data, index);
            }

            index += 2;
            VoltageCoefficient = (ushort)ModbusBitConverter.ToUInt32(data, index, WordOrder.HighFirst);
            index += 4;

            // This mirrors the current-coefficient layout. BaseU2 still skips its 4-byte slot, but
            // CurrentCoefficient keeps its previous value.
            if (Version.Model != IndicatorModel.BaseU)
            {
                if (Version.Model != IndicatorModel.BaseU2)
                {
                    CurrentCoefficient = (ushort)ModbusBitConverter.ToUInt32(data, index, WordOrder.HighFirst);
                }

                index += 4;
            }

            if (Version.IncludesSettings)
            {
                EnipTypeIndex = ModbusBitConverter.ToUInt16(data, index);
                index += 2;
                DiscreteOutputsCount = ModbusBitConverter.ToUInt16(data, index);
                index += 2;
            }

            // The skip and stop rules are the same as in GetBytes, so the same settings are filled
            // for BasePQI and BaseU.
            for (int i = 0; i < Settings.Count; i++)
            {
                if (i < 2 && Version.Model == IndicatorModel.BasePQI)
                    continue;

                Settings[i].MinValue = ModbusBitConverter.ToSingle(data, index, WordOrder.HighFirst);
                index += 4;
                Settings[i].MaxValue = ModbusBitConverter.ToSingle(data, index, WordOrder.HighFirst);
                index += 4;

                if (i == 1 && Version.Model == IndicatorModel.BaseU
                    || i == 4 && Version.Model == IndicatorModel.BasePQI)
                {
                    break;
                }
            }


            if (Version.IncludesSettings)
            {
                // The priorities are collected first so that they are only applied when their sum
                // shows that they were written as real priorities.
                ushort[] tempPriorities = new ushort[Settings.Count];
                uint sum = 0;
                for (int i = 0; i < Settings.Count; i++)
                {
                    tempPriorities[i] = ModbusBitConverter.ToUInt16(data, index);
                    index += 2;
                    sum += tempPriorities[i];
                }

                // This is an assignment inside the if, not a comparison. A sum of 28 (7+6+…+1)
                // sets UsePriority and copies the values in. Any other sum, such as 7 from seven
                // 1s, clears UsePriority and leaves the existing Settings priorities untouched.
                if (UsePriority = (sum == 28))
                {
                    for (int i = 0; i < Settings.Count; i++)
                    {
                        Settings[i].Priority = tempPriorities[i];
                    }
                }

                UseSleepMode = ModbusBitConverter.ToBool(data, index);
                index += 2;
                SleepModeDelay = ModbusBitConverter.ToUInt16(data, index);
                index += 2;
                SleepModeBrightness = ModbusBitConverter.ToUInt16(data, index);
                index += 2;
                Brightness = ModbusBitConverter.ToUInt16(data, index);
                index += 2;
            }


            RequestInterval = ModbusBitConverter.ToUInt16(data, index);
            index += 2;

            if (Version.IncludesScales)
            {
                VoltageDecimals = (IndicatorDecimals)ModbusBitConverter.ToByte(data, index);
                index += 2;
                CurrentDecimals = (IndicatorDecimals)ModbusBitConverter.ToByte(data, index);
                index += 2;
                PowerDecimals = (IndicatorDecimals)ModbusBitConverter.ToByte(data, index);
                index += 2;
                // Math.Max raises a stored 0 to 1, so frequency and power factor precision never
                // load as zero.
                FrequencyDecimals = (IndicatorDecimals)Math.Max(ModbusBitConverter.ToByte(data, index), (byte)1);
                index += 2;
                PowerFactorDecimals = (IndicatorDecimals)Math.Max(ModbusBitConverter.ToByte(data, index), (byte)1);
                index += 2;
                VoltageScale = (IndicatorScale)ModbusBitConverter.ToByte(data, index);
                index += 2;
                CurrentScale = (IndicatorScale)ModbusBitConverter.ToByte(data, index);
                index += 2;
                PowerScale = (IndicatorScale)ModbusBitConverter.ToByte(data, index);
                index += 2;
            }

            // The list is cleared before refilling. For versions without ENIP descriptions it
            // stays empty until the fallback below.
            EnipDescriptions.Clear();

            if (Version.IncludesEnipDescriptions)
            {
                for (int i = 0; i < EnipDescriptions.Capacity; i++)
                {
                    LedEnipDecription enipDecription = new LedEnipDecription();
                    enipDecription.BayNumber = ModbusBitConverter.ToUInt16(data, index);
                    index += 2;
                    enipDecription.EnipAddress = ModbusBitConverter.ToByte(data, index);
                    index += 2;

                    if (Version.IncludesEnipCoefficients)
                    {
                        enipDecription.VoltageCoefficient = ModbusBitConverter.ToUInt16(data, index);
                        index += 2;
                        enipDecription.CurrentCoefficient = ModbusBitConverter.ToUInt16(data, index);
                        index += 2;
                    }

                    EnipDescriptions.Add(enipDecription);
                }
            }

            // Trailing entries with EnipAddress 0 are dropped from the end until a non-zero
            // address is found. Zero addresses before that entry are kept. For example, if only
            // slots 0 and 2 are non-zero, three entries remain.
            for (int i = EnipDescriptions.Count - 1; i >= 0; i--)
            {
                if (EnipDescriptions[i].EnipAddress != 0)
                {
                    break;
                }

                EnipDescriptions.RemoveAt(i);
            }

            // The list is never left empty. If every slot was zero, or the version has no
            // descriptions, a single default entry is added.
            if (EnipDescriptions.Count == 0)
            {
                EnipDescriptions.Add(new LedEnipDecription(1, 1));
            }

            DisplayModeIndex = 0;
            AdditionalDisplayModeIndex = 0;

            // Only Full version 3 renumbers the stored sub-mode before the lookup. For example, 2
            // becomes 1 and 5 becomes 3, while 0, 1 and 3 stay the same.
            if (Version.Model == IndicatorModel.Full && Version.Number == 3)
            {
                if (tempSubMode == 2)
                {
                    tempSubMode = 1;
                }
                else if (tempSubMode >= 4)
                {
                    tempSubMode -= 2;
                }
            }

            // The raw values are matched against the version's display modes and sub-modes. If
            // nothing matches, the indices keep the 0 set just above.
            for (ushort i = 0; i < Version.DisplayModes.Count; i++)
            {
                var mode = Version.DisplayModes[i];

                if (tempDisplayMode == mode.Value)
                {
                    DisplayModeIndex = i;

                    if (mode.SubModes == null)
                    {
                        break;
                    }

                    for (ushort p = 0; p < mode.SubModes.Count; p++)
                    {
                        if (tempSubMode == mode.SubModes[p].Value)
                        {
                            AdditionalDisplayModeIndex = p;
                            break;
                        }
                    }

                    break;
                }
            }

            // A delay of 0 switches sleep mode off and sets the delay to 1.
            if (SleepModeDelay == 0)
            {
                UseSleepMode = false;
                SleepModeDelay = 1;
            }
        }

        /// <summary>
        /// Both conversion methods depend on the applied version for their layout. Mimic and Touch
        /// models are rejected here and Version keeps its current value.
        /// </summary>
        public override void SetVersion(IndicatorVersion version)
        {
            if (version == null)
                throw new NullReferenceException("Версия ЭНМИ не может быть null");
            if (version.Model == IndicatorModel.Mimic || version.Model == IndicatorModel.Touch)
                throw new InvalidIndicatorVersionException(string.Format("Невозможно применить конфигурацию к модели {0}", version.Name));
            Version = version;
        }
    }
}
