using System;

namespace ALRITRA.Frameworks.Core
{
  public static class MathHelper
  {
    public const double Phi = 1.618033988749895;    // golden ratio PHI
    public const double Sqrt2 = 1.414213562373095;	// Sqrt(2)

    public static double Gaussian(double x, double sigma)
    {
      // Only a sigma of zero is rejected; a negative sigma is accepted.
      if (sigma == 0.0)
      {
        throw new ArgumentOutOfRangeException("sigma");
      }

      return 1.0 / (Math.Sqrt(2.0 * Math.PI) * sigma) * Math.Exp(-(x * x ) / (2.0 * sigma * sigma));
    }

    /// <summary>
    /// Returns true if the value is between the min and max arguments, with optional exclusivity.
    /// </summary>
    /// <param name="value">value to compare</param>
    /// <param name="min">inclusive/exclusive minimum</param>
    /// <param name="max">inclusive/exclusive maximum</param>
    /// <param name="allowMin">true to let the value == min, false to require value &gt; min</param>
    /// <param name="allowMax">true to let the value == max, false to require value &lt; max</param>
    /// <returns>true if value is between min and max</returns>
    public static bool IsBetween(double value, double min, double max, bool allowMin, bool allowMax)
    {
      // min may equal max; then only the inclusive tests can return true.
      if (min > max)
      {
        throw new ArgumentOutOfRangeException("max");
      }

      if (allowMin)
      {
        if (allowMax)
        {
          return value >= min && value <= max;
        }

        return value >= min && value < max;
      }

      if (allowMax)
      {
        return value > min && value <= max;
      }

      return value > min && value < max;
    }

    public static bool IsBetweenExclusive(double value, double min, double max)
    {
      if (min > max)
      {
        throw new ArgumentOutOfRangeException("max");
      }

      return value > min && value < max;
    }

    public static bool IsBetweenInclusive(double value, double min, double max)
    {
      if (min > max)
      {
        throw new ArgumentOutOfRangeException("max");
      }

      return value >= min && value <= max;
    }

    /// <summary>
    /// Equal min and max pins every value to that bound.
    /// </summary>
    public static double Clamp(double value, double min, double max)
    {
      if (min > max)
      {
        throw new ArgumentOutOfRangeException("max");
      }

      return value < min ? min : (value > max ? max : value);
    }

    public static int Clamp(int value, int min, int max)
    {
      if (min > max)
      {
        throw new ArgumentOutOfRangeException("max");
      }

      return value < min ? min : (value > max ? max : value);
    }

    /// <summary>
    /// Values up to epsilon outside the range are moved onto the nearest bound and count as inside.
    /// With min 0, max 10 and epsilon 0.5, 10.3 becomes 10 and returns true, while 10.6 returns
    /// false and is left unchanged.
    /// </summary>
    public static bool Snap(ref double value, double min, double max, double epsilon)
    {
      if (min > max)
      {
        throw new ArgumentOutOfRangeException("max");
      }

      if (value < min - epsilon || value > max + epsilon)
      {
        return false;
      }

      if (value < min)
      {
        value = min;
      }
      else if (value > max)
      {
        value = max;
      }

      return true;
    }

    /// <summary>
    /// Quantizes a value to quantum's lower boundary.  quantum shouldn't be 0.
    /// </summary>
    /// <param name="value">the value</param>
    /// <param name="quantum">the quantum</param>
    /// <returns>the lower boundary of quantum</returns>
    public static double QuantizeLo(double value, double quantum)
    {
      if (quantum == 0.0)
      {
        throw new ArgumentOutOfRangeException("quantum");
      }

      // Floor rounds towards negative infinity, so QuantizeLo(7, 5) is 5 and QuantizeLo(-7, 5) is
      // -10.
      return Math.Floor(value / quantum) * quantum;
    }

    /// <summary>
    /// Quantizes a value to quantum's upper boundary.  quantum shouldn't be 0.
    /// </summary>
    public static double QuantizeHi(double value, double quantum)
    {
      if (quantum == 0.0)
      {
        throw new ArgumentOutOfRangeException("quantum");
      }

      // Ceiling rounds up, so QuantizeHi(7, 5) is 10 and QuantizeHi(-7, 5) is -5.
      return Math.Ceiling(value / quantum) * quantum;
    }

    /// <summary>
    /// Quantizes a value to quantum.  quantum shouldn't be 0.
    /// </summary>
    public static double Quantize(double value, double quantum)
    {
      if (quantum == 0.0)
      {
        throw new ArgumentOutOfRangeException("quantum");
      }

      // Math.Round defaults to banker's rounding, so midpoints go to the even multiple:
      // Quantize(2.5, 1) is 2, and Quantize(7.5, 5) is 10.
      return Math.Round(value / quantum) * quantum;
    }

