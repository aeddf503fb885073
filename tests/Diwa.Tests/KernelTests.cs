using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations;
using Xunit;

namespace Diwa.Tests
{
  /// <summary>
  /// The calculation kernel as the program drives it: a Model, Berechnungen created for the variant
  /// (Projekt.InitBerechnungen), then Berechnungen.Calculate. CalculationPreferences is static, so
  /// everything touching it stays in this one class (xunit runs a class's tests one after another).
  /// </summary>
  public class KernelTests
  {
    private class Logger : IModelErrorLogger
    {
      public readonly List<string> Meldungen = new List<string>();
      public void ValueMustBeGreaterThanOrEqualTo(string actualValue, string minValue, string name) => Meldungen.Add($"{name}: {actualValue} < {minValue}");
      public void ValueMustBeLessThanorEqualTo(string actualValue, string maxValue, string name) => Meldungen.Add($"{name}: {actualValue} > {maxValue}");
    }

    private class OhneOberflaeche : IBerechnungenUI
    {
      /// <summary>When set, a progress update waits this long while the search tasks go on, then cancels as the dialog's button does.</summary>
      public int? AbbrechenNachMs;
      private IterationCancelEvent _abbrechen;
      public void LockUI(bool locked) { }
      public void StartIterationProgress(string caption, IterationCancelEvent CancelIterationHandler) => _abbrechen = CancelIterationHandler;
      public void UpdateIterationProgress(string txt1, string txt2 = "")
      {
        if (AbbrechenNachMs == null) return;
        Thread.Sleep(AbbrechenNachMs.Value);
        _abbrechen();
      }
      public void CloseIterationProgress() { }
    }

    private readonly Logger _log = new Logger();
    private readonly OhneOberflaeche _oberflaeche = new OhneOberflaeche();
    private readonly SimulationParameters _simulation = new SimulationParameters();

    public KernelTests()
    {
      // As MainPresenter does at start-up.
      CalculationPreferences.Init(_simulation, _oberflaeche, false);
    }

    /// <summary>
    /// Like ProjektManager/Projekt: model, profile, Berechnungen for the variant, demand step.
    /// </summary>
    private (Model, Profile, Berechnungen) Projekt(Berechnungsvariante variante, Action<Model> aufbau)
    {
      var model = new Model(_log);
      model.Berechnungsvariante = variante;
      aufbau(model);
      model.SetKaltwasserTemperatur(283.15);
      var profile = new Profile(model);
      var berechnungen = Berechnungen.CreateBerechnungen(variante, model, profile);
      berechnungen.Calculate(Berechnungsschritt.Bedarf);
      return (model, profile, berechnungen);
    }

    private static void MitKultur(string name, Action aktion)
    {
      var alt = CultureInfo.CurrentCulture;
      CultureInfo.CurrentCulture = new CultureInfo(name);
      try { aktion(); }
      finally { CultureInfo.CurrentCulture = alt; }
    }

    #region Bedarf je Berechnungsvariante

    [Fact]
    public void Bedarf_Normalverteilung_aus_Wohnungsgruppe()
    {
      // Default project: one flat with one NB1 bath tub (5.698 kWh) gives N = 5698 Wh / 5820 Wh.
      var (model, profile, berechnungen) = Projekt(Berechnungsvariante.Normalverteilung, m => m.Bedarf_Normalverteilung.Init());

      Assert.Equal(5698.0 / 5820.0, ((Berechnungen_Normalverteilung)berechnungen).Bedarfskennzahl, 6);
      Assert.True(profile.Bedarf.IsValid);
      Assert.True(profile.Bedarf.Last > 0);
    }

    [Fact]
    public void Drei_kleine_Zapfstellen_im_Bad_setzen_ein_fehlendes_Bidet_an()
    {
      Raum bad = null;
      Projekt(Berechnungsvariante.Normalverteilung, m =>
      {
        m.Bedarf_Normalverteilung.Init();
        bad = m.Bedarf_Normalverteilung.Wohnungsgruppen[0].Raeume[0];
        for (int i = 0; i < 3; i++)
          bad.Zapfstellen.Add(Zapfstelle.Create(_log, ZapfstellenTyp.Waschtisch_WT), 283.15);
      });

      Assert.Single(bad.Zapfstellen, z => z.Typ == ZapfstellenTyp.Bidet_BD && !z.Aktiv);
    }

