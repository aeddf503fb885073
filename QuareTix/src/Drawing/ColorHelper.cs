/*
 * Converts colors to and from six-digit HTML hex codes and derives a lighter or darker companion
 * color.
 */
using System;
using System.Drawing;

namespace QuareTix.Drawing
{
    public static class ColorHelper
    {
        /// <summary>
        /// Upper-case hex with alpha dropped: (255, 0, 16) gives "#FF0010".
        /// </summary>
        public static string ToHtml(Color color)
        {
            return "#" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
        }

        /// <summary>
        /// Expects one leading character, then six hex digits. Alpha is always 255, and a shorter
        /// string throws.
        /// </summary>
        public static Color FromHtml(string code)
        {
            return Color.FromArgb(
                Convert.ToInt32(code.Substring(1, 2), 16),
                Convert.ToInt32(code.Substring(3, 2), 16),
                Convert.ToInt32(code.Substring(5, 2), 16)
            );
        }

        // https://www.w3schools.com/colors/colors_hexadecimal.asp
        // https://www.w3schools.com/colors/colors_hsl.asp
        // https://de.wikipedia.org/wiki/Luminosit%C3%A4tstherm
        internal static Color SimilarContrastColor(Color color)
        {
            // Bright colors, judged by weighted luminance above 128 or by the second test, are
            // divided by 1.2; others gain 128 per channel, capped at 255. Black becomes (128, 128,
            // 128) and white becomes (212, 212, 212) after truncation.
            var isBrightBackground = (
                color.R * 0.2126 +
                color.G * 0.7152 +
                color.B * 0.0722 > 128 ||
                color.R > 200.787 && color.G > 72.624 && color.B > 236.589);
            var r = isBrightBackground
                ? color.R / 1.2
                : Math.Min(255, color.R + 128);
            var g = isBrightBackground
                ? color.G / 1.2
                : Math.Min(255, color.G + 128);
            var b = isBrightBackground
                ? color.B / 1.2
                : Math.Min(255, color.B + 128);
            return Color.FromArgb(255, (int)r, (int)g, (int)b);
        }
    }
}
