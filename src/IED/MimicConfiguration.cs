using IED.Protocols.Modbus;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SolvoZa;

namespace IED
{
    /// <summary>
    /// Конфигурация ЭНМИ
    /// <para>Используйте конструктор, чтобы получить новую стандартную конфигурацию прибора.</para>
    /// <para>Используйте метод FromBinaryData, чтобы получить текущую конфигурацию прибора из массива байт.</para>
    /// </summary>
    public class MimicConfiguration : IndicatorConfiguration
    {
        /// <summary>
        /// Значение, соответствующее режиму Мастер
        /// </summary>
        public override byte MasterValue
        {
            // The device reads 1 in the master/slave register as master mode, so the base class
            // must not supply its own value here.
            get
            {
                // для мимика нужно обязательно установить =1
                return 1;
            }
        }
        /// <summary>
        /// Значение, соответствующее режиму Ведомый
        /// </summary>
        public override byte SlaveValue
        {
            // 0 in the same register means slave mode; both values must stay distinct for the
            // IsMaster encoding to round-trip.
            get
            {
                // для мимика нужно обязательно установить =0
                return 0;
            }
        }
        /// <summary>
        /// Инвертировать изображение экрана?
        /// </summary>
        public bool InvertDisplay { get; set; }


        /// <summary>
        /// Количество байт, необходимых для хранения конфигурации
        /// </summary>
        public override int ByteLength
        {
            get
            {
                // The byte and register sizes come from the assigned Version, so they change when
                // SetVersion picks another model.
                return Version.ByteLength;
            }
        }

        /// <summary>
        /// Количество регистров, необходимых для хранения конфигурации
        /// </summary>
        public int RegisterCount
        {
            get
            {
                return Version.RegisterCount;
            }
        }

        /// <summary>
        /// Включить режим пониженного энергопотребления?
        /// </summary>
        public bool PowerSaving { get; set; }

        /// <summary>
        /// Приордет в состояние по умолчанию после перезагрузки?
        /// </summary>
        public bool RevertToPresetMode { get; set; }

        /// <summary>
        /// Иверсия направлений потоков активной мощности?
        /// </summary>
        public bool ReverseActivePowerDirection { get; set; }

        /// <summary>
        /// Иверсия направлений потоков реактивной мощности?
        /// </summary>
        public bool ReverseReactivePowerDirection { get; set; }

        /// <summary>
        /// Следует автоматически устанавливать максимальные значения физических величин в соответствии с номинальными величинами датчиков?
        /// </summary>
        public bool AutoMaximums { get; set; }

        /// <summary>
        /// Максимальное значение напряжения фазы в киловольтах
        /// </summary>
        public ushort MaximumVoltage { get; set; }

        /// <summary>
        /// Максимальное значение Линейного напряжения в киловольтах
        /// </summary>
        public ushort MaximumLineVoltage { get; set; }

        /// <summary>
        /// Максимальное значение тока в Амперах
        /// </summary>
        public ushort MaximumCurrent { get; set; }

        /// <summary>
        /// Максимальное значение активной мощности в Мегаватах
        /// </summary>
        public ushort MaximumActivePower { get; set; }

        /// <summary>
        /// Максимальное значение реактивной мощности в Мегаварах
        /// </summary>
        public ushort MaximumReactivePower { get; set; }
        
        /// <summary>
        /// Максимальное значение полной мощности в Мегавольт-амперах
        /// </summary>
        public ushort MaximumTotalPower { get; set; }

        /// <summary>
        /// Файл отображения
        /// </summary>
        public RestrictedList<IndicatorDisplayItem> DisplayItems { get; private set; }

