using System.Collections.Generic;

namespace QuareTix.Common.UnitConversion
{
  /// <summary>
  /// A unit the user sees. A value in this unit converts to SI as value * factor + offset
  /// (the offset is needed for °C).
  /// </summary>
  public sealed class Unit
  {
    private static readonly List<Unit> _alle = new List<Unit>();
    private readonly double _faktor;
    private readonly double _offset;

    public string Symbol { get; }

    internal Unit(string symbol, double faktor, double offset = 0)
    {
      Symbol = symbol;
      _faktor = faktor;
      _offset = offset;
      _alle.Add(this);
    }

    public static readonly Unit Celsius = new Unit("°C", 1, 273.15);
    public static readonly Unit Kelvin = new Unit("K", 1);
    public static readonly Unit Joule = new Unit("J", 1);
    public static readonly Unit Wattstunden = new Unit("Wh", 3600);
    public static readonly Unit Kilowattstunde = new Unit("kWh", 3.6E6);
    public static readonly Unit Kilowatt = new Unit("kW", 1000);
    public static readonly Unit KubikmeterProStunde = new Unit("m³/h", 1.0 / 3600);
    public static readonly Unit LiterProStunde = new Unit("l/h", 1E-3 / 3600);
    public static readonly Unit LiterProMinute = new Unit("l/min", 1E-3 / 60);
    public static readonly Unit LiterProSekunde = new Unit("l/s", 1E-3);
    public static readonly Unit Minute = new Unit("min", 60);

    internal double ToSI(double wert) => wert * _faktor + _offset;

    internal double ToUser(double siWert) => (siWert - _offset) / _faktor;

    /// <summary>
    /// The unit with this symbol, or null when no unit has it.
    /// </summary>
    public static Unit FindSymbol(string symbol) => _alle.Find(u => u.Symbol == symbol);
  }
}
