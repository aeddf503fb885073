/*
 * Performance data for a system without performance rows. Both calculations throw
 * InvalidOperationException, so callers must not request power or index from it, while the
 * inherited lookup, copy and equality helpers remain usable.
 */
using System;

namespace QuareTix.DiwaCalculations
{
  class LeistungsdatenOhne : AbstractLeistungsdaten
  {
    public override (bool isValid, double result) CalcLeistung(SpeicherPerformanceTyp typ, double T_zapfen, double T_heizen, double T_kaltwasser, bool vorwaermung, double T_speicher, double Vp_userDefined = 0)
    {
      throw new InvalidOperationException();
    }

    public override (bool isValid, double result) CalcLeistungszahl(SpeicherPerformanceTyp typ, double T_zapfen, double T_heizen, double T_kaltwasser, double Vp_userDefined = 0)
    {
      throw new InvalidOperationException();
    }
  }
}
