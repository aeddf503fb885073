/*
 * Power and performance index of a loading system come from its measured rows. The code tries an
 * exact temperature match first, then interpolation over the rows of the type, then linear
 * interpolation between Low and High rows by heating water flow. Both calculations follow the same
 * steps but end differently: missing data makes CalcLeistung throw, while CalcLeistungszahl
 * returns an invalid default.
 */
using QuareTix.Drawing;
using System;
using System.Linq;

namespace QuareTix.DiwaCalculations
{
  class LeistungsdatenLadesystem : AbstractLeistungsdaten
  {
    public override (bool isValid, double result) CalcLeistung(SpeicherPerformanceTyp typ, double T_zapfen, double T_heizen, double T_kaltwasser, bool vorwaermung, double T_speicher, double Vp_userDefined = 0)
    {
      // Only the -1 sentinel triggers the Low/High step. An invalid result with any other value is
      // returned directly.
      var result = CalcLeistungInternal(typ, T_zapfen, T_heizen);
      if (result.result != -1)
      {
        return result;
      }

      if (HasLowPerformanceData && HasHighPerformanceData)
      {
        (bool pLowValid, double pLow) = CalcLeistungInternal(SpeicherPerformanceTyp.Low, T_zapfen, T_heizen);
        (bool pHighValid, double pHigh) = CalcLeistungInternal(SpeicherPerformanceTyp.High, T_zapfen, T_heizen);
        double vpLow = GetHeatingWaterVolumeFlow(SpeicherPerformanceTyp.Low).SIValue;
        double vpHigh = GetHeatingWaterVolumeFlow(SpeicherPerformanceTyp.High).SIValue - vpLow;
        // With Low at 0.1 L/s, High at 0.3 L/s and a user flow of 0.2 L/s the factor is 0.5,
        // giving the midpoint of both powers. The user flow here replaces the flow stored in the
        // rows.
        if (vpHigh > VpMin_1LiterProStunde)
        {
          return (pLowValid && pHighValid, pLow + ((Vp_userDefined - vpLow) * (pHigh - pLow) / vpHigh));
        }

        return (false, pLow);
      }

      // Reached when the type has no rows and either Low or High data is missing.
      throw new NotImplementedException("Interpolation of heating volume flow not implemented.");

    }

    public override (bool isValid, double result) CalcLeistungszahl(SpeicherPerformanceTyp typ, double T_zapfen, double T_heizen, double T_kaltwasser, double Vp_userDefined = 0)
    {
      var result = CalcLeistungszahlInternal(typ, T_zapfen, T_heizen);
      if (result.result != -1)
      {
        return result;
      }
      if (HasLowPerformanceData && HasHighPerformanceData)
      {
        var cilow = CalcLeistungszahlInternal(SpeicherPerformanceTyp.Low, T_zapfen, T_heizen);
        var cihigh = CalcLeistungszahlInternal(SpeicherPerformanceTyp.High, T_zapfen, T_heizen);
        var vpLow = GetHeatingWaterVolumeFlow(SpeicherPerformanceTyp.Low).SIValue;
        var vpHigh = GetHeatingWaterVolumeFlow(SpeicherPerformanceTyp.High).SIValue - vpLow;
        if (vpHigh > VpMin_1LiterProStunde)
        {
          return (cilow.isValid && cihigh.isValid, cilow.result + ((Vp_userDefined - vpLow) * (cihigh.result - cilow.result) / vpHigh));
        }

        // Unlike the power calculation, a span of at most 1 L/h returns Low's index marked valid.
        return (true, cilow.result);
      }
      return (false, default);
    }

    private (bool isValid, double result) CalcLeistungInternal(SpeicherPerformanceTyp typ, double T_zapfen, double T_heizen)
    {
      var exactData = GetPerformanceData(typ, T_zapfen, T_heizen);
      if (exactData is object)
      {
        return (true, exactData.Dauerleistung.SIValue);
      }
      if (HasPerformanceData(typ))
      {
        var v = new VektorInterpolation(this.Where(ld => ld.PerformanceTyp == typ).Select(ld => new DrawingPoint3D(ld.Austrittstemperatur.SIValue, ld.Heizwassertemperatur.SIValue, ld.Dauerleistung.SIValue)), false);
        return v.Interpoliere(T_zapfen, T_heizen);
      }
      return (false, AbstractLeistungsdaten.InvalidValue);
    }

    private (bool isValid, double result) CalcLeistungszahlInternal(SpeicherPerformanceTyp typ, double T_zapfen, double T_heizen)
    {
      var exactData = GetPerformanceData(typ, T_zapfen, T_heizen);
      // An exact row is used only when its index is positive. A row without a stored index falls
      // through to interpolation over all rows of the type, with the index as the value.
      if (exactData is object && exactData.Leistungskennzahl.SIValue > 0)
      {
        return (true, exactData.Leistungskennzahl.SIValue);
      }
      if (HasPerformanceData(typ))
      {
        var v = new VektorInterpolation(this.Where(ld => ld.PerformanceTyp == typ).Select(ld => new DrawingPoint3D(ld.Austrittstemperatur.SIValue, ld.Heizwassertemperatur.SIValue, ld.Leistungskennzahl.SIValue)), false);
        return v.Interpoliere(T_zapfen, T_heizen);
      }
      return (false, AbstractLeistungsdaten.InvalidValue);
    }
  }
}
