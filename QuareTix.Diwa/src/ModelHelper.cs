/*
 * Checks and corrects the heating model of a Projekt. The NichtAusreichend checks compare storage
 * totals from model.Speicher and projekt.Berechnungen against required values in model.Heizen and
 * the profiles. The temperature checks walk chains of required orderings; each one warns with a
 * message box and then overwrites the offending value, so later checks see earlier corrections.
 * BerechnungsmodusFestlegen and FrageLeistungVolumenUebernehmen set the VolumenFix and LeistungFix
 * flags on model.Heizen and write the matching volume or power, in some cases after asking the
 * user.
 */
using System;
using System.Windows.Forms;
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations;
using MathHelperDiwa = QuareTix.DiwaCalculations.MathHelper;

namespace QuareTix.Diwa
{
  static class ModelHelper
  {
    /// <summary>
    /// Tolerance passed to every MathHelperDiwa temperature comparison in this class.
    /// </summary>
    const double eps = 0.001;

    internal static double MaxSchuettleistungFriwa(Projekt projekt)
    {
      var model = projekt.Model;
      // Divides Bedarf.MaxSteigung by Cp, Rho and the difference FriwaAustrittTemperatur minus
      // KaltwasserTemperatur; equal temperatures divide by zero and yield infinity or NaN rather
      // than an exception.
      return projekt.Profile.Bedarf.MaxSteigung.Wert / DiwaKonstanten.Cp / DiwaKonstanten.Rho /
             (model.Heizen.FriwaAustrittTemperatur.SIValue - model.Heizen.KaltwasserTemperatur.SIValue);
    }

    internal static double MaxZapfrate(Projekt projekt, double T_warmwasser)
    {
      var model = projekt.Model;
      // Same formula as MaxSchuettleistungFriwa, but with the caller's hot-water temperature,
      // which must be on the same SI scale as KaltwasserTemperatur.
      return projekt.Profile.Bedarf.MaxSteigung.Wert / DiwaKonstanten.Cp / DiwaKonstanten.Rho /
             (T_warmwasser - model.Heizen.KaltwasserTemperatur.SIValue);
    }

    internal static bool GesamtBereitschaftsVolumenNichtAusreichend(Model model)
    {
      return (model.Speicher.Bereitschaft.GesamtBereitschaftsvolumen < model.Heizen.Bereitschaft.Volumen.SIValue);
    }

    internal static bool GesamtVorwaermVolumenNichtAusreichend(Model model)
    {
      // With one storage, the preheating share is what remains beyond the standby volume: e.g.
      // 1000 total minus 600 standby leaves 400, too little for a required 500. Otherwise the
      // separate preheating storages' total volume is compared.
      if (model.Heizen.VorwaermungTyp == VorwaermungTyp.EinSpeicher)
        return ((model.Speicher.Bereitschaft.GesamtVolumen - model.Speicher.Bereitschaft.GesamtBereitschaftsvolumen) < model.Heizen.Vorwaermung.Volumen.SIValue);
      else
        return (model.Speicher.Vorwaermung.GesamtVolumen < model.Heizen.Vorwaermung.Volumen.SIValue);
    }

    internal static bool GesamtDauerleistungNichtAusreichend(Projekt projekt)
    {
      // Friwa systems compare against the heating line's BedarfMitVerlusten.MaxSteigung, other
      // systems against the required standby Leistung.
      if (projekt.Model.Heizen.Systemtyp == Systemtyp.Friwa)
        return projekt.Berechnungen.GesamtDauerleistungAllerSpeicher(false) < projekt.Profile.Heizlinie.BedarfMitVerlusten.MaxSteigung.Wert;
      else
        return projekt.Berechnungen.GesamtDauerleistungAllerSpeicher(false) < projekt.Model.Heizen.Bereitschaft.Leistung.SIValue;
    }

