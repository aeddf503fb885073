/*
 * Defines a fixed set of physical quantities, each tied to the unit its values are shown in.
 * UnitConvert reads StandardUnit to turn SI model values into displayed values and back. Since the
 * constructor is private, instances exist only as these static fields.
 */
namespace QuareTix.Common.UnitConversion
{
  /// <summary>
  /// A physical quantity. The model holds its values in SI; the user sees them in the standard unit.
  /// </summary>
  public sealed class Quantity
  {
    internal Unit StandardUnit { get; }

    private Quantity(Unit standardUnit)
    {
      StandardUnit = standardUnit;
    }

    public static readonly Quantity Temperatur = new Quantity(Unit.Celsius);
    public static readonly Quantity ThermischeLeistung = new Quantity(Unit.Kilowatt);
    public static readonly Quantity ThermischeEnergie = new Quantity(Unit.Kilowattstunde);
    /// <summary>
    /// Units created here also register in Unit's list, so FindSymbol can find "l", "h", "mm" and
    /// the others.
    /// </summary>
    public static readonly Quantity VolumenFluessigkeit = new Quantity(new Unit("l", 1E-3));
    /// <summary>
    /// This is the same instance as VolumenFluessigkeit, not a separate quantity.
    /// </summary>
    public static readonly Quantity Speichervolumen = VolumenFluessigkeit;
    public static readonly Quantity Bedarfsrate = new Quantity(Unit.LiterProMinute);
    public static readonly Quantity Bedarfsdauer = new Quantity(Unit.Minute);
    /// <summary>Shown as hh:mm.</summary>
    public static readonly Quantity Zeit = new Quantity(new Unit("h", 3600));
    public static readonly Quantity VolumenstromLuft = new Quantity(Unit.KubikmeterProStunde);
    public static readonly Quantity GeometrieMasz = new Quantity(new Unit("mm", 1E-3));
    public static readonly Quantity Flaeche = new Quantity(new Unit("m²", 1));
    public static readonly Quantity Laenge = new Quantity(new Unit("m", 1));
    public static readonly Quantity Laengenverlust = new Quantity(new Unit("W/m", 1));
    /// <summary>
    /// With factor 0.01, an SI value of 0.25 shows as 25.
    /// </summary>
    public static readonly Quantity Anteil = new Quantity(new Unit("%", 0.01));
    public static readonly Quantity Dimensionslos = new Quantity(new Unit("", 1));
  }
}
