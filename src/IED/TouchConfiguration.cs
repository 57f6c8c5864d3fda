/*
 * Holds the settings of a Touch-model indicator and converts them to and from the flat byte image
 * of its Modbus register block. The constructor fills factory defaults, builds the fixed lists of
 * colours and threshold groups, and seeds one ENIP description. GetBytes walks every field in a
 * fixed order, advancing a running offset, and FromBinaryData reads the same order back, so a
 * field added to one method must be added at the same offset in the other. Both methods depend on
 * Version: it sizes the buffer, and its Number decides whether each threshold carries a hysteresis
 * value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Text;

using SolvoZa;
using IED.Protocols.Modbus;

namespace IED
{
    /// <summary>
    /// Address, baud rate, scales, decimals, coefficients and EnipDescriptions come from the base
    /// class; this class adds the Touch display, analog and discrete-input fields and the byte
    /// layout.
    /// </summary>
    public class TouchConfiguration : IndicatorConfiguration
    {
        /// <summary>
        /// Factory colours matched to Colors by index; both lists hold 19 entries in the same
        /// order, so a new IndicatorColor needs a default at the same position or
        /// RestoreDefaultColors indexes past the end.
        /// </summary>
        private static ReadOnlyCollection<Color> DefaultColors { get; set; }

        static TouchConfiguration()
        {
            DefaultColors = new ReadOnlyCollection<Color>(new Color[] 
            {
                Color.Black, Color.Yellow, Color.FromArgb(0, 190, 0), Color.Red, Color.White, Color.Blue, 
                Color.Black, Color.White, Color.Blue, 
                Color.Black, Color.White, Color.FromArgb(165, 166, 165), Color.Blue, 
                Color.Black, Color.FromArgb(165, 166, 165), Color.Blue, 
                Color.Black, Color.Black, Color.Red,
            });
        }

        /// <summary>
        /// Sets defaults, so a freshly built configuration can be serialized without reading
        /// anything from a device.
        /// </summary>
        public TouchConfiguration()
        {
            VoltageCoefficient = 1;
            CurrentCoefficient = 1;
            RequestInterval = 500;
            BaudRate = 19200;
            Brightness = 128;
            Contrast = 64;
            SleepModeDelay = 5;
            AnalogVoltageMaximum = 100;
            AnalogCurrentMaximum = 100;
            AnalogVoltageMinimum = 0;
            AnalogCurrentMinimum = 0;
            AnalogPowerMaximum = 100;
            AnalogPowerMinimum = 0;
            Address = 1;
            DiscreteInput1Duration = 2;
            DiscreteInput2Duration = 2;
            DiscreteInput4Duration = 2;
            DiscreteInput5Duration = 2;
            Resolution = EnipResolution.Resolutions[0];
            ProtocolType = IndicatorProtocolType.Modbus;
            VoltageScale = IndicatorScale.NotScaled;
            CurrentScale = IndicatorScale.NotScaled;
            PowerScale = IndicatorScale.NotScaled;
            DisplayedVoltage = TouchIndicatorVoltage.Phase; 
            
            // The order here fixes each colour's register slot in GetBytes and FromBinaryData and
            // its default in DefaultColors; the second argument becomes the Group label.
            Colors = new ReadOnlyCollection<IndicatorColor>(new IndicatorColor[]
            {
                new IndicatorColor("Средние значения", "Цвета фаз"), 
                new IndicatorColor("Фаза A", "Цвета фаз"), 
                new IndicatorColor("Фаза B", "Цвета фаз"), 
                new IndicatorColor("Фаза C", "Цвета фаз"), 
                new IndicatorColor("Фон", "Стрелочные приборы"), 
                new IndicatorColor("Единицы измерения", "Стрелочные приборы"), 
                new IndicatorColor("Стрелка", "Стрелочные приборы"), 
                new IndicatorColor("Фон", "Цифровые приборы"), 
                new IndicatorColor("Единицы измерения", "Цифровые приборы"), 
                new IndicatorColor("Значения", "Цифровые приборы"), 
                new IndicatorColor("Фон окна", "Графики"), 
                new IndicatorColor("Фон", "Графики"), 
                new IndicatorColor("Единицы измерения", "Графики"), 
                new IndicatorColor("Значения", "Графики"), 
                new IndicatorColor("Фон", "Векторные диаграммы"), 
                new IndicatorColor("Единицы измерения", "Векторные диаграммы"), 
                new IndicatorColor("Значения", "Векторные диаграммы"), 
                new IndicatorColor("Векторы P и Q", "Векторные диаграммы"), 
                new IndicatorColor("Вектор S", "Векторные диаграммы")
            });
            // Must come after Colors is assigned, since it indexes into that list; until then
            // every IndicatorColor is white.
            RestoreDefaultColors();
            // Seven threshold groups; their order is the order in which their thresholds are
            // written and read in the threshold block.
            Settings = new ReadOnlyCollection<TouchSettingCollection>(new TouchSettingCollection[]
            {
                new TouchSettingCollection("Напряжение, В", "U", PhysicalMeaning.Voltage), 
                new TouchSettingCollection("Ток, А", "I", PhysicalMeaning.Current), 
                new TouchSettingCollection("Активная мощность, Вт", "P", PhysicalMeaning.ActivePower), 
                new TouchSettingCollection("Реактивная мощность, ВАр", "Q", PhysicalMeaning.ReactivePower), 
                new TouchSettingCollection("Полная мощность, ВА", "S", PhysicalMeaning.TotalPower), 
                new TouchSettingCollection("Коэффициент мощности", "cosφ", PhysicalMeaning.Cosine), 
                new TouchSettingCollection("Частота, Гц", "f", PhysicalMeaning.Frequency)
            });

            // The capacity sets how many descriptor and coefficient slots are serialized, used or
            // not; the single starting entry uses address 1, which matches the default Address.
            EnipDescriptions = new IndicatorEnipDescriptionCollection (32);
            EnipDescriptions.Add(new TouchEnipDecription(1, null));
        }

        /// <summary>
        /// FromBinaryData compares this with the second byte of the first register to set IsMaster.
        /// </summary>
        public override byte MasterValue
        {
            get { return 1; }
        }

        /// <summary>
        /// GetBytes writes this into the first register, so a serialized configuration carries the
        /// slave value whatever IsMaster holds.
        /// </summary>
        public override byte SlaveValue
        {
            get { return 0; }
        }

        /// <summary>
        /// Taken from Version, so it is only available once a version has been set.
        /// </summary>
        public override int ByteLength
        {
            get { return Version.ByteLength; }
        }

        public int RegisterCount
        {
            get { return Version.RegisterCount; }
        }
        
        /// <summary>
        /// Single bytes; GetBytes packs inputs 1 and 2 into one register and inputs 4 and 5 into
        /// another, with RequestInterval between the two pairs.
        /// </summary>
        public byte DiscreteInput1Duration { get; set; }
        public byte DiscreteInput2Duration { get; set; }
        public byte DiscreteInput4Duration { get; set; }
        public byte DiscreteInput5Duration { get; set; }
        public ushort Contrast { get; set; }
        public ushort AnalogVoltageMaximum {get; set;} 
        public ushort AnalogCurrentMaximum {get; set;} 
        public ushort AnalogVoltageMinimum {get; set;} 
        public ushort AnalogCurrentMinimum {get; set;} 
        /// <summary>
        /// Signed, unlike the voltage and current limits, and read back with ToInt16.
        /// </summary>
        public short AnalogPowerMaximum {get; set;} 
        public short AnalogPowerMinimum {get; set;} 
        public EnipResolution Resolution {get; set;} 
        public TouchIndicatorVoltage DisplayedVoltage { get; set; }

        public ReadOnlyCollection<IndicatorColor> Colors {get; private set;} 
        public ReadOnlyCollection<TouchSettingCollection> Settings { get; private set; }

        /// <summary>
        /// Overwrites each colour's value in place instead of replacing the list, so code holding
        /// the IndicatorColor objects sees the new colours.
        /// </summary>
        public void RestoreDefaultColors()
        {
            for (int i = 0; i < Colors.Count; i++)
                Colors[i].Color = DefaultColors[i];
        }

        /// <summary>
        /// Builds the image in Version.ByteLength bytes, moving shift past each field; the new
        /// array is zeroed, so skipped areas such as the reserved registers and unused text bytes
        /// stay 0.
        /// </summary>
        public override byte[] GetBytes()
        {
            byte[] result = new byte[Version.ByteLength];

            int shift = 0;

            // The header is eight two-byte registers, from mode to sleep delay, so the colours
            // start at byte 16.
            ModbusBitConverter.GetBytes(SlaveValue).CopyTo(result, shift);
            shift += 2;

            ModbusBitConverter.GetBytes(Address).CopyTo(result, shift);
            shift += 2;

            ModbusBitConverter.GetBytes(BaudRate).CopyTo(result, shift);
            shift += 2;

            ModbusBitConverter.GetBytes((byte)ProtocolType).CopyTo(result, shift);
            shift += 2;

            ModbusBitConverter.GetBytes((byte)DisplayedVoltage).CopyTo(result, shift);
            shift += 2;

            ModbusBitConverter.GetBytes(Brightness).CopyTo(result, shift);
            shift += 2;

            ModbusBitConverter.GetBytes(Contrast).CopyTo(result, shift);
            shift += 2;

            ModbusBitConverter.GetBytes(SleepModeDelay).CopyTo(result, shift);
            shift += 2;

            // One 16-bit register per colour; the 19 colours fill bytes 16 to 53.
            foreach (ColorRgb565 c in Colors)
            {
                ModbusBitConverter.GetBytes(c.Value).CopyTo(result, shift);
                shift += 2;
            }

            /*Коэффициенты для Энип*/
            bool eq = false;
            // The pair written here belongs to the first description whose EnipAddress equals the
            // device Address.
            foreach (TouchEnipDecription enipDescription in EnipDescriptions)
            {
                if (enipDescription.EnipAddress == Address)
                {
                    ModbusBitConverter.GetBytes(enipDescription.VoltageCoefficient).CopyTo(result, shift);
                    shift += 2;
                    ModbusBitConverter.GetBytes(enipDescription.CurrentCoefficient).CopyTo(result, shift);
                    shift += 2;
                    eq = true;
                    break;
                }
            }
           
            // With no matching description, both values are written as 1000. FromBinaryData skips
            // these four bytes and restores coefficients from the per-slot block at the end
            // instead.
            if (!eq)
            {
                ModbusBitConverter.GetBytes((ushort)1000).CopyTo(result, shift);
                shift += 2;
                ModbusBitConverter.GetBytes((ushort)1000).CopyTo(result, shift);
                shift += 2;
            }


            // Analog maxima start at byte 58; scales follow at 64 and decimals at 70.
            ModbusBitConverter.GetBytes(AnalogVoltageMaximum).CopyTo(result, shift);
            shift += 2;

            ModbusBitConverter.GetBytes(AnalogCurrentMaximum).CopyTo(result, shift);
            shift += 2;

            ModbusBitConverter.GetBytes(AnalogPowerMaximum).CopyTo(result, shift);
            shift += 2;

            ModbusBitConverter.GetBytes((byte)VoltageScale).CopyTo(result, shift);
            shift += 2;
            ModbusBitConverter.GetBytes((byte)CurrentScale).CopyTo(result, shift);
            shift += 2;
            ModbusBitConverter.GetBytes((byte)PowerScale).CopyTo(result, shift);
            shift += 2;

            ModbusBitConverter.GetBytes((byte)VoltageDecimals).CopyTo(result, shift);
            shift += 2;
            ModbusBitConverter.GetBytes((byte)CurrentDecimals).CopyTo(result, shift);
            shift += 2;
            ModbusBitConverter.GetBytes((byte)PowerDecimals).CopyTo(result, shift);
            shift += 2;
            ModbusBitConverter.GetBytes((byte)FrequencyDecimals).CopyTo(result, shift);
            shift += 2;
            ModbusBitConverter.GetBytes((byte)PowerFactorDecimals).CopyTo(result, shift);
            shift += 2;

            // Current comes before voltage here. FromBinaryData reads them in the same order but
            // builds Resolution only after the thresholds.
            ModbusBitConverter.GetBytes(Resolution.Current.Value).CopyTo(result, shift);
            shift += 2;

            ModbusBitConverter.GetBytes(Resolution.Voltage.Value).CopyTo(result, shift);
            shift += 2;

            // Two one-byte fields share a register at bytes 84 and 85; RequestInterval follows at
            // 86, then the second pair at 88 and 89.
            result[shift] = DiscreteInput1Duration;
            shift += 1;
            result[shift] = DiscreteInput2Duration;
            shift += 1;

            ModbusBitConverter.GetBytes(RequestInterval).CopyTo(result, shift);
            shift += 2;

            result[shift] = DiscreteInput4Duration;
            shift += 1;
            result[shift] = DiscreteInput5Duration;
            shift += 1;

            ModbusBitConverter.GetBytes(AnalogVoltageMinimum).CopyTo(result, shift);
            shift += 2;

            ModbusBitConverter.GetBytes(AnalogCurrentMinimum).CopyTo(result, shift);
            shift += 2;

            ModbusBitConverter.GetBytes(AnalogPowerMinimum).CopyTo(result, shift);
            shift += 2;

            // These 22 registers stay zero, and the threshold block begins at byte 140.
            shift += 44; // Регистры "Резерв"

            // Each threshold takes 8 bytes: value, bit settings and colour. When Version.Number is
            // above 2 it takes 12, because hysteresis is added. For example, a group of 3
            // thresholds under version 3 takes 36 bytes.
            for (int i = 0; i < Settings.Count; i++)
            {
                for (int j = 0; j < Settings[i].Count; j++)
                {
                    // Thresholds are stored as scaled integers in two registers, low word first.
                    // Example: 230.5 with a Scale of 10 is stored as 2305. The product goes through
                    // Int64, so a negative one keeps its two's-complement bit pattern (a negative
                    // double cast straight to UInt32 gives 0 on Mono), which FromBinaryData
                    // reads back through ToInt32 when the range minimum is negative.
                    UInt32 v = (UInt32)(Int64)Math.Round(Settings[i][j].Value * Settings[i].Scale);
                    ModbusBitConverter.GetBytes(v, WordOrder.LowFirst).CopyTo(result, shift);
                    shift += 4;
                    if (Version.Number > 2) 
                    {
                        // Scaled and converted the same way as the value; it exists only for
                        // versions above 2, which matches the check in FromBinaryData.
                        UInt32 w = (UInt32)(Int64)Math.Round(Settings[i][j].Hysteresis * Settings[i].Scale);
                        ModbusBitConverter.GetBytes(w, WordOrder.LowFirst).CopyTo(result, shift);
                        shift += 4;
                    }
                    ModbusBitConverter.GetBytes(Settings[i][j].GetBitSettings()).CopyTo(result, shift);
                    shift += 2;
                    ModbusBitConverter.GetBytes(Settings[i][j].Color.Value).CopyTo(result, shift);
                    shift += 2;
                }
            }

            /*Дескрипторы*/
            for (int i = 0; i < EnipDescriptions.Capacity; i++)
            {
                // All Capacity slots are written, each as 2 bytes of address and then
                // MaximumTextLength bytes of text; slots past Count use a default-constructed
                // description.
                TouchEnipDecription enipDescription = null;
                if (i < EnipDescriptions.Count)
                    enipDescription = EnipDescriptions[i] as TouchEnipDecription;
                else
                    enipDescription = new TouchEnipDecription();

                ModbusBitConverter.GetBytes(enipDescription.EnipAddress).CopyTo(result, shift);
                shift += 2;

                // Null or empty text leaves the slot's text bytes zero, which the reader drops.
                if (!string.IsNullOrEmpty(enipDescription.Text))
                {
                    byte[] textBytes = new byte[TouchEnipDecription.MaximumTextLength];
                    byte[] swappedTextBytes = new byte[TouchEnipDecription.MaximumTextLength];

                    // Code page 1251 uses one byte per character, so MaximumTextLength bounds the
                    // character count.
                    Encoding en = Encoding.GetEncoding(1251);

                    // Text longer than MaximumTextLength bytes makes this CopyTo throw; shorter
                    // text is padded with zeros.
                    en.GetBytes(enipDescription.Text).CopyTo(textBytes, 0);
                    // Swaps each byte pair, so "AB" is stored as 'B','A'; FromBinaryData undoes
                    // this by reading the second byte of each pair first.
                    for (int k = 0; k < textBytes.Length - 1; k+=2)
                    {
                        swappedTextBytes[k] = textBytes[k + 1];
                        swappedTextBytes[k + 1] = textBytes[k];
                    }

                    swappedTextBytes.CopyTo(result, shift);
                }
                // Advances even when no text was copied, which keeps every slot the same width.
                shift += TouchEnipDecription.MaximumTextLength;
            }

            /*Коэффициенты для Энип*/
            for (int i = 0; i < EnipDescriptions.Capacity; i++)
            {
                // The coefficient block uses 4 bytes per slot, voltage then current, in the same
                // slot order as the descriptors.
                TouchEnipDecription enipDescription = null;
                if (i < EnipDescriptions.Count)
                    enipDescription = EnipDescriptions[i] as TouchEnipDecription;
                else
                    enipDescription = new TouchEnipDecription();

                ModbusBitConverter.GetBytes(enipDescription.VoltageCoefficient).CopyTo(result, shift);
                shift += 2;

                ModbusBitConverter.GetBytes(enipDescription.CurrentCoefficient).CopyTo(result, shift);
                shift += 2;
            }

            return result;
        }

        /// <summary>
        /// Expects the layout GetBytes writes, and data must reach every offset used, including the
        /// coefficient block past the descriptors, or indexing throws.
        /// </summary>
        public override void FromBinaryData(byte[] data)
        {
            int shift = 0;

            // Only the second byte of the first register is checked, and 1 means master.
            IsMaster = (data[shift + 1] == MasterValue ? true : false);
            shift += 2;

            Address = ModbusBitConverter.ToByte(data, shift);
            shift += 2;

            BaudRate = ModbusBitConverter.ToUInt16(data, shift);
            shift += 2;

            // Enum values are taken from the second byte of their register.
            ProtocolType = (IndicatorProtocolType)data[shift + 1];
            shift += 2;

            DisplayedVoltage = (TouchIndicatorVoltage)data[shift + 1];
            shift += 2;

            Brightness = ModbusBitConverter.ToUInt16(data, shift);
            shift += 2;

            Contrast = ModbusBitConverter.ToUInt16(data, shift);
            shift += 2;

            SleepModeDelay = ModbusBitConverter.ToUInt16(data, shift);
            shift += 2;

            foreach (ColorRgb565 c in Colors)
            {
                c.Value = ModbusBitConverter.ToUInt16(data, shift);
                shift += 2;
            }

            // Skips the coefficient pair matched to Address; each description's coefficients are
            // read from the block at the end.
            shift += 2;//VoltageCoefftsient
            shift += 2;//CurrentCoefftsient

            AnalogVoltageMaximum = ModbusBitConverter.ToUInt16(data, shift);
            shift += 2;

            AnalogCurrentMaximum = ModbusBitConverter.ToUInt16(data, shift);
            shift += 2;

            AnalogPowerMaximum = ModbusBitConverter.ToInt16(data, shift);
            shift += 2;

            VoltageScale = (IndicatorScale)ModbusBitConverter.ToByte(data, shift);
            shift += 2;

            CurrentScale = (IndicatorScale)ModbusBitConverter.ToByte(data, shift);
            shift += 2;

            PowerScale = (IndicatorScale)ModbusBitConverter.ToByte(data, shift);
            shift += 2;

            VoltageDecimals = (IndicatorDecimals)ModbusBitConverter.ToByte(data, shift);
            shift += 2;

            CurrentDecimals = (IndicatorDecimals)ModbusBitConverter.ToByte(data, shift);
            shift += 2;

            PowerDecimals = (IndicatorDecimals)ModbusBitConverter.ToByte(data, shift);
            shift += 2;

            FrequencyDecimals = (IndicatorDecimals)ModbusBitConverter.ToByte(data, shift);
            shift += 2;

            PowerFactorDecimals = (IndicatorDecimals)ModbusBitConverter.ToByte(data, shift);
            shift += 2;

            // Kept in locals until Resolution is rebuilt after the thresholds.
            ushort curRes = ModbusBitConverter.ToUInt16(data, shift);
            shift += 2;

            ushort voltRes = ModbusBitConverter.ToUInt16(data, shift);
            shift += 2;

            DiscreteInput1Duration = data[shift];
            shift += 1;
            DiscreteInput2Duration = data[shift];
            shift += 1;

            RequestInterval = ModbusBitConverter.ToUInt16(data, shift);
            shift += 2;

            DiscreteInput4Duration = data[shift];
            shift += 1;
            DiscreteInput5Duration = data[shift];
            shift += 1;

            AnalogVoltageMinimum = ModbusBitConverter.ToUInt16(data, shift);
            shift += 2;

            AnalogCurrentMinimum = ModbusBitConverter.ToUInt16(data, shift);
            shift += 2;

            AnalogPowerMinimum = ModbusBitConverter.ToInt16(data, shift);
            shift += 2;

            shift += 44; // Регистры "Резерв"

            for (int i = 0; i < Settings.Count; i++)
            {
                for (int j = 0; j < Settings[i].Count; j++)
                {
                    double temp = 0;
                    // Read as signed only for groups whose acceptable range allows negatives, to
                    // match the Int64 route in GetBytes. For example, 0xFFFFFF9C read signed is
                    // -100, which becomes -10.0 at Scale 10; read unsigned it would be 4294967196.
                    if (Settings[i].AcceptableValuesRange.Minimum < 0)
                        temp = ModbusBitConverter.ToInt32(data, shift, WordOrder.LowFirst);
                    else
                        temp = ModbusBitConverter.ToUInt32(data, shift, WordOrder.LowFirst);

                    shift += 4;
                    // Divides out Scale and rounds to the group's Decimals, so 1234 at Scale 100
                    // with 2 decimals becomes 12.34 without float noise.
                    Settings[i][j].Value = (float)Math.Round(temp / Settings[i].Scale, Settings[i].Decimals);
                  
                    // This must match the same version check in GetBytes, or every later threshold
                    // is read 4 bytes off.
                    if (Version.Number > 2)
                    {
                        double hValue = 0;
                        if (Settings[i].AcceptableValuesRange.Minimum < 0)
                            hValue = ModbusBitConverter.ToInt32(data, shift, WordOrder.LowFirst);
                        else
                            hValue = ModbusBitConverter.ToUInt32(data, shift, WordOrder.LowFirst);
                        Settings[i][j].Hysteresis = (float)Math.Round(hValue / Settings[i].Scale, Settings[i].Decimals);
                        shift += 4;
                    }
                    Settings[i][j].SetBitSettings(ModbusBitConverter.ToUInt16(data, shift));
                    shift += 2;
                    Settings[i][j].Color.Value = ModbusBitConverter.ToUInt16(data, shift);
                    shift += 2;
                }
            }
            
            Resolution =  new EnipResolution(curRes, voltRes);

            // Existing descriptions are discarded; all Capacity slots are rebuilt from data, and
            // empty trailing ones are trimmed afterwards.
            EnipDescriptions.Clear();

            int descriptorIndex = 0;
            // The reader jumps straight to the coefficient block, so 1088 has to equal the size of
            // the descriptor block GetBytes writes (Capacity slots of 2 + MaximumTextLength
            // bytes). If either value changes, the coefficients are read from the wrong place.
            int coefficientShift = shift + 1088;

            for (; descriptorIndex < EnipDescriptions.Capacity; descriptorIndex++)
            {
                TouchEnipDecription enipDescription = new TouchEnipDecription();

                enipDescription.EnipAddress = ModbusBitConverter.ToByte(data, shift);
                shift += 2;

                StringBuilder textBuilder = new StringBuilder();
                for (int i = 0; i < TouchEnipDecription.MaximumTextLength; i += 2)
                { 
                    // Bytes below a space, such as zero padding, are dropped; each pair's second
                    // byte is appended before its first to undo the swap.
                    if (data[shift + i + 1] >= ' ')
                        textBuilder.Append(Encoding.GetEncoding(1251).GetString(data, shift + i + 1, 1));
                    if (data[shift + i] >= ' ')
                        textBuilder.Append(Encoding.GetEncoding(1251).GetString(data, shift + i, 1));
                }

                enipDescription.Text = textBuilder.ToString();
                shift += TouchEnipDecription.MaximumTextLength;

                // A separate cursor walks the coefficient block, so slot i's coefficients stay
                // paired with descriptor i.
                enipDescription.VoltageCoefficient = ModbusBitConverter.ToUInt16(data, coefficientShift);
                coefficientShift += 2;

                enipDescription.CurrentCoefficient = ModbusBitConverter.ToUInt16(data, coefficientShift);
                coefficientShift += 2;

                EnipDescriptions.Add(enipDescription);
            }

            // Removes descriptions from the end while their address is 0 and stops at the first
            // non-zero one, so zero-address entries earlier in the list are kept.
            for (int i = EnipDescriptions.Count - 1; i >= 0; i--)
            {
                if (EnipDescriptions[i].EnipAddress != 0)
                    break;
                else
                    EnipDescriptions.RemoveAt(i);
            }

            // When every slot was empty, a single entry for the device's own Address with empty
            // text is added, so the list is never left empty.
            if(EnipDescriptions.Count == 0)
            {
                EnipDescriptions.Add(new TouchEnipDecription(Address, ""));
            }
        }

        /// <summary>
        /// Accepts only a non-null Touch version; otherwise it throws and leaves Version unchanged.
        /// </summary>
        public override void SetVersion(IndicatorVersion version)
        {
            if (version == null)
                throw new ArgumentNullException("Версия ЭНМИ не может быть null", (Exception)null);
            if (version.Model != IndicatorModel.Touch)
                throw new InvalidIndicatorVersionException(string.Format("Невозможно применить конфигурацию к модели {0}", version.Name));

            Version = version;
        }

        /// <summary>
        /// A colour entry with a Name and Group label; it starts white until RestoreDefaultColors
        /// or FromBinaryData sets its Value.
        /// </summary>
        public class IndicatorColor : ColorRgb565
        {
            public string Name { get; private set; }
            public string Group { get; private set; }

            public IndicatorColor(string name, string group)
                : base(Color.White)
            {
                Name = name;
                Group = group;
            }
        }
    }
}
