using QuareTix.DiwaCalculations.Properties;
using System;

namespace QuareTix.DiwaCalculations
{
    internal static class MathHelper
    {

        /// <summary>
        /// Testet ob die Zahlen in einem engen relativen Epsilon-Kontext gleich sind.
        /// </summary>
        internal static bool Equal(this double a, double b)
        {
            return Equal(a, b, 1e-15);
        }

        internal static int Round(double value)
        {
            return (int)Math.Round(value);
        }

        /// <summary>
        /// Testet ob die Zahlen eine relative Differenz haben.
        /// </summary>
        internal static bool Equal(this double a, double b, double epsRelative)
        {
            double absA = Math.Abs(a);
            double absB = Math.Abs(b);
            double diff = Math.Abs(a - b);

            if (Double.IsNaN(absA) || Double.IsNaN(absB))
            {
                // NaN never compares equal, not even to itself.
                return false;             // some error values must always result in unequal
            }
            else
                if (a == b) return true;                    // shortcut, handles infinities
            else
                    if (a == 0 || b == 0 || absA + absB < 2.225e-308)
            {
                return diff < (epsRelative * 2.225e-308);       // a or b is zero or both are extremely close to it; relative error is less meaningful here
                                                                     // hier darf eine Abweichung maximal eine Größenordnung genauer sein als die Anforderung
            }
            else
            { // use relative error 
                // The difference is relative to the sum of magnitudes; Math.Min keeps an
                // overflowed infinite sum from turning the test into 0 < eps.
                return diff / Math.Min((absA + absB), double.MaxValue) < epsRelative;
            }
        }

        /// <summary>
        /// Wandelt die Zeit in ein String
        /// </summary>
        internal static string FormatTime(this int value, bool withSeconds = false)
        {
            // Seconds to hh:mm; a negative value keeps its sign. Example: 3725 gives "01:02", or
            // "01:02:05" with seconds.
            string prefix = value < 0 ? "-" : String.Empty;

            value = Math.Abs(value);

            int stunden = value / 60 / 60;
            int minuten = value %3600 / 60;
            int sekunden = value % 60;
            if(withSeconds)
            {
                return prefix + String.Format("{0:d2}:{1:d2}:{2:d2}", stunden, minuten, sekunden);
            }
            else
            {
                return prefix + String.Format("{0:d2}:{1:d2}", stunden, minuten);
			}
        }
        internal static int GetTime(string text)
        {
            string[] parts = text.Split(':');
            try
            {
                // Parses "h:mm" or "h:mm:ss" into seconds; any malformed input gives 0.
                bool negativ = parts[0].Trim().StartsWith("-");
                int zeit = 3600 * Math.Abs(int.Parse(parts[0])) + 60 * int.Parse(parts[1]);
                if (parts.Length == 3)
                    zeit += int.Parse(parts[2]);
                return negativ ? -zeit : zeit;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Euclid's greatest common divisor.
        /// </summary>
        internal static int GGT(int a, int b)
        {
            if (b == 0)
                return a;
            return GGT(b, a % b);
        }

		internal static bool GreaterThan(double a, double b, double eps)
        {
			return (a - b) >= eps;
        }


		internal static bool LessThan(double a, double b, double eps)
        {
			return (b - a) >= eps;
        }

		internal static bool GreaterThanOrEqual(double a, double b, double eps)
        {
			// The eps here is used both as an absolute margin and as a relative tolerance.
			return GreaterThan(a, b, eps) || Equal(a, b, eps);
        }

		internal static bool LessThanOrEqual(double a, double b, double eps)
        {
			return LessThan(a, b, eps) || Equal(a, b, eps);
        }
	}
}
