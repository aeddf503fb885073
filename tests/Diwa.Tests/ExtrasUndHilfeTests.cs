using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QuareTix.Common.UnitConversion;
using QuareTix.Diwa;
using QuareTix.DiwaCalculations;
using Xunit;
using Resources = QuareTix.DiwaCalculations.Properties.Resources;

namespace Diwa.Tests
{
  /// <summary>
  /// Demand export, options, info, data sheet and help, started from the main presenter as the
  /// menu handlers start them.
  /// </summary>
  public class ExtrasUndHilfeTests
  {
    [Fact]
    public void Bedarfsexport_schreibt_Kopfzeile_und_je_Intervall_eine_Zeile_mit_dem_berechneten_Bedarf()
    {
      var (view, presenter) = Programmstart.Starte();
      try
      {
        // What BedarfExportierenRequest does after its SaveFileDialog.
        var projekt = Feld<ProjektManager>(presenter, "_projektManager").Projekt;
        projekt.Berechnungen.Calculate(Berechnungsschritt.Bedarf);
        var datei = Path.GetTempFileName();
        File.WriteAllText(datei, projekt.Profile.Bedarf.GetCsvData(3.6e6, 0).ToString());

        var bedarf = projekt.Profile.Bedarf;
        var zeilen = File.ReadAllLines(datei);
        Assert.Equal("Minute;kWh", zeilen[0]);
        Assert.Equal(bedarf.Count - 1, zeilen.Length - 1);
        Assert.Equal($"0:{(bedarf.Data[1] - bedarf.Data[0]) / 3.6e6:F5}", zeilen[1]);
        Assert.Equal((bedarf.Last - bedarf.Data[0]) / 3.6e6, zeilen.Skip(1).Sum(z => double.Parse(z.Split(':')[1])), 2);
      }
      finally
      {
        view.Dispose();
      }
    }

    [Fact]
    public void Bedarfsexport_ohne_Bedarf_wird_abgelehnt()
    {
      var (view, presenter) = Programmstart.Starte();
      try
      {
        // The complex variant starts without any demand.
        Meldungen(() => presenter.NavigationChangedRequest(PageID.Berechnungsvariante));
        Feld<PageBerechnungsvariantePresenter>(presenter, "_currentPage").BerechnungsvarianteChangedRequest(Berechnungsvariante.Komplex);

        Assert.Equal(new[] { Resources.rs_BitteDefinierenSieVorherEinBedarfsprofil }, Meldungen(presenter.BedarfExportierenRequest));
      }
      finally
      {
        view.Dispose();
      }
    }

    [Fact]
    public void Optionen_gehen_mit_OK_in_die_options_ini_und_der_Titel_zeigt_den_Expertenmodus()
    {
      var (view, presenter) = Programmstart.Starte();
      var ini = Path.Combine(Preferences.ProgramUserFolder, "options.ini");
      var vorher = File.Exists(ini) ? File.ReadAllBytes(ini) : null;
      try
      {
        Meldungen(presenter.ShowOptionsRequest, dialog =>
        {
          var optionen = (IOptionenView)dialog;
          optionen.Expertenmodus = true;
          optionen.IterationStartwert = IterationStartwert.Startleistung;
          optionen.MaxBindungBereitschaft = "30";
          optionen.MaxBindungVorwaermungWarnungAusgeben = false;
          Klicke(dialog, "BT_OK");
        });

        Assert.Contains("[" + Resources.rs_Expertenmodus + "]", view.Text);
        var gelesen = Options.Load(ini);
        Assert.True(gelesen.Expertenmodus);
        Assert.Equal(IterationStartwert.Startleistung, gelesen.IterationStartwert);
        Assert.Equal(30 * 60, gelesen.MaxBindungBereitschaftRaw);
        Assert.False(gelesen.MaxBindungVorwaermungWarnungAusgeben);
      }
      finally
      {
        Zuruecksetzen(ini, vorher);
        view.Dispose();
      }
    }

    [Fact]
    public void Maximale_Bindungszeit_ueber_600_Minuten_wird_gemeldet_und_begrenzt()
    {
      var (view, presenter) = Programmstart.Starte();
      var ini = Path.Combine(Preferences.ProgramUserFolder, "options.ini");
      var vorher = File.Exists(ini) ? File.ReadAllBytes(ini) : null;
      try
      {
        var texte = Meldungen(presenter.ShowOptionsRequest, dialog =>
        {
          ((IOptionenView)dialog).MaxBindungBereitschaft = "601";
          Klicke(dialog, "BT_OK");
        });

        Assert.Contains(string.Format(Resources.rs_DerEingegebeneWertMussKleinerOderGleichSeinAls, (600.0 * 60).ToUserValueAndUnitWithDecimalPlaces(Quantity.Bedarfsdauer, 2)), texte);
        Assert.Equal(600 * 60, Preferences.Options.MaxBindungBereitschaft.SIValue);
      }
      finally
      {
        Zuruecksetzen(ini, vorher);
        view.Dispose();
      }
    }

