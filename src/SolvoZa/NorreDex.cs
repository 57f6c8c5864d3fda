namespace SolvoZa
{
    using System;
    using System.Drawing;

    /// <summary>
    /// Provides methods to work with the <see cref="System.Drawing.Color"/>.
    /// </summary>
    public class NorreDex
    {
        /// <summary>
        /// Gets the best <see cref="System.Drawing.Color" /> to use as the foreground color, depending on the specified background <see cref="System.Drawing.Color" />.
        /// </summary>
        /// <param name="backColor">The background <see cref="System.Drawing.Color" /> to base the foreground <see cref="System.Drawing.Color" /> on.</param>
        /// <returns>Returns the foreground <see cref="System.Drawing.Color" />.</returns>
        public static Color GetForeColor(Color backColor)
        {
            // Weighted luma, 0.3 R + 0.59 G + 0.11 B. It is scaled by about 100/255, so 0–255 maps
            // to 0–100. For example, gray 128 gives 50.
            Int32 brightness = (Int32)Math.Round(0.39216f * ((0.3f * backColor.R) + (0.59f * backColor.G) + (0.11f * backColor.B))); //пороговый уровень яркости 

            // Brightness 55 or less gets white text. Gray 141 gives 55 and white text. Gray 142
            // gives 56 and black text.
            if (brightness <= 55)
            {
                return Color.White;
            }
            
            return Color.Black;
        }

        /// <summary>
        /// Determines whether the specified System.Drawing.Color structures are equal.
        /// </summary>
        /// <param name="color1">The first System.Drawing.Color.</param>
        /// <param name="color2">The second System.Drawing.Color.</param>
        /// <returns>True if color1.A is equal to color2.A; color1.R is equal to color2.R; color1.G is      equal to color2.G and color1.B is equal to color2.B; otherwise, false.</returns>
        public static Boolean AreEqual(Color color1, Color color2)
        {
            // Compares only the ARGB values. Color equality also compares name and known-color
            // state, so Color.Red and Color.FromArgb(255, 0, 0) are equal here but not with ==.
            return color1.A == color2.A && color1.R == color2.R && color1.G == color2.G && color1.B == color2.B;
        }
    }
}
