/*
 * Builds exchange folders with a Hydra2Diwa.xml, starts the program with
 * HydraDiwaExchangeFolder=<folder>, and checks what the program then does. It checks the projects
 * loaded from the TWE entries, the Hydra menu and the title. It also checks that switching between
 * projects keeps them saved and what Diwa2Hydra.xml holds after closing or exporting. Dialogs are
 * answered through Programmstart.MitAntwort, which returns the texts that were shown. The error
 * cases check that one message is shown and that the program goes on as a standalone program on
 * the start page.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using QuareTix.Diwa;
using QuareTix.DiwaCalculations;
using QuareTix.DiwaCalculations.Properties;
using Xunit;

namespace Diwa.Tests
{
  /// <summary>
  /// The hydraulics exchange folder: the program started with
  /// HydraDiwaExchangeFolder=&lt;folder&gt;, as MainPresenter and HydraSchnittstelle join it.
  /// </summary>
  public class HydraTests
  {
    /// <summary>
    /// Values are put into the XML as they are, so names and paths must not contain characters XML
    /// gives a meaning to; Twe(7, …) gives AbgangNr 7, StationNr 17 and VerteilerName V7.
    /// </summary>
    private static string Twe(int nr, string name, string datei) =>
      $"<TWE><AbgangNr>{nr}</AbgangNr><StationNr>{nr + 10}</StationNr><HydraName>{name}</HydraName><DiwaProjektFullPath>{datei}</DiwaProjektFullPath>" +
      $"<VerteilerName>V{nr}</VerteilerName><VorwaermungErlaubt>1</VorwaermungErlaubt></TWE>";

    /// <summary>An exchange folder whose Hydra2Diwa.xml holds the given content.</summary>
    private static string Austauschordner(string inhalt)
    {
      var ordner = Dateien.Ordner();
      // Creates a new folder each time, so tests do not see each other's exchange files.
      File.WriteAllText(Path.Combine(ordner, "Hydra2Diwa.xml"), inhalt);
      return ordner;
    }

    [Fact]
    public void Start_laedt_zwei_TWE_legt_das_fehlende_Projekt_an_wechselt_und_Nein_schreibt_die_leere_Antwort()
    {
      // A project file that exists, saved by the program itself.
      var (view, presenter) = Programmstart.Starte();
      var pm = Programmstart.Manager(presenter);
      pm.Projekt.Model.Projektdaten.Title = "Haus A";
      var ordner = Dateien.Ordner();
      var dateiA = Path.Combine(ordner, "a.diwa");
      pm.Projekt.FullPath = dateiA;
      // The first run saves "Haus A" to a.diwa, so the first TWE points to a project that exists.
      pm.Save();
      // The first run ends, which releases the saved file's lock.
      pm.CloseProject();
      view.Dispose();
      // The second TWE names a file that does not exist; the program has to create a project for
      // it.
      File.WriteAllText(Path.Combine(ordner, "Hydra2Diwa.xml"),
        "<Hydra2Diwa>" + Twe(1, "Haus A", dateiA) + Twe(2, "Haus B", Path.Combine(ordner, "fehlt.diwa")) + "</Hydra2Diwa>");

      // Tuple assignment inside the lambda replaces view and presenter with those of the second
      // start; an empty list means no message was shown during start-up.
      Assert.Empty(Programmstart.MitAntwort(DialogResult.OK, () => (view, presenter) = Programmstart.Starte("HydraDiwaExchangeFolder=" + ordner)));
      // Read before try so that finally can delete the project created for the second TWE even
      // when an assert fails.
      var projekte = Preferences.HydraSchnittstelle.Projekte;
      try
      {
        pm = Programmstart.Manager(presenter);
        Assert.Equal(2, projekte.Count);
        Assert.Equal(dateiA, pm.Projekt.FullPath);
        // The new project lies in the default projects folder and is named "NeuesHydraProjekt "
        // plus a rest; only the last six characters, as long as "1.diwa", are not compared.
        Assert.Equal(Path.Combine(Preferences.ProjectsDefaultFolder, "NeuesHydraProjekt "), projekte[1].ProjectFileFullPath.Substring(0, projekte[1].ProjectFileFullPath.Length - "1.diwa".Length));
        Assert.True(File.Exists(projekte[1].ProjectFileFullPath));
        Assert.Equal(PageID.Projektdaten, Programmstart.AktuelleSeite(presenter));
        Assert.Contains("Haus A", view.Text);
        // The Hydra menu items that carry a Tag hold the TWE indexes, here 0 and 1 in order.
        Assert.Equal(new object[] { 0, 1 }, Programmstart.Feld<ToolStripMenuItem>(view, "MNU_Hydra").DropDownItems.Cast<ToolStripItem>().Where(i => i.Tag != null).Select(i => i.Tag));
        // In Hydra mode, new, open, save and save as must all be disabled.
        Assert.DoesNotContain(new[] { "MI_NewProject", "MI_OpenProject", "MI_SaveProject", "MI_SaveProjectAs" }, n => Programmstart.Feld<ToolStripMenuItem>(view, n).Enabled);

        // Another Hydra menu entry saves the current project first.
        pm.Projekt.Model.Speicher.Bereitschaft.Add(DataModule.GetSpeicher("Trinkwasserspeicher TS 300"));
        // OK answers the questions shown while the change happens.
        Programmstart.MitAntwort(DialogResult.OK, () => presenter.HydraProjectSelectedRequest(1));
        Assert.Equal(projekte[1].ProjectFileFullPath, pm.Projekt.FullPath);
        Assert.Equal("Haus B", pm.Projekt.Model.Projektdaten.Title);
        Assert.Contains("Haus B", view.Text);
        Programmstart.MitAntwort(DialogResult.OK, () => presenter.HydraProjectSelectedRequest(0));
        // The tank added before the switch is still there after going back, so it was saved with
        // project A.
        Assert.Equal(1, pm.Projekt.Model.Speicher.Bereitschaft.Count);

        // Closing asks whether the projects should go back to the hydraulics program; answering No
        // still writes Diwa2Hydra.xml.
        Assert.Equal(new[] { Resources.rs_SollenProjekteZurueckZuHydraExportiertWerden }, Programmstart.MitAntwort(DialogResult.No, () => view.Close()));
        var antwort = new XmlDocument();
        antwort.Load(Path.Combine(ordner, "Diwa2Hydra.xml"));
        Assert.Equal("Diwa2Hydra", antwort.DocumentElement.Name);
        // The answer file then holds only an empty Diwa2Hydra root element.
        Assert.False(antwort.DocumentElement.HasChildNodes);
      }
      finally
      {
        view.Dispose();
        // Removes the project file that the program created for the second TWE.
        File.Delete(projekte[1].ProjectFileFullPath);
      }
    }

    [Fact]
    public void Exportieren_nach_der_Berechnung_schreibt_die_berechnete_Leistung_und_das_Produkt()
    {
      // The TWE points to a file that does not exist, so the program creates the project whose
      // path is read below.
      var ordner = Austauschordner("<Hydra2Diwa>" + Twe(7, "Haus C", Path.Combine(Dateien.Ordner(), "fehlt.diwa")) + "</Hydra2Diwa>");
      var (view, presenter) = Programmstart.Starte("HydraDiwaExchangeFolder=" + ordner);
      var datei = Preferences.HydraSchnittstelle.Projekte[0].ProjectFileFullPath;
      try
      {
        var pm = Programmstart.Manager(presenter);
        var m = pm.Projekt.Model;
        // A catalogue tank gives the export a product to list.
        m.Speicher.Bereitschaft.Add(DataModule.GetSpeicher("Trinkwasserspeicher TS 300"));
        // The page "Volumen und Leistung" sizes the output (after its first-proposal question).
        Programmstart.MitAntwort(DialogResult.OK, () => presenter.NavigationChangedRequest(PageID.Heizen));
        var leistung = m.Heizen.Bereitschaft.Leistung.SIValue;
        Assert.NotEqual(10000, leistung);

        // Menu "Daten übergeben und beenden".
        Programmstart.MitAntwort(DialogResult.OK, () => presenter.CloseViewAndHydraExportRequest());

        // Exporting also closes the main window.
        Assert.True(view.IsDisposed);
        var doc = new XmlDocument();
        doc.Load(Path.Combine(ordner, "Diwa2Hydra.xml"));
        var twe = doc.SelectSingleNode("Diwa2Hydra/TWE");
        Assert.Equal("7", twe.SelectSingleNode("AbgangNr").InnerText);
        // The file holds kW and the model holds W, written in invariant culture; 12500 W appears
        // as 12.5.
        Assert.Equal(leistung / 1000, double.Parse(twe.SelectSingleNode("Bereitschaft/BenoetigteLeistung").InnerText, CultureInfo.InvariantCulture), 9);
        Assert.Equal(m.Heizen.Vorwaermung.Leistung.SIValue / 1000, double.Parse(twe.SelectSingleNode("Vorwaermung/BenoetigteLeistung").InnerText, CultureInfo.InvariantCulture), 9);
        Assert.Equal("Trinkwasserspeicher TS 300", twe.SelectSingleNode("Bereitschaft/Produkte/Produkt/Baureihe").InnerText);
        Assert.True(double.Parse(twe.SelectSingleNode("Bereitschaft/Produkte/Produkt/Leistung").InnerText, CultureInfo.InvariantCulture) > 0);
      }
      finally
      {
        view.Dispose();
        File.Delete(datei);
      }
    }

    [Fact]
    public void Ordner_ohne_TWE_gibt_KeineProjekteGefunden_und_das_Programm_laeuft_allein_weiter()
    {
      var ordner = Austauschordner("<Hydra2Diwa />");
      // Laden alone already gives KeineProjekteGefunden for an empty root, before the whole
      // program is started.
      Assert.Equal(HydraLadenStatus.KeineProjekteGefunden, new HydraSchnittstelle(ordner).Laden());

      (MainView view, MainPresenter presenter) = (null, null);
      var meldungen = Programmstart.MitAntwort(DialogResult.OK, () => (view, presenter) = Programmstart.Starte("HydraDiwaExchangeFolder=" + ordner));
      try
      {
        Assert.Equal(new[] { Resources.rs_EsWurdenKeineProjekteGefunden }, meldungen);
        // After the message, the program does not count as called from the hydraulics program and
        // runs on its own.
        Assert.False(Preferences.CalledFromHydra);
        Assert.DoesNotContain(Resources.rs_HydraulikAssistentProjekt, view.Text);
        Assert.Equal(PageID.Startseite, Programmstart.AktuelleSeite(presenter));
      }
      finally
      {
        view.Dispose();
      }
    }

    /// <summary>No Hydra2Diwa.xml, one that does not parse, and a TWE whose project file is corrupt.</summary>
    [Theory]
    [InlineData(null)]
    [InlineData("<Hydra2Diwa><TWE>")]
    [InlineData("kaputt.diwa")]
    public void Fehlerhafter_Austausch_meldet_beschaedigte_Uebergabe_und_das_Programm_laeuft_allein_weiter(string inhalt)
    {
      // The three cases are no Hydra2Diwa.xml at all, an unclosed TWE element, and one TWE whose
      // project file holds plain text.
      var ordner = inhalt == null ? Dateien.Ordner() : Austauschordner(inhalt);
      if (inhalt == "kaputt.diwa")
      {
        File.WriteAllText(Path.Combine(ordner, inhalt), "kein ZIP");
        File.WriteAllText(Path.Combine(ordner, "Hydra2Diwa.xml"), "<Hydra2Diwa>" + Twe(1, "Haus D", Path.Combine(ordner, inhalt)) + "</Hydra2Diwa>");
      }

      (MainView view, MainPresenter presenter) = (null, null);
      var meldungen = Programmstart.MitAntwort(DialogResult.OK, () => (view, presenter) = Programmstart.Starte("HydraDiwaExchangeFolder=" + ordner));
      try
      {
        // Every case gives the same single message about a damaged exchange file.
        Assert.Equal(new[] { Resources.rs_DieUebergabedateiIstBeschaedigt }, meldungen);
        Assert.False(Preferences.CalledFromHydra);
        Assert.Equal(PageID.Startseite, Programmstart.AktuelleSeite(presenter));
      }
      finally
      {
        view.Dispose();
      }
    }
  }
}
