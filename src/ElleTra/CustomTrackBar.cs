using System.Windows.Forms;

namespace ElleTra
{
    /// <summary>
    /// Ползунок, значение которого в единицах устройства равно Value, умноженному на Multiplier.
    /// </summary>
    public class CustomTrackBar : TrackBar
    {
        /// <summary>
        /// Получает или задает множитель значения; по умолчанию 1.
        /// </summary>
        [System.ComponentModel.DefaultValue(1)]
        public int Multiplier { get; set; } = 1;

        /// <summary>
        /// Возвращает значение в единицах устройства: Value × Multiplier.
        /// </summary>
        public int ScaledValue
        {
            get { return Value * Multiplier; }
        }

        /// <summary>
        /// The designers give the bar a transparent BackColor and a height below the track bar's
        /// own, so both are allowed.
        /// </summary>
        public CustomTrackBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            AutoSize = false;
        }
    }
}
