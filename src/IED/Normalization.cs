using System;
using System.Collections.ObjectModel;

namespace IED
{
    /// <summary>
    /// Класс, описывающий нормированное значение измеряемой величины
    /// </summary>
    public class Normalization
    {
        /// <summary>
        /// Физическая величина
        /// </summary>
        public PhysicalMeaning PhysicalMeaning { get; private set; }

        /// <summary>
        /// Множитель
        /// </summary>
        public float Multiplier { get; private set; }

        /// <summary>
        /// Делитель
        /// </summary>
        public ushort Divider { get; private set; }

        /// <summary>
        /// Создает новый объект, задавая множитель
        /// </summary>
        /// <param name="physicalMeaning">Физическая величина</param>
        /// <param name="multiplier">Множитель</param>
        public Normalization(PhysicalMeaning physicalMeaning, float multiplier)
        {
            PhysicalMeaning = physicalMeaning;
            Multiplier = multiplier;
            // The divider is 1 / multiplier rounded to the nearest whole number, since the float
            // quotient can fall just short: 0.001f gives 999.99994, so 1000. A multiplier of 2 or
            // more gives 0.
            Divider = (ushort)Math.Round(1 / multiplier);
        }

        /// <summary>
        /// Создает новый объект, задавая делитель
        /// </summary>
        /// <param name="physicalMeaning">Физическая величина</param>
        /// <param name="divider">Делитель</param>
        public Normalization(PhysicalMeaning physicalMeaning, ushort divider)
        {
            PhysicalMeaning = physicalMeaning;
            Divider = divider;
            // The multiplier is computed in float. A divider of 0 gives infinity rather than an
            // exception.
            Multiplier = 1f / divider;
        }

        /// <summary>
        /// Чатота
        /// </summary>
        public static Normalization Frequency { get; private set; }

        /// <summary>
        /// Ток
        /// </summary>
        public static Normalization Current { get; private set; }

        /// <summary>
        /// Напряжение
        /// </summary>
        public static Normalization Voltage { get; private set; }

        /// <summary>
        /// Активная мощность
        /// </summary>
        public static Normalization ActivePower { get; private set; }

        /// <summary>
        /// Реактивная мощность
        /// </summary>
        public static Normalization ReactivePower { get; private set; }

        /// <summary>
        /// Полная мощность
        /// </summary>
        public static Normalization TotalPower { get; private set; }

        /// <summary>
        /// Температура
        /// </summary>
        public static Normalization Temperature { get; private set; }

        /// <summary>
        /// Косинус
        /// </summary>
        public static Normalization Cosine { get; private set; }

        /// <summary>
        /// Дискретная величина
        /// </summary>
        public static Normalization Discrete { get; private set; }

        /// <summary>
        /// Активная энергия
        /// </summary>
        public static Normalization ActiveEnergy { get; private set; }

        /// <summary>
        /// Реактивная энергия
        /// </summary>
        public static Normalization ReactiveEnergy { get; private set; }

        /// <summary>
        /// Полная энергия
        /// </summary>
        public static Normalization TotalEnergy { get; private set; }

        /// <summary>
        /// Все нормирующие коэффициенты
        /// </summary>
        public static ReadOnlyCollection<Normalization> Coefficients { get; private set; }


        /// <summary>
        /// These values are set once, when the type is first used, and the properties have private
        /// setters, so they act as constants.
        /// </summary>
        static Normalization()
        {
            // Multipliers turn raw integer readings into physical units. For example, a raw
            // frequency of 50000 * 0.001 gives 50.
            Frequency = new Normalization(PhysicalMeaning.Frequency, 0.001f);
            Current = new Normalization(PhysicalMeaning.Current, 0.001f);
            Voltage = new Normalization(PhysicalMeaning.Voltage, 0.01f);
            ActivePower = new Normalization(PhysicalMeaning.ActivePower, 0.1f);
            ReactivePower = new Normalization(PhysicalMeaning.ReactivePower, 0.1f);
            TotalPower = new Normalization(PhysicalMeaning.TotalPower, 0.1f);
            Temperature = new Normalization(PhysicalMeaning.Temperature, 0.01f);
            Cosine = new Normalization(PhysicalMeaning.Cosine, 0.001f);
            Discrete = new Normalization(PhysicalMeaning.Discrete, 1f);
            ActiveEnergy = new Normalization(PhysicalMeaning.ActiveEnergy,0.1f);
            ReactiveEnergy = new Normalization(PhysicalMeaning.ReactiveEnergy, 0.1f);
            TotalEnergy = new Normalization(PhysicalMeaning.TotalEnergy, 0.1f);

            // Coefficients lists the same instances as the named properties, so comparing by
            // reference matches them.
            Coefficients = new ReadOnlyCollection<Normalization>(new Normalization[]{
                Frequency,
                Current,
                Voltage,
                ActivePower,
                ReactivePower,
                TotalPower,
                Temperature,
                Cosine,
                Discrete,
                ActiveEnergy,
                ReactiveEnergy,
                TotalEnergy});
        }
    }
}