    [Fact]
    public void Info_zeigt_Programmname_Version_und_Firmenzeilen()
    {
      var (view, presenter) = Programmstart.Starte();
      try
      {
        var text = Meldungen(presenter.ShowInfoDialogRequest).Single();

        Assert.Contains(Preferences.Configuration.InfoZeile1, text);
        Assert.Contains(Preferences.ProgramVersionGui, text);
        Assert.Contains(Preferences.Configuration.InfoCompany, text);
      }
      finally
      {
        view.Dispose();
      }
    }

    [Fact]
    public void Datenerfassungsblatt_geht_an_den_Betrachter_des_Systems()
    {
      var (view, presenter) = Programmstart.Starte();
      // A stand-in xdg-open ahead in PATH notes the file it was given.
      var ordner = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "diwa-xdg-open")).FullName;
      var protokoll = Path.Combine(ordner, "geoeffnet.txt");
      File.Delete(protokoll);
      File.WriteAllText(Path.Combine(ordner, "xdg-open"), $"#!/bin/sh\necho \"$1\" > {protokoll}.tmp && mv {protokoll}.tmp {protokoll}\n");
      Process.Start("chmod", "+x " + Path.Combine(ordner, "xdg-open")).WaitForExit();
      var pfad = Environment.GetEnvironmentVariable("PATH");
      Environment.SetEnvironmentVariable("PATH", ordner + ":" + pfad);
      try
      {
        Assert.Empty(Meldungen(presenter.ShowDatenerfassungsblattRequest));

        for (int i = 0; i < 100 && !File.Exists(protokoll); i++)
          Thread.Sleep(50);
        Assert.Equal(Path.Combine(Preferences.ProgramFolder, "Datenerfassungsblatt.pdf"), File.ReadAllText(protokoll).Trim());
      }
      finally
      {
        Environment.SetEnvironmentVariable("PATH", pfad);
        view.Dispose();
      }
    }

    [Fact]
    public void Fehlendes_Datenerfassungsblatt_wird_mit_Pfad_gemeldet()
    {
      var (view, presenter) = Programmstart.Starte();
      var blatt = Path.Combine(Preferences.ProgramFolder, "Datenerfassungsblatt.pdf");
      File.Move(blatt, blatt + ".weg");
      try
      {
        Assert.Equal(new[] { Resources.rs_DatenerfassungsblattUnterXXXNichtGefunden + Environment.NewLine + Environment.NewLine + blatt },
          Meldungen(presenter.ShowDatenerfassungsblattRequest));
      }
      finally
      {
        File.Move(blatt + ".weg", blatt);
        view.Dispose();
      }
    }

    [Fact]
    public void Hilfe_zeigt_unter_Mono_nichts_und_bricht_nicht_ab()
    {
      var (view, presenter) = Programmstart.Starte();
      try
      {
        Assert.Empty(Meldungen(presenter.ShowHelpRequest));
      }
      finally
      {
        view.Dispose();
      }
    }

    private static T Feld<T>(object objekt, string name) =>
      (T)objekt.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objekt);

    /// <summary>
    /// Runs the action and returns the text of every modal dialog it opens (a message box's
    /// message, else the texts of all its controls). Each dialog is handed once to bearbeite if
    /// it is not a message box, else closed with OK.
    /// </summary>
    private static List<string> Meldungen(Action aktion, Action<Form> bearbeite = null)
    {
      var texte = new List<string>();
      var gesehen = new HashSet<Form>();
      using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
      {
        timer.Tick += (s, e) =>
        {
          foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && gesehen.Add(f)).ToList())
          {
            var meldung = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog) as string;
            texte.Add(meldung ?? string.Join(" ", Alle(dialog).Select(c => c.Text)));
            if (meldung == null && bearbeite != null)
              bearbeite(dialog);
            else
              dialog.DialogResult = DialogResult.OK;
          }
        };
        timer.Start();
        aktion();
      }
      return texte;
    }

    private static IEnumerable<Control> Alle(Control control) =>
      control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Alle(c)));

    /// <summary>Clicks after the timer tick, so the message boxes the click opens are answered too.</summary>
    private static void Klicke(Form dialog, string button) =>
      dialog.BeginInvoke((Action)(() => ((Button)dialog.Controls[button]).PerformClick()));

    private static void Zuruecksetzen(string datei, byte[] inhalt)
    {
      if (inhalt == null)
        File.Delete(datei);
      else
        File.WriteAllBytes(datei, inhalt);
    }
  }
}
