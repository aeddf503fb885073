using System;
using System.Collections.Generic;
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
  /// Project files: save as and open, the recent list, conversion of a version-7 file,
  /// and the error paths of opening - through MainPresenter and its ProjektManager.
  /// </summary>
  public class ProjektdateienTests
  {
    [Fact]
    public void Speichern_unter_und_Oeffnen_ueber_die_Liste_ergibt_dasselbe_Modell()
    {
      var (view, presenter) = Programmstart.Starte();
      try
      {
        var pm = Programmstart.Manager(presenter);
        var m = pm.Projekt.Model;
        m.Projektdaten.Title = "Rundlauf";
        m.Berechnungsvariante = Berechnungsvariante.Seriell;
        m.Bedarf_Normalverteilung.Wohnungsgruppen[0].Wohnungsanzahl.SIValue = 12;
        m.Speicher.Bereitschaft.Add(DataModule.GetSpeicher("Trinkwasserspeicher TS 300"));
        // A logo lies in the project's temp folder, as the Projektdaten page puts it there.
        using (var logo = new System.Drawing.Bitmap(3, 2))
        {
          logo.Save(Path.Combine(pm.Projekt.TempFolder, "logo.png"), System.Drawing.Imaging.ImageFormat.Png);
        }
        var logoBytes = File.ReadAllBytes(Path.Combine(pm.Projekt.TempFolder, "logo.png"));
        m.Projektdaten.Projektdaten.ImageFilename = "logo.png";
        var gespeichert = m.Clone();
        // What ProjektManager.SaveAs does after its dialog.
        var datei = Path.Combine(Dateien.Ordner(), "rundlauf.diwa");
        pm.Projekt.FullPath = datei;
        pm.Save();
        // An address edited after saving makes the project unsaved again.
        m.Projektdaten.Fachunternehmen.Comany = "Sanitär Nord";
        Assert.True(pm.Projekt.IsUnsaved);
        // The saved file stays locked while the project is open, so another instance cannot open it.
        Assert.Equal(new[] { "Projektdatei in anderer Instanz geöffnet." }, Programmstart.MitAntwort(DialogResult.OK, () => new ProjektManager().Load(datei)));

        Programmstart.MitAntwort(DialogResult.No, () => presenter.NewProjectRequest());
        Assert.True(pm.Projekt.IsNew);
        // A recent entry (menu or start page) passes its full path.
        Programmstart.MitAntwort(DialogResult.No, () => presenter.LoadProjectRequest(datei));

        var geladen = pm.Projekt.Model;
        Assert.Equal(datei, pm.Projekt.FullPath);
        Assert.Equal("Rundlauf", geladen.Projektdaten.Title);
        Assert.Equal(Berechnungsvariante.Seriell, geladen.Berechnungsvariante);
        Assert.Equal(12, geladen.Bedarf_Normalverteilung.Wohnungsgruppen[0].Wohnungsanzahl.SIValue);
        Assert.Equal("Trinkwasserspeicher TS 300", geladen.Speicher.Bereitschaft[0].Baureihe);
        Assert.True(geladen.Equals(gespeichert));
        Assert.Equal(logoBytes, File.ReadAllBytes(Path.Combine(pm.Projekt.TempFolder, "logo.png")));
        Assert.False(pm.Projekt.IsUnsaved);
        Assert.Equal(PageID.Projektdaten, Programmstart.AktuelleSeite(presenter));
        Assert.Equal(datei, Preferences.Options.LetzteProjekte[0]);
        Assert.StartsWith("rundlauf.diwa", view.Text);

        // A new project from the Projektdaten page shows its own status.
        Programmstart.MitAntwort(DialogResult.No, () => presenter.NewProjectRequest());
        Assert.Equal(pm.Projekt.Model.Projektdaten.Title, Programmstart.Feld<Label>(Programmstart.Feld<ProjektstatusView>(presenter, "_projektstatus"), "LBL_Projekttitel").Text);
      }
      finally
      {
        view.Dispose();
      }
    }

    [Fact]
    public void Die_Liste_der_letzten_Projekte_haelt_acht_und_steht_im_Dateimenue_und_auf_der_Startseite()
    {
      var (view, presenter) = Programmstart.Starte();
      try
      {
        for (int i = 1; i <= 9; i++)
        {
          Preferences.Options.AddLetztesProjekt($"/p/projekt {i}.diwa");
        }
        Assert.Equal(8, Preferences.Options.LetzteProjekte.Count);
        Assert.Equal("/p/projekt 9.diwa", Preferences.Options.LetzteProjekte[0]);

        // Builds the entries as the menu's DropDownOpening does (the path shortening is Windows-only).
        presenter.DateiMenuDropDownRequest();
        var menu = Programmstart.Feld<ToolStripMenuItem>(view, "MNU_File");
        Assert.Equal(Preferences.Options.LetzteProjekte, menu.DropDownItems.OfType<ToolStripMenuItem>().Where(i => i.ToolTipText != null).Select(i => i.ToolTipText));
        // The start page builds its list on each visit.
        Programmstart.MitAntwort(DialogResult.OK, () => presenter.NavigationChangedRequest(PageID.Projektdaten));
        Programmstart.MitAntwort(DialogResult.OK, () => presenter.NavigationChangedRequest(PageID.Startseite));
        var startseite = view.Controls.Find("PageStartseiteView", true).Single();
        var eintraege = Programmstart.Feld<List<Label>>(startseite, "_letzteProjekteLabels");
        Assert.Equal(Resources.rs_LetzteProjekte, eintraege[0].Text);
        Assert.Equal(Preferences.Options.LetzteProjekte, eintraege.Skip(1).Select(l => (string)l.Tag));
      }
      finally
      {
        view.Dispose();
      }
    }

    [Fact]
    public void Datei_der_Version_7_wird_beim_Oeffnen_nach_8_konvertiert_mit_Sicherung()
    {
      var (view, presenter) = Programmstart.Starte();
      try
      {
        var pm = Programmstart.Manager(presenter);
        pm.Projekt.Model.Projektdaten.Title = "Alt";
        var ordner = Dateien.Ordner();
        // The open project keeps its saved file locked, so the copy is saved first.
        var datei = Path.Combine(ordner, "alt.diwa");
        pm.Projekt.FullPath = datei;
        pm.Save();
        pm.Projekt.FullPath = Path.Combine(ordner, "neu.diwa");
        pm.Save();
        // Version 7 lacked what ProjectConversion_7_to_8 adds.
        Dateien.Aendere(datei, doc =>
        {
          doc.SelectSingleNode("DIWA/Model/Projektdaten/Version").InnerText = "7";
          doc.SelectSingleNode("DIWA/Model/Projektdaten/Ansprechpartner/Name1").InnerText = "Meier";
          doc.SelectSingleNode("DIWA/Model/Projektdaten/Ansprechpartner/Name2").InnerText = "Haustechnik";
          foreach (var pfad in new[] { "Bearbeiter", "Ansprechpartner" }.SelectMany(a => new[] { "Comany", "Interessensnummer", "Customernumber", "ContactPersonName", "Imagename" }.Select(e => a + "/" + e))
                   .Concat(new[] { "PlanerAlsoAnwenderdaten", "FachunternehmenAlsAnwenderdaten", "AnlagenbetreiberEndkunde", "Fachunternehmen", "Anwenderdaten" }))
          {
            var knoten = doc.SelectSingleNode("DIWA/Model/Projektdaten/" + pfad);
            knoten.ParentNode.RemoveChild(knoten);
          }
        });

        Assert.Empty(Programmstart.MitAntwort(DialogResult.OK, () => presenter.LoadProjectRequest(datei)));

        Assert.Equal(datei, pm.Projekt.FullPath);
        Assert.Equal(8, pm.Projekt.Model.Projektdaten.Version);
        Assert.Equal("Alt", pm.Projekt.Model.Projektdaten.Title);
        Assert.Equal("BerichtAbbildung.png", pm.Projekt.Model.Projektdaten.Projektdaten.ImageFilename);
        Assert.Equal("Meier Haustechnik", pm.Projekt.Model.Projektdaten.Planer.Comany);
        Assert.True(File.Exists(Path.Combine(ordner, "alt_old1.diwa")));
      }
      finally
      {
        view.Dispose();
      }
    }

    /// <summary>
    /// Opening by path (recent list) replaces the open saved project with a new default project,
    /// after the code's message.
    /// </summary>
    [Theory]
    [InlineData("kaputt.diwa", "Projektdatei beschädigt")]
    [InlineData("ohne_model.diwa", "Projektdatei beschädigt")]
    [InlineData("neu.diwa", "Projektdatei zu neu")]
    [InlineData("projekt.txt", "Projektdatei ungültig")]
    // The ACE provider exists only on Windows; under Mono OleDb is missing.
    [InlineData("alt.mdb", "Projektdatei beschädigt")]
    public void Fehlerhafte_Datei_meldet_und_faellt_auf_ein_neues_Projekt_zurueck(string name, string meldung)
    {
      var (view, presenter) = Programmstart.Starte();
      try
      {
        var pm = Programmstart.Manager(presenter);
        var ordner = Dateien.Ordner();
        // The open project keeps its saved file locked, so the copy is saved first.
        var datei = Path.Combine(ordner, name);
        pm.Projekt.FullPath = datei;
        pm.Save();
        pm.Projekt.FullPath = Path.Combine(ordner, "gespeichert.diwa");
        pm.Save();
        if (name == "neu.diwa")
        {
          Dateien.Aendere(datei, doc => doc.SelectSingleNode("DIWA/Model/Projektdaten/Version").InnerText = "9");
        }
        else if (name == "ohne_model.diwa")
        {
          Dateien.Aendere(datei, doc => doc.DocumentElement.RemoveAll(), "anderes.xml");
        }
        else if (name != "projekt.txt")
        {
          File.WriteAllText(datei, "kein ZIP und keine Access-Datenbank");
        }

        Assert.Equal(new[] { meldung }, Programmstart.MitAntwort(DialogResult.OK, () => presenter.LoadProjectRequest(datei)));
        GC.Collect();
        GC.WaitForPendingFinalizers();

        Assert.True(pm.Projekt.IsNew);
        Assert.Equal(PageID.Projektdaten, Programmstart.AktuelleSeite(presenter));
      }
      finally
      {
        view.Dispose();
      }
    }

    [Fact]
    public void Neu_und_Beenden_fragen_nach_Aenderungen_und_Abbrechen_behaelt_das_Projekt()
    {
      var (view, presenter) = Programmstart.Starte();
      try
      {
        var pm = Programmstart.Manager(presenter);
        Programmstart.MitAntwort(DialogResult.OK, () => presenter.NavigationChangedRequest(PageID.Systemtyp));
        pm.Projekt.Model.Speicher.Bereitschaft.Add(DataModule.GetSpeicher("Trinkwasserspeicher TS 300"));
        var projekt = pm.Projekt;

        var fragen = Programmstart.MitAntwort(DialogResult.Cancel, () => presenter.NewProjectRequest());
        fragen.AddRange(Programmstart.MitAntwort(DialogResult.Cancel, () => view.Close()));

        Assert.Equal(new[] { Resources.rs_SpeichernAbfrage, Resources.rs_SpeichernAbfrage }, fragen);
        Assert.Same(projekt, pm.Projekt);
        Assert.False(view.IsDisposed);
        Programmstart.MitAntwort(DialogResult.No, () => view.Close());
        Assert.True(view.IsDisposed);
      }
      finally
      {
        view.Dispose();
      }
    }
  }

  /// <summary>Helpers for tests on project and exchange files.</summary>
  internal static class Dateien
  {
    /// <summary>A new, empty folder of its own.</summary>
    internal static string Ordner()
    {
      var ordner = Path.Combine(Path.GetTempPath(), "DiwaTests", Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(ordner);
      return ordner;
    }

    /// <summary>
    /// Unpacks a project file, changes its model.xml and packs it again (under another entry name
    /// if one is given). ZipFile is taken by name: the test project does not reference its assembly.
    /// </summary>
    internal static void Aendere(string datei, Action<XmlDocument> aenderung, string eintrag = "model.xml")
    {
      var zip = Type.GetType("System.IO.Compression.ZipFile, System.IO.Compression.FileSystem, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089");
      var ordner = Ordner();
      zip.GetMethod("ExtractToDirectory", new[] { typeof(string), typeof(string) }).Invoke(null, new object[] { datei, ordner });
      var model = Path.Combine(ordner, "model.xml");
      var doc = new XmlDocument();
      doc.Load(model);
      aenderung(doc);
      File.Delete(model);
      doc.Save(Path.Combine(ordner, eintrag));
      File.Delete(datei);
      zip.GetMethod("CreateFromDirectory", new[] { typeof(string), typeof(string) }).Invoke(null, new object[] { ordner, datei });
    }
  }
}