        /// <summary>
        /// Конфигурация ЭНМИ
        /// <para>Используйте конструктор, чтобы получить новую стандартную конфигурацию прибора.</para>
        /// <para>Используйте метод FromBinaryData, чтобы получить текущую конфигурацию прибора из массива байт.</para>
        /// </summary>
        public MimicConfiguration()
        {
            // Capacity 4 is the number of display slots that GetBytes always writes and
            // FromBinaryData always reads, whatever the Count.
            DisplayItems = new RestrictedList<IndicatorDisplayItem>(4);
            // Capacity 32 fixes the number of 26-byte sensor records in the binary layout: 32 * 26
            // = 832 bytes.
            EnipDescriptions = new IndicatorEnipDescriptionCollection(32);

            // These defaults describe a new device before any configuration is read from it.
            // FromBinaryData overwrites every one of them.
            Address = 1;                        //Адрес прибора
            BaudRate = 19200;                   //Скорость обмена с ридером
            RequestInterval = 1000;             //Интервал опроса измерительных модулей
            Brightness = 100;                   //Насыщенность экрана
            SleepModeDelay = 5;                 //Время до перехода в режим пониженного энергопотребления

            // The defaults are nonzero on purpose. An all-zero set of maxima is read back as
            // AutoMaximums, so zeros here would switch that mode on after a round trip.
            MaximumVoltage = 100;                //Максимальное напряжение
            MaximumLineVoltage = 100;            //Максимальное линейное напряжение
            MaximumCurrent = 5;                  //Максимальный ток
            MaximumActivePower = 100;              //Максимальная активная мощность
            MaximumReactivePower = 100;            //Максимальная реактивная мощность
            MaximumTotalPower = 100;               //Максимальная полная мощность

            FrequencyDecimals = IndicatorDecimals.Three;//Количество знаков после запятой для частоты
            PowerFactorDecimals = IndicatorDecimals.Three;//Количество знаков после запятой для коэффициента мощности


            ProtocolType = IndicatorProtocolType.Modbus;
            // Keep at least one sensor description. FromBinaryData restores this same default
            // whenever all read records have address 0.
            EnipDescriptions.Add(new MimicEnipDecription(1, null)); //Добавим значение по умолчанию

            //Определим значения по умолчанию для файла отображения
            DisplayItems.AddRange(new IndicatorDisplayItem[]
                {
                    IndicatorDisplayItem.ActivePower,
                    IndicatorDisplayItem.ReactivePower,
                    IndicatorDisplayItem.AverageCurrent,
                    IndicatorDisplayItem.AverageLineVoltage,
                });
        }

