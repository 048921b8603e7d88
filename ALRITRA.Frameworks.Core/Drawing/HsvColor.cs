using System;
using System.Drawing;

namespace ALRITRA.Frameworks.Core.Drawing {
    /// <summary>
    /// Represents a color in HSV/AHSV color space.
    /// </summary>
    public struct HsvColor {
        /// <summary>
        /// The constructors keep the fields within their documented ranges. default(HsvColor) is
        /// all zero, which is transparent black with hue 0.
        /// </summary>
        private double mA;
        private double mH;
        private double mS;
        private double mV;

        /// <summary>
        /// Adds the specified channel values to a color.
        /// </summary>
        /// <param name="c">The color.</param>
        /// <param name="dA">The change in the alpha channel. Range [-inf, inf]</param>
        /// <param name="dH">The change in the hue channel. Range [-inf, inf]</param>
        /// <param name="dS">The change in the saturation channel. Range [-inf, inf]</param>
        /// <param name="dV">The change in the value channel. Range [-inf, inf]</param>
        /// <returns>The new color with applied channel changes (clamped to definition).</returns>
        public static Color Add(Color c, double dA, double dH, double dS, double dV) {
            // Convert RGB/+alpha to AHSV
            double aHsv, h, s, v;
            ArgbToAhsv(c.A, c.R, c.G, c.B, out aHsv, out h, out s, out v);

            // Convert back
            int aRgb, r, g, b;
            // The deltas are added before conversion, so the sums are clamped or wrapped there.
            // For example, a value of 0.9 plus 0.3 becomes 1.
            AhsvToArgb(aHsv + dA, h + dH, s + dS, v + dV, out aRgb, out r, out g, out b);

            // Some slightly obscure behavior will occur in the conversion if some channels were near-zero before the change, due to conversion rounding.
            return Color.FromArgb(aRgb, r, g, b);
        }

        /// <summary>
        /// Offsets this instance.
        /// </summary>
        /// <param name="dA">Change in alpha.</param>
        /// <param name="dH">Change in hue.</param>
        /// <param name="dS">Change in saturation.</param>
        /// <param name="dV">Change in value.</param>
        /// <returns></returns>
        public HsvColor Add(double dA, double dH, double dS, double dV) {
            // This goes through the four-argument constructor, so the result is clamped and its
            // hue normalised.
            return new HsvColor(mA + dA, mH + dH, mS + dS, mV + dV);
        }


        /// <summary>
        /// The alpha coordinate. Range [0, 1]
        /// </summary>
        public double A {
            get { return mA; }
        }

        /// <summary>
        /// The hue angle (in degrees). Range [0, 360).
        /// </summary>
        public double H {
            get { return mH; }
        }

        /// <summary>
        /// The saturation or "chroma" coordinate. Range [0, 1]
        /// </summary>
        public double S {
            get { return mS; }
        }

        /// <summary>
        /// The value or "brightness" coordinate. Range [0, 1]
        /// </summary>
        public double V {
            get { return mV; }
        }

        /// <summary>
        /// Converts the HSV representation into normal RGB (with alpha).
        /// </summary>
        /// <returns>The RGB+alpha value.</returns>
        public Color ToRgb() {
            // Convert back
            int aRgb, r, g, b;
            AhsvToArgb(mA, mH, mS, mV, out aRgb, out r, out g, out b);
            return Color.FromArgb(aRgb, r, g, b);
        }

        /// <summary>
        /// Constructs a color from the specified HSV coordinates.
        /// </summary>
        /// <param name="h">The h.</param>
        /// <param name="s">The s.</param>
        /// <param name="v">The v.</param>
        public HsvColor(double h, double s, double v)
            : this(1, h, s, v) {
        }

        /// <summary>
        /// Constructs a color from the specified AHSV coordinates.
        /// </summary>
        /// <param name="a">The alpha value.</param>
        /// <param name="color">The color.</param>
        public HsvColor(double a, HsvColor color)
            : this(a * color.A, color.H, color.S, color.V) {
        }

        /// <summary>
        /// Constructs a color from the specified AHSV coordinates.
        /// </summary>
        /// <param name="a">The alpha value.</param>
        /// <param name="h">The hue angle in degrees (range will be clamped).</param>
        /// <param name="s">The saturation.</param>
        /// <param name="v">The value.</param>
        public HsvColor(double a, double h, double s, double v) {
            // Clamping and normalising here means no instance holds a value outside its range.
            mA = MathHelper.Clamp(a, 0, 1);
            mH = MathHelper.NormalizeAngle(h);
            mS = MathHelper.Clamp(s, 0, 1);
            mV = MathHelper.Clamp(v, 0, 1);
        }

        /// <summary>
        /// Constructs a color from an existing color.
        /// </summary>
        /// <param name="color"></param>
        public HsvColor(Color color) {
            // The fields are set directly, without clamping. ArgbToAhsv already returns values
            // within range.
            ArgbToAhsv(color.A, color.R, color.G, color.B, out mA, out mH, out mS, out mV);
        }

