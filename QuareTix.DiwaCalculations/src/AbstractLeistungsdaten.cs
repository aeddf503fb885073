/*
 * Holds the measured performance rows of a storage or heating system as a list and leaves the
 * power and performance-index calculations to each subclass. The base turns a calculated power
 * into derived quantities: a hot water volume flow from the rise from cold water to tapping
 * temperature, and a heating water temperature spread from the heating water flow. Rows are found
 * by performance type and, for exact hits, by outlet and heating water temperature within 0.001 in
 * SI units. Copying and equality work row by row in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.DiwaCalculations
{
  internal abstract class AbstractLeistungsdaten : System.Collections.Generic.List<SpeicherLeistungsdaten>
  {
    /// <summary>
    /// One litre per hour in cubic metres per second. Subclasses treat a Low-to-High heating flow
    /// span at or below this as too small to interpolate over.
    /// </summary>
    protected const double VpMin_1LiterProStunde = 2.7777777777777776E-07;
    /// <summary>
    /// Sentinel that the subclasses' internal lookups return when a type has no rows. Callers
    /// compare results against -1 to decide whether to fall back to Low/High interpolation.
    /// </summary>
    protected const double InvalidValue = -1d;
    public abstract (bool isValid, double result) CalcLeistung(SpeicherPerformanceTyp typ, double T_zapfen, double T_heizen, double T_kaltwasser, bool vorwaermung, double T_speicher, double Vp_userDefined = 0d);

    public abstract (bool isValid, double result) CalcLeistungszahl(SpeicherPerformanceTyp typ, double T_zapfen, double T_heizen, double T_kaltwasser, double Vp_userDefined = 0d);

    public double CalcHotWaterVolumeFlow(SpeicherPerformanceTyp typ, double T_zapfen, double T_heizen, double T_kaltwasser, double Vp_userDefined = 0d)
    {
      // Solves P = V·Cp·Rho·ΔT for V, with ΔT the rise from cold water to tapping temperature and
      // no preheating. Equal temperatures divide by zero and give an infinite or NaN double rather
      // than an exception.
      return CalcLeistung(typ, T_zapfen, T_heizen, T_kaltwasser, false, 0d, Vp_userDefined).result / DiwaKonstanten.Cp / (T_zapfen - T_kaltwasser) / DiwaKonstanten.Rho;
    }

    public FloatModelValue GetHeatingWaterVolumeFlow(SpeicherPerformanceTyp typ) => Find(s => s.PerformanceTyp == typ)?.Heizwasservolumenstrom;

    /// <summary>
    /// With rows for the type, the power at the default user flow is divided by that type's stored
    /// heating water flow. Otherwise the UserDefined calculation runs with the given flow and is
    /// divided by that same flow. Doubling the flow halves the spread.
    /// </summary>
    public double CalcSpreizung(SpeicherPerformanceTyp typ, double T_zapfen, double T_heizen, double T_kaltwasser, bool vorwaermung, double T_speicher,double vp_UserDefined)
    {
      if (HasPerformanceData(typ))
      {
        return (CalcLeistung(typ, T_zapfen, T_heizen, T_kaltwasser, vorwaermung, T_speicher).result / GetHeatingWaterVolumeFlow(typ).SIValue) / DiwaKonstanten.Cp / DiwaKonstanten.Rho;
      }
      return (CalcLeistung(SpeicherPerformanceTyp.UserDefined, T_zapfen, T_heizen, T_kaltwasser, vorwaermung, T_speicher, vp_UserDefined).result / vp_UserDefined / DiwaKonstanten.Cp / DiwaKonstanten.Rho);
    }

    public bool HasHighPerformanceData => HasPerformanceData(SpeicherPerformanceTyp.High);
    public bool HasLowPerformanceData => HasPerformanceData(SpeicherPerformanceTyp.Low);

    protected bool HasPerformanceData(SpeicherPerformanceTyp typ) => this.Any(s => s.PerformanceTyp == typ);

    protected SpeicherLeistungsdaten GetPerformanceData(SpeicherPerformanceTyp typ, double zapfTemperatur, double heizTemperatur)
    {
      IEnumerable<SpeicherLeistungsdaten> entryPerfTyp = this.Where(x => x.PerformanceTyp == typ);

      // Both temperatures must match within 0.001. The first matching row wins, and no match
      // yields null.
      IEnumerable<SpeicherLeistungsdaten> exactData = entryPerfTyp.Where(x => MathHelper.Equal(heizTemperatur, x.Heizwassertemperatur.SIValue, 0.001) && MathHelper.Equal(zapfTemperatur, x.Austrittstemperatur.SIValue, 0.001));

      if (!exactData.Any())
      {
        return null;
      }

      return exactData.First();
    }

    public bool HasPerformanceData(SpeicherPerformanceTyp typ, double zapfTemperatur, double heizTemperatur) => GetPerformanceData(typ, zapfTemperatur, heizTemperatur) is object;

    public void CopyTo(AbstractLeistungsdaten other)
    {
      other.Clear();
      other.AddRange(this.Select(x => x.Clone()));
    }

    /// <summary>
    /// Order-sensitive, so two lists holding the same rows in a different order compare unequal.
    /// </summary>
    public bool Equals(AbstractLeistungsdaten other)
    {
      if (ReferenceEquals(this, other))
      {
        return true;
      }
      else if (other is null)
      {
        return false;
      }
      else if (this.Count != other.Count)
      {
        return false;
      }

      for (int i = 0; i < Count; i++)
      {
        if (!this[i].Equals(other[i]))
        {
          return false;
        }
      }
      return true;
    }
  }
}