        /// <summary>
        /// Возвращает последовптельность байтов, из которых состоит конфигурация ЭНМИ
        /// </summary>
        public override byte[] GetBytes()
        {
            // The layout below fills 62 + 8 + 10 + 832 = 912 bytes. Version.ByteLength must be at
            // least that, or a CopyTo further down throws.
            byte[] result = new byte[Version.ByteLength];
            // Every field takes one 2-byte register, and the write order must match the read order
            // in FromBinaryData exactly.
            int shift = 0;


            //Общие
            ModbusBitConverter.GetBytes(IsMaster).CopyTo(result, shift); shift += 2;            //Режим Мастер/Ведомый
            ModbusBitConverter.GetBytes(Address).CopyTo(result, shift); shift += 2;             //Адрес Modbus
            ModbusBitConverter.GetBytes(BaudRate).CopyTo(result, shift); shift += 2;            //Скорость обмена с ридером
            ModbusBitConverter.GetBytes((byte)ProtocolType).CopyTo(result, shift); shift += 2;  //Выбор протокола конфигурациии
            // The display mode is written as its device value, not as the index. An out-of-range
            // DisplayModeIndex throws here.
            ModbusBitConverter.GetBytes(Version.DisplayModes[DisplayModeIndex].Value).CopyTo(result, shift); shift += 2; //Режим отображения


            ModbusBitConverter.GetBytes(EnipTypeIndex).CopyTo(result, shift); shift += 2;       //Тип датчика ЭНИП
            // In auto mode the six maxima registers are left at zero. Zeros are the device's
            // marker for automatic maxima, and FromBinaryData detects them the same way.
            if (!AutoMaximums)
            {
                ModbusBitConverter.GetBytes(MaximumVoltage).CopyTo(result, shift); shift += 2;      //Максимальное напряжение (кВ)
                ModbusBitConverter.GetBytes(MaximumLineVoltage).CopyTo(result, shift); shift += 2;  //Максимальное линейное напряжение (кВ)
                ModbusBitConverter.GetBytes(MaximumCurrent).CopyTo(result, shift); shift += 2;      //Максимальный ток (А)
                ModbusBitConverter.GetBytes(MaximumActivePower).CopyTo(result, shift); shift += 2;  //Максимальная мощность (МВт)
                ModbusBitConverter.GetBytes(MaximumReactivePower).CopyTo(result, shift); shift += 2;//Максимальная реактивная мощность (МВАр)
                ModbusBitConverter.GetBytes(MaximumTotalPower).CopyTo(result, shift); shift += 2;//Максимальная полная мощность (МВ-А)
            }
            else
                shift += 12;


            ModbusBitConverter.GetBytes(VoltageCoefficient).CopyTo(result, shift); shift += 2;  //Коэффициент датчика напряжения
            ModbusBitConverter.GetBytes(CurrentCoefficient).CopyTo(result, shift); shift += 2;  //Коэффициент датчика тока

            ModbusBitConverter.GetBytes(UseSleepMode).CopyTo(result, shift); shift += 2;        //Использовать режим пониженного энергопотребления
            ModbusBitConverter.GetBytes(SleepModeDelay).CopyTo(result, shift); shift += 2;      //Время до перехода в режим пониженного энергопотребления
            ModbusBitConverter.GetBytes(SleepModeBrightness).CopyTo(result, shift); shift += 2; //Насыщенность экрана в режиме пониженного энергопотребления
            ModbusBitConverter.GetBytes(Brightness).CopyTo(result, shift); shift += 2;          //Насыщенность
            ModbusBitConverter.GetBytes(RequestInterval).CopyTo(result, shift); shift += 2;     //Интервал опроса
            ModbusBitConverter.GetBytes((ushort)VoltageDecimals).CopyTo(result, shift); shift += 2;         //Число разрядов после запятой для напряжения
            ModbusBitConverter.GetBytes((ushort)CurrentDecimals).CopyTo(result, shift); shift += 2;         //Число разрядов после запятой для тока
            ModbusBitConverter.GetBytes((ushort)ActivePowerDecimals).CopyTo(result, shift); shift += 2;     //Число разрядов после запятой для активной мощности
            ModbusBitConverter.GetBytes((ushort)ReactivePowerDecimals).CopyTo(result, shift); shift += 2;   //Число разрядов после запятой для реактивной мощности
            ModbusBitConverter.GetBytes((ushort)TotalPowerDecimals).CopyTo(result, shift); shift += 2;      //Число разрядов после запятой для полной мощности
            ModbusBitConverter.GetBytes((ushort)FrequencyDecimals).CopyTo(result, shift); shift += 2;       //Число разрядов после запятой для частоты
            ModbusBitConverter.GetBytes((ushort)PowerFactorDecimals).CopyTo(result, shift); shift += 2;     //Число разрядов после запятой для коэффициента мощности
            ModbusBitConverter.GetBytes((ushort)VoltageScale).CopyTo(result, shift); shift += 2;            //Единицы измерения напряжения
            ModbusBitConverter.GetBytes((ushort)CurrentScale).CopyTo(result, shift); shift += 2;            //Единицы измерения тока
            ModbusBitConverter.GetBytes((ushort)ActivePowerScale).CopyTo(result, shift); shift += 2;        //Единицы измерения активной мощности
            ModbusBitConverter.GetBytes((ushort)ReactivePowerScale).CopyTo(result, shift); shift += 2;      //Единицы измерения реактивной мощности
            ModbusBitConverter.GetBytes((ushort)TotalPowerScale).CopyTo(result, shift); shift += 2;         //Единицы измерения полной мощности

            //Файл отображения
            for (int i = 0; i < DisplayItems.Capacity; i++)
            {
                ushort value = IndicatorDisplayItem.Empty.Value;
                if (i < DisplayItems.Count)
                    value = DisplayItems[i].Value;

                ModbusBitConverter.GetBytes(value).CopyTo(result, shift); shift += 2;
            }

            ModbusBitConverter.GetBytes(InvertDisplay).CopyTo(result, shift); shift += 2;
            ModbusBitConverter.GetBytes(PowerSaving).CopyTo(result, shift); shift += 2;
            ModbusBitConverter.GetBytes(RevertToPresetMode).CopyTo(result, shift); shift += 2;
            ModbusBitConverter.GetBytes(ReverseActivePowerDirection).CopyTo(result, shift); shift += 2;
            ModbusBitConverter.GetBytes(ReverseReactivePowerDirection).CopyTo(result, shift); shift += 2;

            //ЭНИП
            for (int i = 0; i < EnipDescriptions.Capacity; i++)
            {
                MimicEnipDecription ed;
                // If a stored item is not a MimicEnipDecription, the cast yields null and the
                // following field access throws.
                if (i < EnipDescriptions.Count)
                    ed = EnipDescriptions[i] as MimicEnipDecription;
                else
                    ed = new MimicEnipDecription(); //Добавочное описание датчика

                ModbusBitConverter.GetBytes(ed.EnipAddress).CopyTo(result, shift);
                shift += 2;
                ModbusBitConverter.GetBytes(ed.VoltageCoefficient).CopyTo(result, shift);
                shift += 2;
                ModbusBitConverter.GetBytes(ed.CurrentCoefficient).CopyTo(result, shift);
                shift += 2;

                // With an empty or null name the 20 text bytes stay zero. The reader skips zero
                // bytes, so this reads back as an empty string.
                if (!string.IsNullOrEmpty(ed.Text))
                {
                    // The name field is 20 bytes in code page 1251, one byte per character. A name
                    // longer than 20 characters makes the CopyTo below throw.
                    byte[] textBytes1 = new byte[20];
                    byte[] textBytes2 = new byte[20];
                    Encoding.GetEncoding(1251).GetBytes(ed.Text).CopyTo(textBytes1, 0);
                    //меняем местами байты в слове
                    for (int c = 0; c < textBytes1.Length-1; c += 2)
                    {
                        textBytes2[c] = textBytes1[c + 1];
                        textBytes2[c + 1] = textBytes1[c];
                    }
                    textBytes2.CopyTo(result, shift);
                }
                // The offset advances by 20 even when no text was written, so every record stays
                // 26 bytes wide.
                shift += 20;
            }

            return result;
        }