        /// <summary>
        /// Converts a color from ARGB to AHSV color space.
        /// </summary>
        /// <param name="aRgb">The alpha coordinate. Range [0, 255]</param>
        /// <param name="r">The red coordinate. Range [0, 255]</param>
        /// <param name="g">The green coordinate. Range [0, 255]</param>
        /// <param name="b">The blue coordinate. Range [0, 255]</param>
        /// <param name="aHsv">The computed alpha coordinate. Range [0, 1]</param>
        /// <param name="h">The computed hue angle (in degrees). Range [0, 360)</param>
        /// <param name="s">The computed saturation. Range [0, 1]</param>
        /// <param name="v">The computed value. Range [0, 1]</param>
        public static void ArgbToAhsv(int aRgb, int r, int g, int b, out double aHsv, out double h, out double s, out double v) {
            // User could specify out of bounds coordinates. In this case, clamp them to be in bounds rather than failing.
            aRgb = MathHelper.Clamp(aRgb, 0, 255);
            r = MathHelper.Clamp(r, 0, 255);
            g = MathHelper.Clamp(g, 0, 255);
            b = MathHelper.Clamp(b, 0, 255);

            // -- Alpha
            aHsv = aRgb / 255.0;

            // Convert values into fractions of unity.
            double red = r / 255.0;
            double green = g / 255.0;
            double blue = b / 255.0;

            // Find extrema of red, green and blue
            double vMax = Math.Max(Math.Max(red, green), blue);
            double vMin = Math.Min(Math.Min(red, green), blue);

            // -- Hue
            if (vMax == vMin) {
                h = 0;
            } else if (vMax == red) {
                // When red is the maximum and green is below blue, the raw hue is negative, so 360
                // is added. For example, (255, 0, 128) gives about 329.9.
                h = (green >= blue) ? 60 * (green - blue) / (vMax - vMin) : 60 * (green - blue) / (vMax - vMin) + 360;
            } else if (vMax == green) {
                h = 60 * (blue - red) / (vMax - vMin) + 120;
            } else {
                h = 60 * (red - green) / (vMax - vMin) + 240;
            }

            // -- Saturation
            s = (vMax == 0) ? 0 : 1 - (vMin / vMax);

            // -- Value
            v = vMax;

            // Assert ranges
            DebugHelper.Assert(h >= 0 && h < 360);
            DebugHelper.Assert(s >= 0 && s <= 1);
            DebugHelper.Assert(v >= 0 && v <= 1);
        }

        /// <summary>
        /// Converts a color from AHSV to ARGB color space.
        /// </summary>
        /// <param name="aHsv">The alpha coordinate. Range [0, 1]</param>
        /// <param name="h">The hue angle (in degrees). Range [0, 360)</param>
        /// <param name="s">The saturation. Range [0, 1]</param>
        /// <param name="v">The value. Range [0, 1]</param>
        /// <param name="aRgb">The computed alpha coordinate. Range [0, 255]</param>
        /// <param name="r">The computed red coordinate. Range [0, 255]</param>
        /// <param name="g">The computed green coordinate. Range [0, 255]</param>
        /// <param name="b">The computed blue coordinate. Range [0, 255]</param>
        public static void AhsvToArgb(double aHsv, double h, double s, double v, out int aRgb, out int r, out int g, out int b) {
            // User could specify out of bounds coordinates. In this case, clamp them to be in bounds rather than failing.
            aHsv = MathHelper.Clamp(aHsv, 0, 1);
            h = MathHelper.NormalizeAngle(h);       // Values up to +/- infinity are OK.
            s = MathHelper.Clamp(s, 0, 1);
            v = MathHelper.Clamp(v, 0, 1);

            aRgb = (int)Math.Round(aHsv * 255.0);
            // c is the channel that holds the maximum. Its value is the same in every sector.
            int c = (int)Math.Round(v * 255.0);
            if (s == 0.0) {
                b = g = r = c;      // Achromatic. Ignore hue.
            } else {
                // After normalising, n is the 60-degree sector 0..5 and f is the position within
                // it. For example, h=90 gives n=1 and f=0.5.
                int n = (int)Math.Floor(h / 60);
                double f = h / 60 - n;
                double m1 = v * (1 - s);
                double m2 = v * (1 - (s * f));
                double m3 = v * (1 - (s * (1 - f)));

                int o = (int)Math.Round(m3 * 255.0);
                int p = (int)Math.Round(m1 * 255.0);
                int q = (int)Math.Round(m2 * 255.0);
                switch (n) {
                    case 0: {
                            r = c;
                            g = o;
                            b = p;
                            break;
                        }
                    case 1: {
                            r = q;
                            g = c;
                            b = p;
                            break;
                        }
                    case 2: {
                            r = p;
                            g = c;
                            b = o;
                            break;
                        }
                    case 3: {
                            r = p;
                            g = q;
                            b = c;
                            break;
                        }
                    case 4: {
                            r = o;
                            g = p;
                            b = c;
                            break;
                        }
                    // Only sector 5 (300 to 360 degrees) reaches this case.
                    default: {
                            r = c;
                            g = p;
                            b = q;
                            break;
                        }
                }
            }
        }
    }
}