    [Fact]
    public void Bedarf_NormalverteilungAbweichend_verteilt_Gesamtbedarf_der_Bedarfseinheit()
    {
      Zapfstelle dusche = null;
      var (model, profile, _) = Projekt(Berechnungsvariante.NormalverteilungAbweichend, m =>
      {
        var einheit = m.Bedarf_NormalverteilungAbweichend.AddDemandUnit();
        einheit.Nutzeranzahl.SIValue = 10;
        dusche = Zapfstelle.Create(_log, ZapfstellenTyp.DuscheNormalbrause_BRN);
        einheit.Zapfstellen.Add(dusche, 283.15);
      });

      // 10 users of the largest tap point, spread over the seven bars of one 3 h period.
      Assert.Equal(1.0, profile.Bedarf.Last / (10 * dusche.VerbrauchEnergie.SIValue), 3);
      Assert.InRange(profile.Bedarf.LastChange(1), 3 * 3600 - 60, 3 * 3600 + 60);
    }

    [Fact]
    public void Bedarf_Seriell_reiht_Nutzer_mit_Pause()
    {
      Zapfstelle dusche = null;
      var (model, profile, _) = Projekt(Berechnungsvariante.Seriell, m =>
      {
        dusche = Zapfstelle.Create(_log, ZapfstellenTyp.DuscheNormalbrause_BRN);
        dusche.Nutzeranzahl.SIValue = 3;
        m.Bedarf_Seriell.Zapfstellen.Add(dusche, 283.15);
      });

      // Three showers of 6 min, one after another with 5 min pause: the last ends at 32 min.
      Assert.Equal(3 * dusche.VerbrauchEnergie.SIValue, profile.Bedarf.Last, 3);
      Assert.Equal(3 * 360 + 2 * 300, profile.Bedarf.LastChange(1));
    }

    [Fact]
    public void Bedarf_Komplex_zaehlt_nur_gueltige_Zapfprofile()
    {
      Zapfstelle dusche = null;
      var (model, profile, _) = Projekt(Berechnungsvariante.Komplex, m =>
      {
        dusche = m.Bedarf_Komplex.AddZapfstelle(283.15, ZapfstellenTyp.DuscheNormalbrause_BRN);
        dusche.ParalleleVerbraucher.SIValue = 2;
        foreach (var (start, nutzer) in new[] { (9 * 3600, 2), (12 * 3600, 1), (17 * 3600 + 55 * 60, 1) })
        {
          var zp = dusche.AddZapfprofil();
          zp.Startzeit.SIValue = start;
          zp.Nutzeranzahl.SIValue = nutzer;
        }
      });

      // The 17:55 draw-off would end after 18:00 and is left out.
      Assert.Equal(3 * dusche.VerbrauchEnergie.SIValue, profile.Bedarf.Last, 3);
      Assert.False(dusche.Zapfprofile[2].IsValid);
      Assert.Equal(8 * 3600, profile.Bedarf.StartTime);
    }

