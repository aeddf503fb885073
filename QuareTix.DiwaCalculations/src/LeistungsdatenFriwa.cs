/*
 * Computes power and performance index for a fresh water station. When FriwaInterpolation reports
 * its data usable, the interpolated volume flow is turned into power from the cold-to-tapping
 * temperature rise. Otherwise an older path tries an exact row, then interpolation over
 * temperatures, and finally linear interpolation between Low and High rows by heating water flow.
 * The performance index is found by bisection: the code searches for the N whose GetLeistung
 * matches that power within one percent.
 */
using QuareTix.Drawing;
using System;
using System.Linq;

namespace QuareTix.DiwaCalculations
{
  class LeistungsdatenFriwa : AbstractLeistungsdaten
  {
    public override (bool isValid, double result) CalcLeistung(SpeicherPerformanceTyp typ, double T_zapfen, double T_heizen, double T_kaltwasser, bool vorwaermung, double T_speicher, double Vp_userDefined = 0)
    {
      if (!HasPerformanceData(typ))
      {
        // Rows of the requested type must exist, even though FriwaInterpolation is then built from
        // all rows of the list.
        throw new ArgumentException("Leistungsberechnung Friwa nicht implementiert.");
      }
      var fi = new FriwaInterpolation(this);
      if (fi.Valid)
      {
        return (true, fi.InterpoliereVolumenstrom(T_heizen, T_zapfen) * DiwaKonstanten.Cp * DiwaKonstanten.Rho * (T_zapfen - T_kaltwasser));
      }

      // The fallback ignores T_kaltwasser and uses the user flow only in its Low/High step.
      return CalcLeistungAltesVerfahren(typ, T_zapfen, T_heizen, Vp_userDefined);
    }

    public override (bool isValid, double result) CalcLeistungszahl(SpeicherPerformanceTyp typ, double T_zapfen, double T_heizen, double T_kaltwasser, double Vp_userDefined = 0)
    {
      var lst = CalcLeistung(typ, T_zapfen, T_heizen, T_kaltwasser, false, 0d, Vp_userDefined);
      double Nmin = 0;
      double Nmax = 1000d;
      // Bisection on N over 0 to 1000 with at most 100 halvings. It assumes GetLeistung grows with
      // N, so a power above the target lowers the upper bound. The first probe is 500, then 250 or
      // 750. Midpoints always stay above 0, so N = 0, where y would divide by zero, is never
      // evaluated.
      for (int i = 0; i < 100; ++i)
      {
        var N = Nmin + ((Nmax - Nmin) / 2);
        var nLst = (GetLeistung(N) - lst.result) / lst.result;
        if (Math.Abs(nLst) < 0.01)
        {
          return (true, N);
        }
        if (nLst > 0)
        {
          Nmax = N;
        }
        else
        {
          Nmin = N;
        }
      }
      // Reached when no probe lands within 1 % after 100 halvings.
      return (false, default);
    }

    public double GetLeistung(double N)
    {
      double n = Math.Sqrt(Math.PI);

      double y = ((1.0 + Math.Sqrt(N)) / Math.Sqrt(N));
      double xmin = y * 2.440e-1 / 6.0;
      double xmax = y * 3.599 / 6.0;

      // 2/√π times an alternating odd-power series in xmin, in the same form as the error function
      // series. result2 repeats it for xmax.
      double result1 = 2.0 / n * (xmin - Math.Pow(xmin, 3) / 3 + Math.Pow(xmin, 5) / 10 - Math.Pow(xmin, 7) / 42 + Math.Pow(xmin, 9) / 216 - Math.Pow(xmin, 11) / 1320
        + Math.Pow(xmin, 13) / 9360 - Math.Pow(xmin, 15) / 75600 + Math.Pow(xmin, 17) / 685440 - Math.Pow(xmin, 19) / 2298240);

      double result2 = 2.0 / n * (xmax - Math.Pow(xmax, 3) / 3 + Math.Pow(xmax, 5) / 10 - Math.Pow(xmax, 7) / 42 + Math.Pow(xmax, 9) / 216 - Math.Pow(xmax, 11) / 1320
        + Math.Pow(xmax, 13) / 9360 - Math.Pow(xmax, 15) / 75600 + Math.Pow(xmax, 17) / 685440 - Math.Pow(xmax, 19) / 2298240);

      return 5820 * (N * result1 + Math.Sqrt(N) * result2) / 10 * 60;
    }

    private (bool isValid, double result) CalcLeistungAltesVerfahren(SpeicherPerformanceTyp typ, double T_zapfen, double T_heizen, double Vp_userDefined = 0)
    {
      var result = CalcLeistungInternal(typ, T_zapfen, T_heizen);
      // Any result other than the sentinel, valid or not, is returned as is.
      if (result.result != -1)
      {
        return result;
      }

      // Linear interpolation over heating water flow, where vpHigh holds the span above vpLow. For
      // example, Low at 0.1 L/s, High at 0.3 L/s and a user flow of 0.2 L/s give pLow + 0.5·(pHigh
      // − pLow). Outside the span the formula extrapolates.
      if (HasLowPerformanceData && HasHighPerformanceData)
      {
        (bool pLowValid, double pLow) = CalcLeistungInternal(SpeicherPerformanceTyp.Low, T_zapfen, T_heizen);
        (bool pHighValid, double pHigh) = CalcLeistungInternal(SpeicherPerformanceTyp.High, T_zapfen, T_heizen);
        double vpLow = GetHeatingWaterVolumeFlow(SpeicherPerformanceTyp.Low).SIValue;
        double vpHigh = GetHeatingWaterVolumeFlow(SpeicherPerformanceTyp.High).SIValue - vpLow;

        if (vpHigh > VpMin_1LiterProStunde)
        {
          return (pLowValid && pHighValid, pLow + ((Vp_userDefined - vpLow) * (pHigh - pLow) / vpHigh));
        }

        // A span of at most 1 L/h returns Low's power, marked invalid.
        return (false, pLow);
      }

      throw new NotImplementedException("Interpolation of heating volume flow not implemented.");
    }

    private (bool isValid, double result) CalcLeistungInternal(SpeicherPerformanceTyp typ, double T_zapfen, double T_heizen)
    {
      var exactData = GetPerformanceData(typ, T_zapfen, T_heizen);
      // An exact temperature match returns the stored continuous power. Otherwise all rows of the
      // type feed a 3-D interpolation, with outlet and heating temperature as coordinates and
      // power as the value.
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
  }
}
