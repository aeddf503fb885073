/*
 * Demand comes entirely from the model's daily profile, which writes its scaled values into
 * _bedarf.
 */
#region

using QuareTix.DiwaCalculations;

#endregion

namespace QuareTix.DiwaCalculations
{
  internal class Berechnungen_Tagesprofil
    : Berechnungen
  {
    protected override void CalculateEntnahmen()
    {
      _model.Bedarf_Tagesprofil.GetSkaliertenBedarf(_bedarf);
    }
  }
}