        /// <summary>
        /// Обновляет сойства данного объекта в соответствии с конфигурацией прибора по ее бинарному представлению
        /// </summary>
        public override void FromBinaryData(byte[] data)
        {
            // Fields are read in the same order and at the same 2-byte stride that GetBytes writes
            // them.
            int shift = 0;
            // The display mode value is kept raw here and mapped to an index only after the whole
            // block is read.
            ushort displayModeValue = 0;

            IsMaster = ModbusBitConverter.ToBool(data, shift);                                  //Режим ведущий/ведомый
            shift += 2;
            Address = ModbusBitConverter.ToByte(data, shift);                                   //Адрес Modbus
            shift += 2;
            BaudRate = ModbusBitConverter.ToUInt16(data, shift);                                //Скорость обмена с терминалом
            shift += 2;
            ProtocolType = (IndicatorProtocolType)ModbusBitConverter.ToUInt16(data, shift);     //Выбор протокола конфигурациии
            shift += 2;
            displayModeValue = ModbusBitConverter.ToUInt16(data, shift);                        //Индекс режима отображения измерений
            shift += 2;
            EnipTypeIndex = ModbusBitConverter.ToUInt16(data, shift);                           //Тип ЭНИП
            shift += 2;
            MaximumVoltage = ModbusBitConverter.ToUInt16(data, shift);                                 //Максимальное напряжение (кВ)
            shift += 2;
            MaximumLineVoltage = ModbusBitConverter.ToUInt16(data, shift);                             //Максимальное линейное напряжение (кВ)
            shift += 2;
            MaximumCurrent = ModbusBitConverter.ToUInt16(data, shift);                                 //Максимальный ток (А)
            shift += 2;
            MaximumActivePower = ModbusBitConverter.ToUInt16(data, shift);                             //Максимальная активная мощность (МВт)
            shift += 2;
            MaximumReactivePower = ModbusBitConverter.ToUInt16(data, shift);                           //Максимальная реактивная мощность (МВАр)
            shift += 2;
            MaximumTotalPower = ModbusBitConverter.ToUInt16(data, shift);                              //Максимальная полная мощность (МВА)
            shift += 2;
            VoltageCoefficient = ModbusBitConverter.ToUInt16(data, shift);                      //Коэффициент датчика напряжения
            shift += 2;
            CurrentCoefficient = ModbusBitConverter.ToUInt16(data, shift);                      //Коэффициент датчика тока
            shift += 2;
            UseSleepMode = ModbusBitConverter.ToBool(data, shift);                              //Использовать режим пониженного энергопотребления
            shift += 2;
            SleepModeDelay = ModbusBitConverter.ToUInt16(data, shift);                          //Время до перехода в режим сна
            shift += 2;
            SleepModeBrightness = ModbusBitConverter.ToUInt16(data, shift);                     //Яркость экрана в режиме сна
            shift += 2;
            Brightness = ModbusBitConverter.ToUInt16(data, shift);                              //Яркость экрана
            shift += 2;
            RequestInterval = ModbusBitConverter.ToUInt16(data, shift);                         //Интервал опроса модулей измерения
            shift += 2;
            VoltageDecimals = (IndicatorDecimals)ModbusBitConverter.ToUInt16(data, shift);      //Точность отображения напряжения
            shift += 2;
            CurrentDecimals = (IndicatorDecimals)ModbusBitConverter.ToUInt16(data, shift);       //Точность отображения тока
            shift += 2;
            ActivePowerDecimals = (IndicatorDecimals)ModbusBitConverter.ToUInt16(data, shift);  //Точность отображения активной мощности
            shift += 2;
            ReactivePowerDecimals = (IndicatorDecimals)ModbusBitConverter.ToUInt16(data, shift);//Точность отображения реактивной мощности
            shift += 2;
            TotalPowerDecimals = (IndicatorDecimals)ModbusBitConverter.ToUInt16(data, shift);   //Точность отображения полной мощности
            shift += 2;
            FrequencyDecimals = (IndicatorDecimals)ModbusBitConverter.ToUInt16(data, shift);    //Точность отображения частоты
            shift += 2;
            PowerFactorDecimals = (IndicatorDecimals)ModbusBitConverter.ToUInt16(data, shift);  //Точность отображения коэффициента мощности
            shift += 2;
            VoltageScale = (IndicatorScale)ModbusBitConverter.ToUInt16(data, shift);            //Формат входного напряжения
            shift += 2;
            CurrentScale = (IndicatorScale)ModbusBitConverter.ToUInt16(data, shift);            //Формат входного тока
            shift += 2;
            ActivePowerScale = (IndicatorScale)ModbusBitConverter.ToUInt16(data, shift);        //Формат активной мощности
            shift += 2;
            ReactivePowerScale = (IndicatorScale)ModbusBitConverter.ToUInt16(data, shift);      //Формат реактивной мощности
            shift += 2;
            TotalPowerScale = (IndicatorScale)ModbusBitConverter.ToUInt16(data, shift);         //Формат полной мощности
            shift += 2;

            /*
             * Считываем файл отображения
             */
            DisplayItems.Clear();
            // Each of the 4 registers is looked up in IndicatorDisplayItem.Items. Unknown values
            // are dropped rather than kept, so later items move up one position.
            for (int i = 0; i < DisplayItems.Capacity; i++)
            {
                ushort value = ModbusBitConverter.ToUInt16(data, shift);
                shift += 2;

                foreach (IndicatorDisplayItem di in IndicatorDisplayItem.Items)
                    if (value == di.Value)
                    {
                        DisplayItems.Add(di);
                        break;
                    }
            }

            InvertDisplay = ModbusBitConverter.ToBool(data, shift);
            shift += 2;
            PowerSaving = ModbusBitConverter.ToBool(data, shift);
            shift += 2;
            RevertToPresetMode = ModbusBitConverter.ToBool(data, shift);
            shift += 2;
            ReverseActivePowerDirection = ModbusBitConverter.ToBool(data, shift);
            shift += 2;
            ReverseReactivePowerDirection = ModbusBitConverter.ToBool(data, shift);
            shift += 2;

            //ЭНИП
            EnipDescriptions.Clear();
            // All 32 records are read, including empty ones; trailing empties are removed further
            // down.
            for (int i = 0; i < EnipDescriptions.Capacity; i++)
            {
                MimicEnipDecription ned = new MimicEnipDecription();
                ned.EnipAddress = ModbusBitConverter.ToByte(data, shift);
                shift += 2;
                ned.VoltageCoefficient = ModbusBitConverter.ToUInt16(data, shift);
                shift += 2;
                ned.CurrentCoefficient = ModbusBitConverter.ToUInt16(data, shift);
                shift += 2;

                StringBuilder sb = new StringBuilder();
                // Undo the byte swap by taking the second byte of each word first. Bytes below 32,
                // including the zero padding, are skipped, so the name ends at its last printable
                // character.
                for (int c = 0; c < 20; c += 2)
                {
                    if (data[shift+c+1] >= 32)
                        sb.Append(Encoding.GetEncoding(1251).GetString(data, shift + c + 1, 1));
                    if (data[shift+c] >= 32)
                        sb.Append(Encoding.GetEncoding(1251).GetString(data, shift + c, 1));
                }

                ned.Text = sb.ToString();
                // A name always occupies 20 bytes whatever its printed length, so each record
                // advances by 2 + 2 + 2 + 20 = 26.
                shift += 20;
                EnipDescriptions.Add(ned);
            }

            //Убираем пустые пункты в конце файла отображения
            for (int i = DisplayItems.Count - 1; i >= 0; i-- )
            { 
                if(DisplayItems[i].Value == IndicatorDisplayItem.Empty.Value)
                    DisplayItems.RemoveAt(i);
                else
                    break;
            }

            //Убираем пустые датчики из конфигурации ЭНИП, если таковые есть
            for (int i = EnipDescriptions.Count - 1; i >= 0; i--)
            {
                if (EnipDescriptions[i].EnipAddress == 0)
                    EnipDescriptions.RemoveAt(i);
                else
                    break;
            }

            // Restores the same single default as the constructor, so the list is never empty
            // after reading.
            if (EnipDescriptions.Count == 0)
                EnipDescriptions.Add(new MimicEnipDecription(1, null)); //Добавим значение по умолчанию

            // An unknown display mode value falls back to index 0 instead of failing.
            DisplayModeIndex = 0;
            for (int i = 0; i < Version.DisplayModes.Count; i++)
            {
                IndicatorDisplayMode dm = Version.DisplayModes[i];
                if (displayModeValue == dm.Value)
                {
                    DisplayModeIndex = i;
                    break;
                }
            }

            //Если физические величины равны нулю, то включим автоматические режим максимальных столбиковых диаграмм и запишем номинальные значения
            //После этого определим флаг режима автоматических физических величин
            AutoMaximums = true;
            AutoMaximums &= MaximumVoltage == 0;
            AutoMaximums &= MaximumLineVoltage == 0;
            AutoMaximums &= MaximumCurrent == 0;
            AutoMaximums &= MaximumActivePower == 0;
            AutoMaximums &= MaximumReactivePower == 0;
            AutoMaximums &= MaximumTotalPower == 0;

            if (AutoMaximums)
            {
                // In auto mode the stored maxima are replaced with 1 so the properties never hold
                // 0. GetBytes writes zeros again as long as AutoMaximums stays set.
                MaximumVoltage = 1;
                MaximumLineVoltage = 1;
                MaximumCurrent = 1;
                MaximumActivePower = 1;
                MaximumReactivePower = 1;
                MaximumTotalPower = 1;
            }

            //Если SleepModeDelay = 0, то UseSleepMode приводим к false
            if (SleepModeDelay == 0)
            {
                UseSleepMode = false;
                SleepModeDelay = 1;
            }



        }

        /// <summary>
        /// Метод проверки совместимости версий и приведения текщей конфигурации к указанной версии
        /// </summary>
        public override void SetVersion(IndicatorVersion version)
        {
            // A null version is rejected before Model is read, with a message instead of a bare
            // dereference.
            if (version == null)
                throw new NullReferenceException("Версия ЭНМИ не может быть null");

            // Only Mimic model versions are accepted, because the byte layout above is specific to
            // this model.
            if (version.Model != IndicatorModel.Mimic)
                throw new InvalidIndicatorVersionException(string.Format("Невозможно применить конфигурацию к модели {0}", version.Name));

            // Assigning the version changes ByteLength, RegisterCount and the available
            // DisplayModes.
            this.Version = version;
        }
    }
}
