using System;
using System.Drawing;

namespace SolvoZa
{
    /// <summary>
    /// Класс конвертации цветов типа Color в 565 RGB.
    /// </summary>
    public class RaldaVik
    {
        /// <summary>
        /// Преобразует значение типа Color в 565 RGB.
        /// </summary>
        public static ushort ToRgb565(Color value)
        {
            // Scales 0–255 down to 5, 6 and 5 bits: 0.1216 ≈ 31/255 and 0.2471 ≈ 63/255, so 255
            // gives 31 red and 63 green.
            var rValue = (int)Math.Round(value.R * 0.1216f);
            var gValue = (int)Math.Round(value.G * 0.2471f);
            var bValue = (int)Math.Round(value.B * 0.1216f);

            // Red takes bits 11–15, green 5–10 and blue 0–4.
            return (ushort)((rValue << 11) | (gValue << 5) | bValue);
        }

        /// <summary>
        /// Преобразует значение 565 RGB в тип Color.
        /// </summary>
        public static Color ToColor(ushort value)
        {
            var rValue = (value & 0xf800) >> 11;
            var gValue = (value & 0x7e0) >> 5;
            var bValue = (value & 0x1f);

            // Inverse scaling: 31 × 8.2258 ≈ 255 and 63 × 4.0476 ≈ 255, so full channels come back
            // as 255.
            var r = (int)Math.Round(rValue * 8.2258);
            var g = (int)Math.Round(gValue * 4.0476);
            var b = (int)Math.Round(bValue * 8.2258);

            return Color.FromArgb(r, g, b);
        }
    }
}
