using System;
using System.Drawing;

namespace ALRITRA.Frameworks.Core.Drawing {
    /// <summary>
    /// Helper class for using colors.
    /// </summary>
    public static class ColorHelper {
        /// <summary>
        /// Gets a predetermined color sequence using the Fibonacci series.
        /// </summary>
        /// <param name="i">Index.</param>
        /// <returns>The (unique) color at the specified index.</returns>
        public static Color GetFibonacciColor(long i) {
            // The reference is fully saturated, full-value red at hue 0, so index 0 returns that
            // colour.
            return GetFibonacciColor(new HsvColor(0, 1, 1), i).ToRgb();
        }

        /// <summary>
        /// Gets a predetermined color sequence using the Fibonacci series.
        /// </summary>
        /// <param name="refColor">Reference color.</param>
        /// <param name="i">Index.</param>
        /// <returns>The (unique) color at the specified index, relative to the reference color.</returns>
        public static Color GetFibonacciColor(Color refColor, long i) {
            return GetFibonacciColor(new HsvColor(refColor), i).ToRgb();
        }

        /// <summary>
        /// Gets a predetermined color sequence using the Fibonacci series.
        /// </summary>
        /// <param name="refColor">Reference color.</param>
        /// <param name="i">Index.</param>
        /// <returns>The (unique) color at the specified index, relative to the reference color.</returns>
        public static HsvColor GetFibonacciColor(HsvColor refColor, long i) {
            // The hue step is the fractional part of i divided by the golden ratio, times 360. For
            // example, i=1 gives about 222.5 degrees and i=2 about 85 degrees, so neighbouring
            // indices land far apart. Saturation, value and alpha come from the reference.
            double h = i / MathHelper.Phi % 1 * 360;
            return refColor.Add(0, h, 0, 0);
        }

        /// <summary>
        /// Gets a Color instance from a string format.
        /// </summary>
        /// <remarks>
        /// Supports well known named colors e.g "LightBlue"(http://msdn.microsoft.com/en-us/library/system.drawing.color.aspx) and hex string notation (#ARGB).
        /// </remarks>
        /// <param name="colorString">The color string (to look up).</param>
        /// <param name="defaultColor">The default color.</param>
        /// <returns>The color, or the default if not found.</returns>
        public static Color FindColor(string colorString, Color defaultColor) {
            if (colorString.StartsWith("#")) {
                try {
                    // A malformed hex string throws here. The catch turns that into the default
                    // colour.
                    return ColorTranslator.FromHtml(colorString);
                } catch (Exception) {
                    // Didn't match.
                }
            } else {
                Color color = Color.FromName(colorString);
                // An unknown name gives a colour whose ARGB value is 0, and that case falls
                // through to the default.
                if (color.ToArgb() != 0) {
                    return color;
                }
            }
            return defaultColor;
        }
    }
}