    [Fact]
    public void Bedarf_Tagesprofil_aus_dp_Datei()
    {
      string ordner = Path.Combine(Path.GetTempPath(), "KernelTests_" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(ordner);
      try
      {
        string datei = Path.Combine(ordner, "Klein.dp");
        File.WriteAllText(datei, "Name = Klein\nIntervall (s) = 3600\nStartzeit (s) = 21600\nInkl. Verteilverlusten = 1\nEinheit = kWh\n0\n1.5\n4\n");
        var (model, profile, _) = Projekt(Berechnungsvariante.Tagesprofil, m =>
        {
          m.Bedarf_Tagesprofil.Profil.FullPath = datei;
          m.Bedarf_Tagesprofil.Profil.Load();
          m.Bedarf_Tagesprofil.SkalierungFaktor.SIValue = 2;
        });

        // 4 kWh cumulated by 09:00, scaled by 2.
        Assert.Equal(8 * 3.6E6, profile.Bedarf.Last, 3);
        Assert.Equal(6 * 3600, profile.Bedarf.StartTime);
        Assert.Equal(8 * 3.6E6, model.Bedarf_Tagesprofil.SkalierungGesamtbedarf.SIValue, 3);
      }
      finally
      {
        Directory.Delete(ordner, true);
      }
    }

    [Fact]
    public void Datenreihe_Einfuegen_Verlaengern_und_Csv()
    {
      var reihe = new Dataseries("Bedarf", 60);
      reihe.Add(0); reihe.Add(0); reihe.Add(0);
      Assert.Equal((0.0, 0.0), (reihe.Max, reihe.MaxSteigung.Wert));
      // A draw inserted after Max and the peak slope were read shows in both.
      reihe.Insert(60, 60, 3600);
      Assert.Equal((3600.0, 60.0), (reihe.Max, reihe.MaxSteigung.Wert));

      // Extending 20 s past the end reaches that time.
      int ende = reihe.StopTime + 20;
      reihe.ZeitErweitern(ende);
      Assert.True(reihe.StopTime >= ende);

      // The export into the caller's text: the header and a line per interval.
      var text = new System.Text.StringBuilder();
      reihe.GetCsvData(text, 3.6e6, 0);
      Assert.Equal(reihe.Count, text.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Length);
    }

    #endregion

    #region Heizen und Speicher

    /// <summary>
    /// A catalogue entry as DataModule.LadeAlleSpeicher reads it: 300 l drinking-water tank, 200 l
    /// standby part, 30 kW continuous output at 80 °C heating water and 45 °C outlet.
    /// </summary>
    private static DbSpeicher Katalogspeicher()
    {
      var doc = new XmlDocument();
      doc.LoadXml(
        "<Speicher><Baureihe>Test 300</Baureihe><DatanormNummer>4711</DatanormNummer><BildDateiname>leer.png</BildDateiname>" +
        "<Solar>0</Solar><Typ>1</Typ><Volumen>300</Volumen><Bereitschaftsvolumen>200</Bereitschaftsvolumen>" +
        "<Bereitschaftsverluste>1.9</Bereitschaftsverluste><Aufstellung>1</Aufstellung>" +
        "<FlaecheWT1>1.3</FlaecheWT1><FlaecheWT2>0</FlaecheWT2><FlaecheWT3>0</FlaecheWT3>" +
        "<EinbringBreite>650</EinbringBreite><EinbringHoehe>1750</EinbringHoehe><EinbringTiefe>650</EinbringTiefe>" +
        "<Leistungsdaten><Punkt><PerformanceTyp>1</PerformanceTyp><Leistungskennzahl>3.2</Leistungskennzahl>" +
        "<Dauerleistung>30</Dauerleistung><HeizwasserVolumenstrom>2.6</HeizwasserVolumenstrom>" +
        "<HeizwasserTemperatur>80</HeizwasserTemperatur><WarmwasserTemperatur>45</WarmwasserTemperatur></Punkt></Leistungsdaten></Speicher>");
      var speicher = new DbSpeicher();
      speicher.LoadFromXml(doc.DocumentElement);
      return speicher;
    }

    [Fact]
    public void Heizen_und_Speicher_mit_Katalogspeicher()
    {
      var (model, profile, berechnungen) = Projekt(Berechnungsvariante.Normalverteilung, m => m.Bedarf_Normalverteilung.Init());

      // Heating page with start value "volume" (ModelHelper.BerechnungsmodusFestlegen): the kernel
      // searches the output for the fixed volume.
      model.Heizen.VolumenFix = true;
      model.Heizen.Bereitschaft.Volumen.SIValueRounded = berechnungen.CalculateStartVolumen();
      berechnungen.Calculate(Berechnungsschritt.Bedarf, Berechnungsschritt.Heizen);

      Assert.True(profile.Heizlinie.IsValid);
      Assert.True(profile.Heizlinie.Ok);
      // A storage system's exchanger delivers less as the tank warms, so its rated output lies
      // above the effective output found.
      Assert.True(model.Heizen.Bereitschaft.Leistung.SIValue > 0);
      Assert.True(model.Heizen.Bereitschaft.NennleistungWT > model.Heizen.Bereitschaft.Leistung.SIValue);
      Assert.True(berechnungen.ValidResults);

      // Storage page: the catalogue tank is added as a copy and the storage curve is calculated.
      model.Speicher.Bereitschaft.Add(Katalogspeicher().Clone());
      berechnungen.Calculate(Berechnungsschritt.Speicher);

      Assert.Equal(30000, berechnungen.GesamtDauerleistungAllerSpeicher(false), 6);
      Assert.Equal(3.2, berechnungen.GesamtLeistungszahlAllerSpeicher, 6);
      Assert.True(profile.HeizlinieSpeicher.IsValid);
      // The rated exchanger output is searched until the simulated tank delivers its continuous
      // output, overshooting by at most half a 200 W step.
      Assert.InRange(profile.HeizlinieSpeicher.AbgabeBereitschaft.MaxSteigung.Wert, 30000, 30100);
      Assert.Empty(_log.Meldungen);
    }

    [Fact]
    public void Abgebrochene_Volumensuche_endet_und_verwirft_die_Heizlinie()
    {
      var (model, profile, berechnungen) = Projekt(Berechnungsvariante.Normalverteilung, m => m.Bedarf_Normalverteilung.Init());
      // The output is given and the volume is sought in small steps, so the search tasks fill the
      // bounded queue of finished steps while the first progress update waits, and then block.
      model.Heizen.LeistungFix = true;
      model.Heizen.Bereitschaft.Leistung.SIValue = berechnungen.CalculateStartLeistung();
      _simulation.SchrittweiteVolumen = 0.0001;
      _oberflaeche.AbbrechenNachMs = 1000;

      var rechnung = Task.Run(() => berechnungen.Calculate(Berechnungsschritt.Heizen));

      Assert.True(rechnung.Wait(TimeSpan.FromSeconds(60)), "cancelled search still waits for its tasks");
      Assert.False(profile.Heizlinie.IsValid);
    }

    #endregion

    #region Einheiten und Bereichspruefung

    [Fact]
    public void Einheiten_Umrechnung_und_Anzeige()
    {
      MitKultur("de-DE", () =>
      {
        Assert.Equal("60,0 °C", 333.15.ToUserValueAndUnitWithDecimalPlaces(Quantity.Temperatur, 1));
        Assert.Equal("12,5 kW", 12500.0.ToUserValueAndUnitWithDecimalPlaces(Quantity.ThermischeLeistung, 1));
        Assert.Equal("1,50 kWh", 5.4E6.ToUserValueAndUnitWithDecimalPlaces(Quantity.ThermischeEnergie, 2));
        Assert.Equal("300 l", 0.3.ToUserValueAndUnitWithDecimalPlaces(Quantity.Speichervolumen));
        Assert.Equal("14,0 l/min", (0.14 / 600).ToUserValueAndUnitWithDecimalPlaces(Quantity.Bedarfsrate, 1));
        Assert.Equal("10 min", 600.0.ToUserValueAndUnitWithDecimalPlaces(Quantity.Bedarfsdauer));
        Assert.Equal("2,6 m³/h", (2.6 / 3600).ToUserValueAndUnitWithDecimalPlaces(Quantity.VolumenstromLuft, 1));
        Assert.Equal("650 mm", 0.65.ToUserValueAndUnitWithDecimalPlaces(Quantity.GeometrieMasz, 0));
        Assert.Equal("40 %", 0.4.ToUserValueAndUnitWithDecimalPlaces(Quantity.Anteil, 0));
        Assert.Equal("12,3 kW", 12345.0.ToUserValueAndUnitWithSignificantPlaces(Quantity.ThermischeLeistung, 3));
        Assert.Equal("0,0123", 0.012345.ToUserValueWithSignificantPlaces(Quantity.Dimensionslos, 3));
        Assert.Equal("0.5", 500.0.ToUserValueWithDecimalPlaces(Quantity.ThermischeLeistung, 1, CultureInfo.InvariantCulture));

        UnitConvert.WithGroupSeparator = true;
        UnitConvert.ToUserValueAndUnitWithDecimalPlaces(1.5, Quantity.VolumenFluessigkeit, 0, out string wert, out string einheit);
        Assert.Equal(("1.500", "l"), (wert, einheit));
        UnitConvert.WithGroupSeparator = false;
        try { Assert.Equal("1500 l", 1.5.ToUserValueAndUnitWithDecimalPlaces(Quantity.VolumenFluessigkeit)); }
        finally { UnitConvert.WithGroupSeparator = true; }

        // Dialog text back to SI, and every unit there and back (°C with its offset).
        Assert.Equal(1500, UnitConvert.ToSIvalue("1,5", UnitConvert.GetStandardUnit(Quantity.ThermischeLeistung)), 9);
        foreach (var unit in new[] { Unit.Celsius, Unit.Kelvin, Unit.Joule, Unit.Wattstunden, Unit.Kilowattstunde, Unit.Kilowatt,
          Unit.KubikmeterProStunde, Unit.LiterProStunde, Unit.LiterProMinute, Unit.LiterProSekunde, Unit.Minute })
        {
          Assert.Equal(0.123, UnitConvert.ToSIvalue(0.123.ToUserValue(unit), unit), 12);
          Assert.Same(unit, Unit.FindSymbol(unit.Symbol));
        }
        Assert.Equal(10, UnitConvert.ToSIvalue(10, Unit.Celsius) - UnitConvert.ToSIvalue(0, Unit.Celsius), 9);
        Assert.Null(Unit.FindSymbol("Gallonen"));
      });
    }

    [Fact]
    public void Bereichspruefung_meldet_ueber_IModelErrorLogger()
    {
      MitKultur("de-DE", () =>
      {
        var dusche = Zapfstelle.Create(_log, ZapfstellenTyp.DuscheNormalbrause_BRN);

        // Cold water allows 1..35 °C; 40 °C is reported and the value is held at the limit.
        dusche.KaltwasserTemperatur.SetUserValue("40");

        Assert.Equal(new[] { "TapConnection.ColdWaterTemperature: 40,0 °C > 35,0 °C" }, _log.Meldungen);
        Assert.Equal(308.15, dusche.KaltwasserTemperatur.SIValue, 9);
      });
    }

    #endregion
  }
}
