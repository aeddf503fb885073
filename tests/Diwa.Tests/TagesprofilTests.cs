/*
 * Drives the day-profile feature through the running program. TagesprofilSeite starts it, switches
 * the variant to Tagesprofil and opens the demand page, whose profile button opens
 * TagesprofileVerwaltenView modally. Steps given to MitDialogen then work inside that dialog and
 * the import dialog it opens, through their private presenters reached with Feld and Rufe.
 * Importiere writes CSV text to a temp file, imports it, selects the result into the project and
 * returns its daily energy in J, which the import tests compare with a sum worked out by hand.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuareTix.Diwa;
using QuareTix.DiwaCalculations;
using QuareTix.DiwaCalculations.Properties;
using Xunit;
using static Diwa.Tests.Programmstart;

namespace Diwa.Tests
{
  /// <summary>
  /// Day profiles: the page's button opens the profile dialog (system profiles beside the exe,
  /// user profiles in the user folder); import from a file; selection into the model.
  /// </summary>
  public class TagesprofilTests
  {
    // The constants TagesprofilImport uses: c in J/(kg·K), rho in kg/m³.
    const double C = 4186.046511627907, Rho = 1000;

    /// <summary>
    /// Calls a private instance method by name, for presenter steps that have no public entry
    /// point.
    /// </summary>
    static object Rufe(object o, string name, params object[] args) =>
      o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

    /// <summary>Starts the program, chooses the variant Tagesprofil and opens its demand page.</summary>
    static (MainView View, Projekt Projekt, PageBedarf_Tagesprofil_Presenter Seite) TagesprofilSeite()
    {
      var (view, presenter) = Programmstart.Starte();
      // The variant is changed before Bedarf is requested, so the demand page that opens is the
      // Tagesprofil one and the cast below holds.
      Programmstart.MitAntwort(DialogResult.OK, () => presenter.NavigationChangedRequest(PageID.Berechnungsvariante));
      ((PageBerechnungsvariantePresenter)Seite(presenter)).BerechnungsvarianteChangedRequest(Berechnungsvariante.Tagesprofil);
      Programmstart.MitAntwort(DialogResult.OK, () => presenter.NavigationChangedRequest(PageID.Bedarf));
      var seite = (PageBedarf_Tagesprofil_Presenter)Seite(presenter);
      return (view, Projekt(presenter), seite);
    }

    /// <summary>
    /// Looks through all groups of system profiles; Single throws if the name is missing or found
    /// more than once.
    /// </summary>
    static Tagesprofil Systemprofil(TagesprofileVerwaltenPresenter p, string name) =>
      Feld<TagesprofilDictionary>(p, "_systemProfiles").Values.SelectMany(x => x).Single(x => x.Name == name);

    /// <summary>What ImportTagesprofilPresenter.SelectFileRequest does once the user has picked the file.</summary>
    static void DateiGewaehlt(ImportTagesprofilPresenter p, ImportTagesprofilView view, string datei)
    {
      // Replays the branch after the file dialog without showing it: set the path, reset the
      // options to defaults, load, show the content, update.
      var import = Feld<TagesprofilImport>(p, "_import");
      import.Datei = datei;
      import.SetDefaultValues();
      // Load is private, so it is called by reflection.
      Rufe(p, "Load");
      view.ShowContent(import.Importdaten);
      Rufe(p, "UpdateView");
    }

    /// <summary>
    /// Imports the file through the profile dialog's Import button and selects the new user
    /// profile into the project; returns the imported profile's total.
    /// </summary>
    static double Importiere(string inhalt, Action<ImportTagesprofilView, ImportTagesprofilPresenter> vorbereiten)
    {
      var datei = Path.GetTempFileName();
      File.WriteAllText(datei, inhalt);
      var (view, projekt, seite) = TagesprofilSeite();
      // Set inside the dialog step; it stays null if the step fails before ImportRequest returns,
      // which the finally allows for with ?.
      Tagesprofil importiert = null;
      try
      {
        // ImportRequest, run in the profile dialog's step, opens the import dialog modally; that
        // dialog's step runs from its own message loop and closes it, after which SelectedProfile
        // is the new profile and ViewCloseSelectRequest takes it into the project.
        MitDialogen(seite.ProfilAuswaehlenRequest, DialogResult.OK,
          (typeof(TagesprofileVerwaltenView), f =>
          {
            var p = Feld<TagesprofileVerwaltenPresenter>(f, "_presenter");
            p.ImportRequest();
            importiert = p.SelectedProfile;
            p.ViewCloseSelectRequest();
          }),
          (typeof(ImportTagesprofilView), f =>
          {
            var p = Feld<ImportTagesprofilPresenter>(f, "_presenter");
            DateiGewaehlt(p, (ImportTagesprofilView)f, datei);
            vorbereiten((ImportTagesprofilView)f, p);
            ((ImportTagesprofilView)f).Profilname = "Import Test";
            p.ViewCloseImportRequest();
          }));

        Assert.True(importiert.UserDefined);
        Assert.Equal("Import Test", projekt.Model.Bedarf_Tagesprofil.Profil.Name);
        // Profil.Last is the last cumulative value, that is the day's total energy.
        Assert.Equal(importiert.Profil.Last, projekt.Model.Bedarf_Tagesprofil.Profil.Profil.Last);
        return importiert.Profil.Last;
      }
      finally
      {
        // Only a profile under the test's own name is deleted, so a failed import removes no other
        // profile's file.
        if (importiert?.Name == "Import Test") File.Delete(importiert.FullPath);
        File.Delete(datei);
        view.Dispose();
      }
    }

    [Fact]
    public void Import_eines_Volumenstroms_ergibt_die_kumulierte_Energie()
    {
      // Defaults: ';' separator, ',' decimal, data from row 3; time, flow (m³/h), TKW, TWW (°C).
      // The cold water is switched to a constant 12 °C, so column 3 is not read.
      var energie = Importiere("Messung\nUhrzeit;Volumenstrom;TKW;TWW\n00:15;0,12;x;60\n00:30;0,4;x;58\n00:45;0;x;60\n", (v, p) =>
      {
        // The text box for the constant is enabled only once this option is chosen, as the next
        // assertion checks.
        Feld<RadioButton>(v, "RB_KaltwasserKonstanterWert").PerformClick();
        var tkw = Feld<TextBox>(v, "TXT_KaltwasserKonstant");
        Assert.True(tkw.Enabled);
        tkw.Text = "12";
      });

      // E = V̇·Δt·c·ρ·ΔT per row, with Δt = 900 s.
      double erwartet = 0.12 / 3600 * 900 * C * Rho * (60 - 12) + 0.4 / 3600 * 900 * C * Rho * (58 - 12);
      // Worked through: 0.12 m³/h over 900 s is 0.03 m³ or 30 kg, times 4186.05 J/(kg·K) times 48
      // K is about 6,027,907 J; 0.4 m³/h gives 100 kg times 46 K, about 19,255,814 J; the third
      // row's zero flow adds nothing, so about 25,283,721 J, compared to 6 decimals.
      Assert.Equal(erwartet, energie, 6);
    }

    [Fact]
    public void Import_einer_Energie_ergibt_die_kumulierte_Energie()
    {
      // Energy in kWh per 10-minute row in column 2.
      var energie = Importiere("Messung\nUhrzeit;Energie\n06:10;0,5\n06:20;1,25\n06:30;0,25\n", (v, p) => p.EnergieEnabledRequest());

      // 2 kWh in all, at 3.6e6 J per kWh, is 7.2e6 J.
      Assert.Equal((0.5 + 1.25 + 0.25) * 3.6e6, energie, 6);
    }

    [Fact]
    public void Profil_auswaehlen_setzt_es_ins_Modell_und_die_Bedarfsberechnung_nutzt_es()
    {
      var (view, projekt, seite) = TagesprofilSeite();
      try
      {
        string gruppe = null;
        MitDialogen(seite.ProfilAuswaehlenRequest, DialogResult.OK, (typeof(TagesprofileVerwaltenView), f =>
        {
          // The first child of the first root node is the label of the first system group.
          gruppe = Feld<TreeView>(f, "TREE_Profiles").Nodes[0].Nodes[0].Text;
          var p = Feld<TagesprofileVerwaltenPresenter>(f, "_presenter");
          p.ProfilSelectedRequest(Systemprofil(p, "Mehrfamilienhaus"));
          p.ViewCloseSelectRequest();
        }));

        Assert.Equal(Resources.rs_Systemprofile_Wohngebaeude, gruppe);
        var profil = projekt.Model.Bedarf_Tagesprofil.Profil;
        Assert.Equal("Mehrfamilienhaus", profil.Name);
        // 53.5 kWh per day in J, compared to whole joules.
        Assert.Equal(53.5 * 3.6e6, profil.Profil.Last, 0);
        // Factor 1: the calculated demand reaches the profile's daily energy.
        Assert.Equal(profil.Profil.Last, projekt.Profile.Bedarf.Last, 0);
      }
      finally
      {
        view.Dispose();
      }
    }

    [Fact]
    public void Benutzerprofil_gespeichert_laedt_gleich_und_wird_geloescht()
    {
      var (view, projekt, seite) = TagesprofilSeite();
      try
      {
        Tagesprofil kopie = null, geladen = null;
        string kopiePfad = null;
        bool imBaum = true;
        // Yes answers the delete question, so DeleteUserProfileRequest goes through; no other box
        // is answered.
        var texte = MitDialogen(seite.ProfilAuswaehlenRequest, DialogResult.Yes, (typeof(TagesprofileVerwaltenView), f =>
        {
          var p = Feld<TagesprofileVerwaltenPresenter>(f, "_presenter");
          p.ProfilSelectedRequest(Systemprofil(p, "Einfamilienhaus"));
          p.CopyRequest();
          kopie = p.SelectedProfile;
          kopiePfad = kopie.FullPath;
          // Edit: name (rename on save), no distribution losses, 2 kWh more between 07:00 and 08:00.
          Feld<TextBox>(f, "TXT_Name").Text = "Testprofil Speichern";
          Feld<RadioButton>(f, "RB_OhneVerteilverluste").Checked = true;
          // Data is cumulative, so two neighbouring points differ by one interval's energy; the
          // value passed adds 7.2e6 J (2 kWh) to it, raising the day's total from 9.3 to 11.3 kWh.
          p.DataChangedRequest("07:00:00", (kopie.Profil.Data[7] - kopie.Profil.Data[6] + 7.2e6).ToString());
          p.SaveRequest();
          // A new object read from the saved file, to compare with the edited copy.
          geladen = new Tagesprofil(null) { FullPath = kopie.FullPath };
          geladen.Load();
          p.DeleteUserProfileRequest();
          // Searches the second level of the tree for a node whose tag is the deleted copy.
          imBaum = Feld<TreeView>(f, "TREE_Profiles").Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Any(n => n.Tag == kopie);
          p.ViewCloseCancelRequest();
        }));

        // The copy first lies in the user folder under the source profile's name; saving under a
        // new name leaves nothing at that path.
        Assert.StartsWith(Path.Combine(Preferences.UserDefinedProfilesFolder, "Einfamilienhaus (4 Personen)"), kopiePfad);
        Assert.False(File.Exists(kopiePfad));
        Assert.Equal("Testprofil Speichern", geladen.Name);
        Assert.False(geladen.InklVerteilverlusten);
        Assert.Equal((9.3 + 2) * 3.6e6, geladen.Profil.Last, 0);
        Assert.True(geladen.Equals(kopie));
        // Deleted after the one question (the other text is the dialog's); nothing was selected into the project.
        Assert.Equal(2, texte.Count);
        Assert.False(File.Exists(kopie.FullPath));
        Assert.False(imBaum);
        // The dialog was closed with cancel, so the project's profile keeps no data points.
        Assert.Equal(0, projekt.Model.Bedarf_Tagesprofil.Profil.Profil.Count);
      }
      finally
      {
        view.Dispose();
      }
    }

    [Theory]
    [InlineData("00:15;1\n0x:30;1\n", "Uhrzeit")]
    [InlineData("00:15;1\n00:15;1\n", "Intervall")]
    public void Fehlerhafte_Datei_wird_mit_Meldung_abgelehnt(string zeilen, string fehler)
    {
      var datei = Path.GetTempFileName();
      File.WriteAllText(datei, "Kopf\nKopf\n" + zeilen);
      // Started for the program's static state; the import dialog is built on its own below.
      var (main, _) = Programmstart.Starte();
      // As TagesprofileVerwaltenPresenter.ImportRequest joins them.
      var view = new ImportTagesprofilView();
      var presenter = new ImportTagesprofilPresenter(view);
      view.SetPresenter(presenter);
      try
      {
        view.Show();
        DateiGewaehlt(presenter, view, datei);
        presenter.EnergieEnabledRequest();
        view.Profilname = "Fehler";
        var texte = MitDialogen(presenter.ViewCloseImportRequest, DialogResult.OK);

        // In the first case the bad time "0x:30" stands on the file's fourth line in its first
        // column; in the second, two equal times give no interval to derive.
        var meldung = fehler == "Uhrzeit" ? string.Format(Resources.rs_UngueltigeUhrzeitInSpalteZeile, 4, 1) : Resources.rs_DatenintervallKonnteNichtBestimmtWerden;
        Assert.Contains(meldung, Assert.Single(texte));
        // A rejected import leaves the presenter without a profile.
        Assert.Null(presenter.Tagesprofil);
      }
      finally
      {
        view.Dispose();
        // The started program's main view is disposed as well, after the import dialog.
        main.Dispose();
        File.Delete(datei);
      }
    }
  }
}
