/*
 * Declares the enumerations for indicators: the hardware model, the display scale and decimal
 * places, the protocol that supplies the data, and PhysicalMeaning flags describing what a reading
 * measures. Several members carry Description attributes holding their display text.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace IED
{
    public enum IndicatorModel
    {
        /// <summary>
        /// Each model value packs the dotted number from its description into two digits, tens then
        /// units: BasePQI2 = 12 reads as 1.2 and Full3 = 33 as 3.3.
        /// </summary>
        [Description("Базовое. Номер = 1.1")]
        BasePQI = 11,

        [Description("Базовое. Номер = 2.1")]
        BaseU = 21,

        [Description("Расширенное. Номер = 3.1")]
        Full = 31,

        [Description("Базовое. Номер = 1.2")]
        BasePQI2 = 12,

        [Description("Базовое. Номер = 2.2")]
        BaseU2 = 22,

        [Description("Расширенное. Номер = 3.2")]
        Full2 = 32,

        [Description("Базовое. Номер = 1.3")]
        BasePQI3 = 13,

        [Description("Базовое. Номер = 2.3")]
        BaseU3 = 23,

        [Description("Расширенное. Номер = 3.3")]
        Full3 = 33,

        /// <summary>
        /// АИ3М с мнемосхемой
        /// </summary>
        Mimic = 42,

        /// <summary>
        /// АИ3* с тач панелью
        /// </summary>
        Touch = 52
    }

    public enum IndicatorScale : ushort
    {
        Auto = 0,

        [Description("В единицах измерения")]
        NotScaled = 1,

        [Description("В килоединицах измерения")]
        Kilo = 2,


        [Description("В мегаединицах измерения")]
        Mega = 3
    }

    public enum IndicatorDecimals : ushort
    {
        Auto = 0,

        /// <summary>
        /// The stored value is the decimal count plus one, leaving 0 for Auto, so Two = 3 means two
        /// decimal places.
        /// </summary>
        Zero = 1,
        One = 2,
        Two = 3,
        Three = 4
    }

    public enum IndicatorProtocolType
    {
        [Description("Рассчёт величин по данным из FT3")]
        FT3,

        Modbus,

        [Description("Индикатор из прибора и режим индикатора")]
        TouchPeriodicalModbus,

        [Description("Данные, переданные от прибора")]
        PeriodicalModbus
    }

    /// <summary>
    /// Физический смысл показаний (набор битов):
    /// - бит 0: частота
    /// - бит 1: ток
    /// - бит 2: напряжение
    /// - бит 3: мощность
    /// - бит 4: энергия
    /// </summary>
    [Flags]
    public enum PhysicalMeaning : uint
    {
        None = 0,
        Frequency = 1 << 0,
        Current = 1 << 1,
        Voltage = 1 << 2,
        Power = 1 << 3,
        /// <summary>
        /// Bit 24 marks the active variant and bit 25 the reactive one; they only have meaning
        /// together with a base bit, so ActivePower is 0x01000008 while ActiveEnergy is 0x01000010.
        /// </summary>
        ActivePower = 1 << 24 | Power,
        ReactivePower = 1 << 25 | Power,
        TotalPower = ActivePower | ReactivePower,

        Energy = 1 << 4,
        ActiveEnergy = 1 << 24 | Energy,
        ReactiveEnergy = 1 << 25 | Energy,
        TotalEnergy = ActiveEnergy | ReactiveEnergy,
        
        Angle = 1 << 5,
        Temperature = 1 << 6,
        Cosine = 1 << 7,

        TimeStamp = 1 << 8,
        /// <summary>
        /// Reuses bit 24 with the timestamp bit, so bit 24 alone does not tell active quantities
        /// from millisecond timestamps.
        /// </summary>
        TimeStampWMilliseconds = 1 << 24 | TimeStamp,

        Discrete = 1 << 9,
    }
}