    internal static bool GesamtDauerleistungVorwaermungNichtAusreichend(Projekt projekt)
    {
      // Only Speichersystem is checked; for every other type the && short-circuits, so the result
      // is false and the preheating power is not computed.
      return ((projekt.Model.Heizen.Systemtyp == Systemtyp.Speichersystem) && (projekt.Berechnungen.GesamtDauerleistungAllerSpeicher(true) < projekt.Model.Heizen.Vorwaermung.MaxBeladungsleistung.SIValue));
    }

    internal static bool GesamtLeistungszahlNichtAusreichend(Projekt projekt)
    {
      // Precondition: Berechnungen must be a Berechnungen_Normalverteilung, since the as-cast
      // yields null otherwise and reading Bedarfskennzahl then throws.
      return ((projekt.Berechnungen.GesamtLeistungszahlAllerSpeicher < (projekt.Berechnungen as Berechnungen_Normalverteilung).Bedarfskennzahl));
    }

    internal static bool MinKapNichtRelevant(Projekt projekt)
    {
      var bereitVolumen = projekt.Model.Heizen.Bereitschaft.Volumen.SIValue;
      var mink = projekt.Profile.Heizlinie.Minimalkapazitaet;
      var bedarf = projekt.Profile.Bedarf;
      // Time of the interval before Minimalkapazitaet.Index, clamped at the start; e.g. StartTime
      // 0, Index 5 and Interval 60 give 240, and Index 0 gives 0.
      int btime = bedarf.StartTime + (Math.Max(0, mink.Index - 1)) * bedarf.Interval;
      // Not relevant when no standby volume is set, or when the minimum was not undercut and the
      // demand slope is zero at that time.
      return ((bereitVolumen == 0.0) || (!mink.Unterschritten && bedarf.SteigungUm(btime) == 0.0));
    }

    internal static bool BerechnungsmodusFestlegen(Projekt projekt, bool immerMitAbfrage)
    {
      var model = projekt.Model;
      var heizen = model.Heizen;
      // Both start values are computed before the early returns below, so these calculations run
      // even when the method returns false.
      double startLeistung = projekt.Berechnungen.CalculateStartLeistung();
      double startVolumen = projekt.Berechnungen.CalculateStartVolumen();

      // auf diese Logik soll es nicht vereinfacht angewendet werden
      if (model.NormalverteilungVereinfacht)
        return false;

      //setze, falls keine Änderung möglich bzw. nicht erlaubt
      if (heizen.VolumenFix || heizen.LeistungFix)
        return false;


      if (immerMitAbfrage || (Preferences.Options.IterationStartwert == IterationStartwert.Abfragedialog))
      {
        // Proposes the computed start values in user units, the volume with no decimals and the
        // power with one.
        var frageVorschlag = new DlgFrageErsterVorschlag()
        {
          OnOptionenAufrufen = Preferences.OptionenAnzeigen,
          StartVolumen = UnitConvert.ToUserValueWithDecimalPlaces(startVolumen, Quantity.Speichervolumen, 0),
          StartLeistung = UnitConvert.ToUserValueWithDecimalPlaces(startLeistung, Quantity.ThermischeLeistung, 1)
        };
        frageVorschlag.ShowDialog();
        // The dialog's single choice makes exactly one of the two flags true.
        heizen.VolumenFix = !frageVorschlag.LeistungFix;
        heizen.LeistungFix = frageVorschlag.LeistungFix;

        // Only the entry for the chosen quantity is read back, taken in that quantity's standard
        // unit and converted to SI; the other start value stays as computed.
        if (heizen.VolumenFix)
          startVolumen = UnitConvert.ToSIvalue(frageVorschlag.StartVolumen, UnitConvert.GetStandardUnit(Quantity.Speichervolumen));
        else
          startLeistung = UnitConvert.ToSIvalue(frageVorschlag.StartLeistung, UnitConvert.GetStandardUnit(Quantity.ThermischeLeistung));
      }
      else
      {
        // When the option names neither start value, both flags stay false and the volume start
        // value is written below.
        heizen.VolumenFix = Preferences.Options.IterationStartwert == IterationStartwert.Startvolumen;
        heizen.LeistungFix = Preferences.Options.IterationStartwert == IterationStartwert.Startleistung;
      }

      //setze Startwert auf die Leistung, wenn die Iteration die Leistung iterieren soll
      if (heizen.LeistungFix)
        heizen.Bereitschaft.Leistung.SIValueRounded = startLeistung;
      //setze Startwert auf das Volumen, wenn die Iteration das Volumen iterieren soll (Standard)
      else
        heizen.Bereitschaft.Volumen.SIValueRounded = startVolumen;

      return true;
    }

