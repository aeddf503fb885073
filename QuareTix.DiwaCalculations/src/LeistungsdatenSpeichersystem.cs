/*
 * Computes power and performance index of a storage system. Power comes from an exact row or,
 * failing that, from a WTIteration started at a reference row and moved to the requested
 * temperatures, with Low/High interpolation by heating water flow as the last step. The
 * performance index scales the reference row's stored index by the ratio of power at the requested
 * conditions to power at the reference conditions, reduced by half the storage share. That share
 * depends on the volume supplied by the constructor's delegate. Reference rows prefer 353.15 K
 * heating and 318.15 K outlet, that is 80 °C and 45 °C.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.DiwaCalculations
{
  class LeistungsdatenSpeichersystem : AbstractLeistungsdaten
  {
    /// <summary>
    /// Invoked on every index calculation, so the volume current at that moment is used.
    /// </summary>
    private readonly Func<double> _getVolumen;

    public LeistungsdatenSpeichersystem(Func<double> getVolumen)
    {
      _getVolumen = getVolumen;
    }

    public override (bool isValid, double result) CalcLeistung(SpeicherPerformanceTyp typ, double T_zapfen, double T_heizen, double T_kaltwasser, bool vorwaermung, double T_speicher, double Vp_userDefined = 0)
    {
      // With preheating, the storage temperature stands in for the tapping temperature in every
      // following lookup, including the Low/High step.
      if(vorwaermung)
      {
        T_zapfen = T_speicher;
      }
      var result = CalcLeistungInternal(typ, T_zapfen, T_heizen);
      if (result.result != -1)
      {
        return result;
      }

      if (HasLowPerformanceData && HasHighPerformanceData)
      {
        (bool valueLowValid, double valueLow) = CalcLeistungInternal(SpeicherPerformanceTyp.Low, T_zapfen, T_heizen);
        (bool valueHighValid, double valueHigh) = CalcLeistungInternal(SpeicherPerformanceTyp.High, T_zapfen, T_heizen);
        double vpLow = GetHeatingWaterVolumeFlow(SpeicherPerformanceTyp.Low).SIValue;
        double vpHigh = GetHeatingWaterVolumeFlow(SpeicherPerformanceTyp.High).SIValue - vpLow;
        if (vpHigh > VpMin_1LiterProStunde)
        {
          return ((valueLowValid && valueHighValid), valueLow + ((Vp_userDefined - vpLow) * (valueHigh - valueLow) / vpHigh));
        }

        return (false, valueLow);
      }
      if(result.result == -1)
      {
        return (false, 0);
      }

      return result;
    }

    public override (bool isValid, double result) CalcLeistungszahl(SpeicherPerformanceTyp typ, double T_zapfen, double T_heizen, double T_kaltwasser, double Vp_userDefined = 0)
    {
      var result = CalcLeistungszahlInternal(typ, T_zapfen, T_heizen);
      if (result.isValid)
      {
        return (true, result.result);
      }
      // An invalid result other than the sentinel is passed on and flagged invalid. Only -1
      // reaches the Low/High step, whose result is flagged valid whatever the Low and High
      // validity.
      if(result.result != -1)
      {
        return (false, result.result);
      }
      if (HasLowPerformanceData && HasHighPerformanceData)
      {
        var ciLow = CalcLeistungszahlInternal(SpeicherPerformanceTyp.Low, T_zapfen, T_heizen).result;
        var ciHigh = CalcLeistungszahlInternal(SpeicherPerformanceTyp.High, T_zapfen, T_heizen).result;
        var vpLow = GetHeatingWaterVolumeFlow(SpeicherPerformanceTyp.Low).SIValue;
        var vpHigh = GetHeatingWaterVolumeFlow(SpeicherPerformanceTyp.High).SIValue - vpLow;
        if (vpHigh > VpMin_1LiterProStunde)
        {
          return (true, ciLow + ((Vp_userDefined - vpLow) * (ciHigh - ciLow) / vpHigh));
        }

        return (true, ciLow);
      }

      return (false, default);
    }

    private (bool isValid, double result) CalcLeistungInternal(SpeicherPerformanceTyp typ, double T_zapfen, double T_heizen)
    {
      var exactData = GetPerformanceData(typ, T_zapfen, T_heizen);
      if (exactData is object)
      {
        // A stored power below 1 W counts as no data and returns the sentinel, which pushes
        // CalcLeistung into the Low/High step.
        if (exactData.Dauerleistung.SIValue < 1)
        {
          return (false, -1);
        }
        return (true, exactData.Dauerleistung.SIValue);
      }

      if (HasPerformanceData(typ))
      {
        // The iteration starts from the reference row chosen by the two-argument
        // GetPerformanceData and 283.15 K (10 °C), then moves to the requested temperatures. A NaN
        // power falls back to the reference row's power, flagged invalid.
        var wt = new WTIteration();
        wt.Init(GetPerformanceData(typ, T_zapfen), 283.15);
        wt.ChangeTemperatures(T_zapfen, T_heizen);
        if (double.IsNaN(wt.P))
        {
          return (false, GetPerformanceData(typ, T_zapfen).Dauerleistung.SIValue);
        }
        return (true, wt.P);
      }
      return (false, AbstractLeistungsdaten.InvalidValue);
    }


    private (bool isValid, double result) CalcLeistungszahlInternal(SpeicherPerformanceTyp typ, double T_zapfen, double T_heizen)
    {
      if (HasPerformanceData(typ))
      {
        // With the preference set, the index is always judged at a 318.15 K (45 °C) outlet;
        // otherwise at the requested outlet temperature.
        double T45Grad = CalculationPreferences.SimParameters.ZapftemperaturImmer45C ? 45 + 273.15 : T_zapfen;

        var exactData = this.Where(x => x.PerformanceTyp == typ).Where(x => MathHelper.Equal(353.15, x.Heizwassertemperatur.SIValue, 0.001) && MathHelper.Equal(318.15, x.Austrittstemperatur.SIValue, 0.001)).FirstOrDefault();
        if(exactData == null)
        {
          exactData = GetPerformanceData(typ, T45Grad);
        }

        // pN is the power at the reference row's own temperatures, so the lookup normally hits
        // that row exactly.
        double pN = CalcLeistungInternal(typ, exactData.Austrittstemperatur.SIValue, exactData.Heizwassertemperatur.SIValue).result;
        (bool isValid, double value) = CalcLeistungInternal(typ, T45Grad, T_heizen);
        if (!isValid)
        {
          return (false, exactData.Leistungskennzahl.SIValue);
        }
        double Wsp = 5.82 * exactData.Leistungskennzahl.SIValue * (1.0 + Math.Sqrt(exactData.Leistungskennzahl.SIValue)) / Math.Sqrt(exactData.Leistungskennzahl.SIValue) * 3600 * 1000.0;   //spezifische "Masse" 1 W/K/sqrt(W/K) in Ws/sqrt(Ws)
        double Wsp_speicher = _getVolumen.Invoke() * DiwaKonstanten.Rho * 50 * DiwaKonstanten.Cp / Wsp;   //Schichtung Unterschied heiß zu kalt ca 50 K
        double halberSpeicheranteil = 0.5 * Wsp_speicher;
        // x compares the requested power to the reference power, and the half storage share is
        // then subtracted from x or from its inverse. Example: with index 2 and half share 0.2, x
        // = 1.5 gives 2·1.3 = 2.6, while x = 0.5 inverts to 2, becomes 1.8 and gives 2/1.8 ≈ 1.11.
        double x = value / pN;
        if (MathHelper.Equal(x, 1.0, 0.001))
        {
          return (true, exactData.Leistungskennzahl.SIValue);
        }

        // For x above 1, the index is multiplied by the reduced ratio while that ratio stays above
        // 1 and divided by it otherwise. For x below 1, the inverse is used with the two
        // operations swapped.
        if (x > 1.0)
        {
          if (x - halberSpeicheranteil > 1.0)
          {
            return (true, exactData.Leistungskennzahl.SIValue * (x - halberSpeicheranteil));
          }
          return (true, exactData.Leistungskennzahl.SIValue / (x - halberSpeicheranteil));
        }
        x = 1.0 / x;
        if (x - halberSpeicheranteil > 1.0)
        {
          return (true, exactData.Leistungskennzahl.SIValue / (x - halberSpeicheranteil));
        }

        return (true, exactData.Leistungskennzahl.SIValue * (x - halberSpeicheranteil));
      }
      return (false, AbstractLeistungsdaten.InvalidValue);
    }

    /// <summary>
    /// Fallback chain for the reference row: first 353.15 K heating with the given outlet, then
    /// 353.15 K with a 318.15 K outlet, then any row with a 318.15 K outlet, then the first row of
    /// the type. First throws when the type has no rows, so callers check HasPerformanceData
    /// beforehand.
    /// </summary>
    private SpeicherLeistungsdaten GetPerformanceData(SpeicherPerformanceTyp typ, double T_zapfen)
    {
      IEnumerable<SpeicherLeistungsdaten> entryPerfTyp = this.Where(x => x.PerformanceTyp == typ);

      IEnumerable<SpeicherLeistungsdaten> exactData = entryPerfTyp.Where(x => MathHelper.Equal(353.15, x.Heizwassertemperatur.SIValue, 0.001) && MathHelper.Equal(T_zapfen, x.Austrittstemperatur.SIValue, 0.001));
      if (exactData.Any())
      {
        return exactData.First();
      }

      exactData = entryPerfTyp.Where(x => MathHelper.Equal(353.15, x.Heizwassertemperatur.SIValue, 0.001) && MathHelper.Equal(318.15, x.Austrittstemperatur.SIValue, 0.001));
      if (exactData.Any())
      {
        return exactData.First();
      }

      exactData = entryPerfTyp.Where(x => MathHelper.Equal(318.15, x.Austrittstemperatur.SIValue, 0.001));
      if (exactData.Any())
      {
        return exactData.First();
      }

      return entryPerfTyp.First();
    }
  }
}