    /// <summary>
    /// Symmetric in a and b, and a difference exactly equal to epsilon still counts as equal.
    /// </summary>
    public static bool AreEqual(double a, double b, double epsilon)
    {
      if (a > b)
      {
        return a - b <= epsilon;
      }

      return b - a <= epsilon;
    }

    /// <summary>
    /// Normalizes an angle in degrees to be within 0.0-360.0.
    /// </summary>
    /// <param name="degrees">The angle in degrees.</param>
    /// <returns>The normalized angle in degrees.</returns>
    public static double NormalizeAngle(double degrees)
    {
      // C# % keeps the dividend's sign, so -30 % 360 is -30 and needs +360 to become 330.
      degrees %= 360.0;
      if (degrees < 0.0)
      {
        degrees += 360.0;
      }

      // This is generally something that you don't care about, so set it to 0 instead of 360.0.
      if (degrees == 360.0)
      {
        degrees = 0.0;
      }

      DebugHelper.Assert(degrees >= 0.0 && degrees < 360.0);
      return degrees;
    }

    /// <summary>
    /// Takes an angle in degrees, and unwinds it to -360.0.0 to 360.0.  This is mostly useful for
    /// computing relative difference angles--clockwise or counterclockwise--that an angle offset could
    /// quickly observe without this unwinding.
    /// </summary>
    public static double UnwindAngle(double degrees)
    {
      // The input's sign is kept: 450 gives 90 and -450 gives -90.
      degrees %= 360.0;
      DebugHelper.Assert(degrees > -360.0 && degrees < 360.0);
      return degrees;
    }

    // Sexagesimal conversion functions.
    public static void DegreesToDms(double degrees, int decimals, out int sign, out int d, out int m, out double s)
    {
      // Rounding total seconds before splitting lets a rounding carry roll into minutes and
      // degrees. For example, 10.5125 with 0 decimals gives 37845 s, so d 10, m 30, s 45. The sign
      // is returned separately, so all parts are non-negative.
      sign = degrees < 0.0 ? -1 : 1;
      s = Math.Round(Math.Abs(degrees) * 3600.0, decimals); // seconds minus "D"egrees and "M"inutes
      m = (int)s / 60;							// minutes minus "D"egrees
      d = m / 60;							// degrees
      s -= m * 60;
      m %= 60;
    }

    public static void DegreesToDm(double degrees, int decimals, out int sign, out int d, out double m)
    {
      sign = degrees < 0.0 ? -1 : 1;
      // Example: -2.25 with 0 decimals gives sign -1, d 2 and m 15.
      m = Math.Round(Math.Abs(degrees) * 60.0, decimals); // minutes minus "D"egrees
      d = (int)m / 60;							// degrees
      m = (m % 60);
    }

    /// <summary>
    /// Parts must be non-negative; the public overloads apply the sign afterwards.
    /// </summary>
    static double DmsToDegrees(double d, double m, double s)
    {
      if (d < 0.0) throw new ArgumentOutOfRangeException("d");
      if (m < 0.0) throw new ArgumentOutOfRangeException("m");
      if (s < 0.0) throw new ArgumentOutOfRangeException("s");

      return d + m / 60.0 + s / 3600.0;
    }

    public static double DmToDegrees(int sign, double d, double m)
    {
      if (sign != 1 && sign != -1) throw new ArgumentOutOfRangeException("sign");

      return sign * DmsToDegrees(d, m, 0.0);
    }

    public static double DmsToDegrees(int sign, double d, double m, double s)
    {
      if (sign != 1 && sign != -1) throw new ArgumentOutOfRangeException("sign");

      return sign * DmsToDegrees(d, m, s);
    }

    /// <summary>
    /// t of 0 gives a; t outside 0..1 extrapolates past a or b.
    /// </summary>
    public static double Interpolate(double a, double b, double t)
    {
      return a + (b - a) * t;
    }

    /// <summary>
    /// Reads number as a two's complement value of the given width. With bits 8, 0x7F gives 127,
    /// 0x80 gives -128 and 0xFF gives -1. Math.Pow is exact for these powers of two.
    /// </summary>
    public static long ToLong(ulong number, int bits)
    {
      ulong max = (ulong)Math.Pow(2, bits);

      if (number >= max)
      {
        throw new ArgumentException("The number given is too large with respect to the number of bits given", "number");
      }

      ulong msb = (ulong)Math.Pow(2, bits - 1);
      if ((number & msb) == 0)
      {
        // msb isn't set, therefore positive
        return (long)number;
      }
      else
      {
        // With bits 8 and 0xFF, this is -(256 - 255) = -1.
        return ((-1) * (long)(max - number));
      }
    }
  }
}
