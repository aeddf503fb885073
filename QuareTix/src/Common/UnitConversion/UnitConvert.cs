/*
 * Converts SI values through a unit's factor and offset into the numbers the user sees, and
 * formats them as text. Quantity overloads first resolve to the quantity's standard unit. Every
 * formatting path ends in Format, which uses the current culture unless a provider is given.
 * WithGroupSeparator is one static switch shared by all callers, and it picks the N or F format.
 */
using System;
using System.Globalization;

namespace QuareTix.Common.UnitConversion
{
  /// <summary>
  /// Converts SI values to the user's units and back, and formats them in the current culture.
  /// </summary>
  public static class UnitConvert
  {
    /// <summary>
    /// Formatted values get thousands separators (e.g. 1.500 l) while this is true.
    /// </summary>
    public static bool WithGroupSeparator { get; set; } = true;

    public static Unit GetStandardUnit(Quantity quantity) => quantity.StandardUnit;

    public static double ToSIvalue(double userValue, Unit unit) => unit.ToSI(userValue);

    /// <summary>
    /// Text that cannot be read as a number in the current culture counts as 0.
    /// </summary>
    public static double ToSIvalue(string userText, Unit unit)
    {
      // The TryParse result is ignored, so empty or unreadable text leaves wert at 0. With °C that
      // becomes 273.15 in SI, not 0.
      double.TryParse(userText, NumberStyles.Any, CultureInfo.CurrentCulture, out double wert);
      return unit.ToSI(wert);
    }

    public static double ToUserValue(this double siValue, Unit unit) => unit.ToUser(siValue);

    public static string ToUserValueWithDecimalPlaces(this double siValue, Quantity quantity, int decimalPlaces, IFormatProvider formatProvider = null)
      => Format(quantity.StandardUnit.ToUser(siValue), decimalPlaces, formatProvider);

    public static string ToUserValueWithDecimalPlaces(this double siValue, Unit unit, int decimalPlaces)
      => Format(unit.ToUser(siValue), decimalPlaces);

    public static string ToUserValueAndUnitWithDecimalPlaces(this double siValue, Quantity quantity, int decimalPlaces = 0)
      => ToUserValueAndUnitWithDecimalPlaces(siValue, quantity.StandardUnit, decimalPlaces);

    public static string ToUserValueAndUnitWithDecimalPlaces(this double siValue, Unit unit, int decimalPlaces)
      => Format(unit.ToUser(siValue), decimalPlaces) + " " + unit.Symbol;

    public static void ToUserValueAndUnitWithDecimalPlaces(this double siValue, Quantity quantity, int decimalPlaces, out string wert, out string einheit)
    {
      wert = ToUserValueWithDecimalPlaces(siValue, quantity, decimalPlaces);
      einheit = quantity.StandardUnit.Symbol;
    }

    public static string ToUserValueWithSignificantPlaces(this double siValue, Quantity quantity, int places)
    {
      double wert = quantity.StandardUnit.ToUser(siValue);
      // Log10 of zero is negative infinity and NaN or infinity have no magnitude, so these values
      // skip the rounding and are formatted with no decimals.
      if (wert == 0 || double.IsNaN(wert) || double.IsInfinity(wert))
        return Format(wert, 0);
      // Rounds to the given number of significant digits: 12345 with 3 gives 12300, 0.012345 gives 0.0123.
      int stellen = places - 1 - (int)Math.Floor(Math.Log10(Math.Abs(wert)));
      // Example, 0.012345 with places 3: Log10 is about -1.91 and its floor is -2, so stellen = 3
      // - 1 + 2 = 4. Then 0.012345 * 10^4 = 123.45 rounds to 123, and dividing back gives 0.0123
      // shown with 4 decimals.
      double skala = Math.Pow(10, stellen);
      // For values of 1000 or more with 3 places, stellen is negative, and Math.Max turns that
      // into 0 decimals.
      return Format(Math.Round(wert * skala) / skala, Math.Max(0, stellen));
    }

    public static string ToUserValueAndUnitWithSignificantPlaces(this double siValue, Quantity quantity, int places)
      => ToUserValueWithSignificantPlaces(siValue, quantity, places) + " " + quantity.StandardUnit.Symbol;

    public static void ToUserValueAndUnitWithSignificantPlaces(this double siValue, Quantity quantity, int places, out string wert, out string einheit)
    {
      wert = ToUserValueWithSignificantPlaces(siValue, quantity, places);
      einheit = quantity.StandardUnit.Symbol;
    }

    /// <summary>
    /// decimalPlaces is appended as the digit count, e.g. "N2" or "F2". A null provider falls back
    /// to CurrentCulture, so separators follow the user's settings.
    /// </summary>
    private static string Format(double wert, int decimalPlaces, IFormatProvider formatProvider = null)
      => wert.ToString((WithGroupSeparator ? "N" : "F") + decimalPlaces, formatProvider ?? CultureInfo.CurrentCulture);
  }
}