    /// <summary>
    /// Checks run in order, and each correction is visible to the next; every correction shows an
    /// OK-only warning and then overwrites the value. TemperaturChanged is called at the end
    /// whether or not anything changed. Under Normalverteilung, a yes to the question for
    /// temperatures over 45 °C resets the tap temperature to 318.15 K, which is 45 °C.
    /// </summary>
    internal static void PruefeUndSetzeZapfstellenTemperaturen(Zapfstelle zapfstelle, Model model)
    {
      var heizen = model.Heizen;

      // wenn Ruecklaufanhebung aktiviert ist und Zapftemperatur größer als 45 °C dann explizite Messagebox
      if (model.Berechnungsvariante == Berechnungsvariante.Normalverteilung && zapfstelle.Zapftemperatur.UserValue > 45.0 &&
          DialogResult.Yes == MessageBox.Show(DiwaCalculations.Properties.Resources.rs_DIN4708_TemperaturMax45GradFrageNachAnpassen, "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
        zapfstelle.Zapftemperatur.SIValue = 318.15;

      // Friwa chain: storage ≥ outlet ≥ tap temperature. Example: tap 60 °C, outlet 55 °C and
      // storage 58 °C raise the outlet to 60 °C, then the storage to 61 °C.
      if (heizen.Systemtyp == Systemtyp.Friwa)
      {
        // wenn FWA-Temperatur kleiner Zapftemperatur
        if (MathHelperDiwa.LessThan(heizen.FriwaAustrittTemperatur.SIValue, zapfstelle.Zapftemperatur.SIValue, eps))
        {
          MessageBox.Show(DiwaCalculations.Properties.Resources.rs_Friwa_AustrittstemperaturMussGroesserAlsMaxZapftemperaturSein, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          heizen.FriwaAustrittTemperatur.SIValue = zapfstelle.Zapftemperatur.SIValue;
        }
        if (MathHelperDiwa.LessThan(heizen.Bereitschaft.SpeicherTemperatur.SIValue, heizen.FriwaAustrittTemperatur.SIValue, eps))
        {
          MessageBox.Show(DiwaCalculations.Properties.Resources.rs_Friwa_SpeicherTemperaturMussGroesserAlsAustrittstemperaturSein, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          heizen.Bereitschaft.SpeicherTemperatur.SIValue = heizen.FriwaAustrittTemperatur.SIValue + 1;
        }
      }

      // wenn Zapftemperatur größer als Speichertemperatur, dann Nachfrage
      else
      {
        // Storage systems: the storage must reach the tap temperature, and the heating water must
        // be strictly above the storage, since LessThanOrEqual also corrects equal values to
        // storage + 1.
        if (MathHelperDiwa.LessThan(heizen.Bereitschaft.SpeicherTemperatur.SIValue, zapfstelle.Zapftemperatur.SIValue, eps))
        {
          MessageBox.Show(DiwaCalculations.Properties.Resources.rs_SpeichertemperaturMussGroesserAlsMaxZapftemperaturSein, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          heizen.Bereitschaft.SpeicherTemperatur.SIValue = zapfstelle.Zapftemperatur.SIValue;
        }

        if (MathHelperDiwa.LessThanOrEqual(heizen.Bereitschaft.HeizwasserTemperatur.SIValue, heizen.Bereitschaft.SpeicherTemperatur.SIValue, eps))
        {
          MessageBox.Show(DiwaCalculations.Properties.Resources.rs_HeizwasserTemperaturMussGroesserAlsSpeichertemperaturSein, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          heizen.Bereitschaft.HeizwasserTemperatur.SIValue = heizen.Bereitschaft.SpeicherTemperatur.SIValue + 1;
        }
      }

      zapfstelle.TemperaturChanged();
    }

    /// <summary>
    /// Same chains as PruefeUndSetzeZapfstellenTemperaturen, but checked against
    /// model.MaxBedarfZapftemperatur and followed by checks of the preheating stage when one
    /// exists.
    /// </summary>
    internal static void PruefeUndSetzeSystemTemperaturen(Model model)
    {
      var heizen = model.Heizen;

      if (heizen.Systemtyp == Systemtyp.Friwa)
      {
        // Friwa copies the standby storage temperature into the heating water before the checks
        // below run.
        heizen.Bereitschaft.HeizwasserTemperatur.SIValue = heizen.Bereitschaft.SpeicherTemperatur.SIValue;

        // wenn FWA-Temperatur kleiner Zapftemperatur
        if (MathHelperDiwa.LessThan(heizen.FriwaAustrittTemperatur.SIValue, model.MaxBedarfZapftemperatur, eps))
        {
          MessageBox.Show(DiwaCalculations.Properties.Resources.rs_Friwa_AustrittstemperaturMussGroesserAlsMaxZapftemperaturSein, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          heizen.FriwaAustrittTemperatur.SIValue = model.MaxBedarfZapftemperatur;
        }
        if (MathHelperDiwa.LessThan(heizen.Bereitschaft.SpeicherTemperatur.SIValue, heizen.FriwaAustrittTemperatur.SIValue, eps))
        {
          MessageBox.Show(DiwaCalculations.Properties.Resources.rs_Friwa_SpeicherTemperaturMussGroesserAlsAustrittstemperaturSein, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          heizen.Bereitschaft.SpeicherTemperatur.SIValue = heizen.FriwaAustrittTemperatur.SIValue + 1;
        }
      }

      else
      {
        if (MathHelperDiwa.LessThan(heizen.Bereitschaft.SpeicherTemperatur.SIValue, model.MaxBedarfZapftemperatur, eps))
        {
          MessageBox.Show(DiwaCalculations.Properties.Resources.rs_SpeichertemperaturMussGroesserAlsMaxZapftemperaturSein, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          heizen.Bereitschaft.SpeicherTemperatur.SIValue = model.MaxBedarfZapftemperatur;
        }

        if (MathHelperDiwa.LessThanOrEqual(heizen.Bereitschaft.HeizwasserTemperatur.SIValue, heizen.Bereitschaft.SpeicherTemperatur.SIValue, eps))
        {
          MessageBox.Show(DiwaCalculations.Properties.Resources.rs_HeizwasserTemperaturMussGroesserAlsSpeichertemperaturSein, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          heizen.Bereitschaft.HeizwasserTemperatur.SIValue = heizen.Bereitschaft.SpeicherTemperatur.SIValue + 1;
        }
      }
      if (heizen.VorwaermungTyp != VorwaermungTyp.Keine)
      {
        if (heizen.Systemtyp == Systemtyp.Friwa)
        {
          // Friwa likewise copies the preheating storage temperature into its heating water before
          // that value is checked.
          heizen.Vorwaermung.HeizwasserTemperatur.SIValue = heizen.Vorwaermung.SpeicherTemperatur.SIValue;
        }

        // Preheating chain: standby storage ≥ preheating storage ≥ Ruecklauftemperatur, and
        // preheating heating water ≥ preheating storage; corrections set the preheating storage 1
        // below standby or 1 above Ruecklauftemperatur.
        if (MathHelperDiwa.LessThan(heizen.Bereitschaft.SpeicherTemperatur.SIValue, heizen.Vorwaermung.SpeicherTemperatur.SIValue, eps))
        {
          MessageBox.Show(DiwaCalculations.Properties.Resources.rs_SpeichertemperaturBereitschaftMussGroesserVorwaermungSein, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          heizen.Vorwaermung.SpeicherTemperatur.SIValue = heizen.Bereitschaft.SpeicherTemperatur.SIValue - 1;
        }

        if (MathHelperDiwa.LessThan(heizen.Vorwaermung.SpeicherTemperatur.SIValue, heizen.Ruecklauftemperatur, eps))
        {
          MessageBox.Show(DiwaCalculations.Properties.Resources.rs_SpeichertemperaturMussGroesserAlsRuecklauftemperaturSein, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          heizen.Vorwaermung.SpeicherTemperatur.SIValue = heizen.Ruecklauftemperatur + 1;
        }

        if (MathHelperDiwa.LessThan(heizen.Vorwaermung.HeizwasserTemperatur.SIValue, heizen.Vorwaermung.SpeicherTemperatur.SIValue, eps))
        {
          MessageBox.Show(DiwaCalculations.Properties.Resources.rs_HeizwasserTemperaturMussGroesserAlsSpeichertemperaturSein, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          heizen.Vorwaermung.HeizwasserTemperatur.SIValue = heizen.Vorwaermung.SpeicherTemperatur.SIValue + 1;
        }
      }
    }

    /// <summary>
    /// Prüft, ob die Iteration für neue Werte gelaufen ist und fragt ggf. ob diese übernommen werden sollen
    /// </summary>
    internal static void FrageLeistungVolumenUebernehmen(Projekt projekt)
    {
      var model = projekt.Model;
      var heizen = model.Heizen;
      var berechnung = projekt.Berechnungen;

      // Values are offered for takeover only in the full Normalverteilung calculation, with a
      // storage selected and no preheating; otherwise nothing changes.
      if (model.NormalverteilungVereinfacht || model.Berechnungsvariante != Berechnungsvariante.Normalverteilung)
        return;

      // das folgende gilt nur falls ein Speicher ausgewählt ist
      if (!model.SpeicherAusgewaehlt)
        return;

      // falls Vorwärmung vorhanden wird keine Iteration ausgeführt
      if (heizen.VorwaermungTyp != VorwaermungTyp.Keine)
        return;
      // Both stay false when the user answers no, which leaves the model values and flags
      // untouched.
      var setzeVolumen = false;
      var setzeLeistung = false;

      // Friwa asks only about the volume and fixes the volume alone; other systems fix both and
      // also take GesamtDauerleistungAllerSpeicher(false) as the standby Leistung.
      if (heizen.Systemtyp == Systemtyp.Friwa)
      {
        if (DialogResult.Yes == MessageBox.Show(DiwaCalculations.Properties.Resources.rs_SollDasVolumenUebernommenWerden, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
        {
          heizen.VolumenFix = true;
          heizen.LeistungFix = false;
          setzeVolumen = true;
        }
      }
      else if (DialogResult.Yes == MessageBox.Show(DiwaCalculations.Properties.Resources.rs_SollenVolumenUndLeistungUebernommenWerden, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
      {
        heizen.VolumenFix = true;
        heizen.LeistungFix = true;
        setzeVolumen = true;
        setzeLeistung = true;
      }
      if (setzeVolumen)
        heizen.Bereitschaft.Volumen.SIValue = model.Speicher.Bereitschaft.GesamtBereitschaftsvolumen;

      if (setzeLeistung)
        heizen.Bereitschaft.Leistung.SIValue = berechnung.GesamtDauerleistungAllerSpeicher(false);
    }
  }
}
