/*
 * Starts the program through Programmstart.Starte and calls the main presenter's request methods
 * for demand export, options, info, the data sheet and help, as the menu handlers would.
 * MitDialogen runs a request and returns the texts of the message boxes it showed. For option
 * dialogs it also takes a handler that fills the fields and presses OK. Every test disposes the
 * view in finally. The options tests keep the bytes of options.ini before starting and put them
 * back through Zuruecksetzen. The data-sheet tests change PATH or rename the PDF and undo that
 * afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QuareTix.Common.UnitConversion;
using QuareTix.Diwa;
using QuareTix.DiwaCalculations;
using Xunit;
using Resources = QuareTix.DiwaCalculations.Properties.Resources;
using static Diwa.Tests.Programmstart;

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
        var projekt = Projekt(presenter);
        // The demand step has to run first, because GetCsvData reads the values it fills into
        // Profile.Bedarf.
        projekt.Berechnungen.Calculate(Berechnungsschritt.Bedarf);
        var datei = Path.GetTempFileName();
        // Dividing by 3.6e6 turns the stored joules into kWh; the file then gets the same text the
        // export request would save.
        File.WriteAllText(datei, projekt.Profile.Bedarf.GetCsvData(3.6e6, 0).ToString());

        var bedarf = projekt.Profile.Bedarf;
        var zeilen = File.ReadAllLines(datei);
        Assert.Equal("Minute;kWh", zeilen[0]);
        // A line holds the change between two neighbouring values, so Count values give Count - 1
        // lines after the header; 61 values give 60 data lines.
        Assert.Equal(bedarf.Count - 1, zeilen.Length - 1);
        // The first data line is minute 0 with the increase from the first to the second value in
        // kWh, written with five decimals; 1.8e6 J gives 0.50000.
        Assert.Equal($"0;{(bedarf.Data[1] - bedarf.Data[0]) / 3.6e6:F5}", zeilen[1]);
        // The per-interval amounts should add up to the whole rise of the curve; only two places
        // are compared because each line was rounded to five decimals.
        Assert.Equal((bedarf.Last - bedarf.Data[0]) / 3.6e6, zeilen.Skip(1).Sum(z => double.Parse(z.Split(';')[1])), 2);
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
        MitDialogen(() => presenter.NavigationChangedRequest(PageID.Berechnungsvariante));
        ((PageBerechnungsvariantePresenter)Seite(presenter)).BerechnungsvarianteChangedRequest(Berechnungsvariante.Komplex);

        // The only message shown is the request to define a demand profile first, so nothing is
        // exported.
        Assert.Equal(new[] { Resources.rs_BitteDefinierenSieVorherEinBedarfsprofil }, MitDialogen(presenter.BedarfExportierenRequest));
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
      // null means the file did not exist yet, so Zuruecksetzen deletes it again instead of
      // writing it back.
      var vorher = File.Exists(ini) ? File.ReadAllBytes(ini) : null;
      try
      {
        // The handler runs when the OptionenView opens; it sets the fields through IOptionenView
        // and clicks BT_OK as a user would.
        MitDialogen(presenter.ShowOptionsRequest, DialogResult.OK, (typeof(OptionenView), dialog =>
        {
          var optionen = (IOptionenView)dialog;
          optionen.Expertenmodus = true;
          optionen.IterationStartwert = IterationStartwert.Startleistung;
          // The binding time is typed as text in minutes.
          optionen.MaxBindungBereitschaft = "30";
          optionen.MaxBindungVorwaermungWarnungAusgeben = false;
          ((Button)dialog.Controls["BT_OK"]).PerformClick();
        }));

        Assert.Contains("[" + Resources.rs_Expertenmodus + "]", view.Text);
        var gelesen = Options.Load(ini);
        Assert.True(gelesen.Expertenmodus);
        Assert.Equal(IterationStartwert.Startleistung, gelesen.IterationStartwert);
        // The 30 minutes entered come back in the raw value as 1800 seconds.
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
        var texte = MitDialogen(presenter.ShowOptionsRequest, DialogResult.OK, (typeof(OptionenView), dialog =>
        {
          ((IOptionenView)dialog).MaxBindungBereitschaft = "601";
          ((Button)dialog.Controls["BT_OK"]).PerformClick();
        }));

        // 601 minutes is above the 600-minute limit; the message shows the limit of 36000 s in the
        // user unit for durations, with two decimals.
        Assert.Contains(string.Format(Resources.rs_DerEingegebeneWertMussKleinerOderGleichSeinAls, (600.0 * 60).ToUserValueAndUnitWithDecimalPlaces(Quantity.Bedarfsdauer, 2)), texte);
        // Besides the message, the stored option is held at the limit of 36000 s.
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
        // Single makes sure that exactly one dialog was shown.
        var text = MitDialogen(presenter.ShowInfoDialogRequest).Single();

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
      // The script writes to a .tmp file and then renames it, so the loop below never reads a
      // half-written log.
      File.WriteAllText(Path.Combine(ordner, "xdg-open"), $"#!/bin/sh\necho \"$1\" > {protokoll}.tmp && mv {protokoll}.tmp {protokoll}\n");
      // Without the execute bit the shell could not run the script.
      Process.Start("chmod", "+x " + Path.Combine(ordner, "xdg-open")).WaitForExit();
      var pfad = Environment.GetEnvironmentVariable("PATH");
      // Putting the folder first in PATH makes this script the xdg-open that is found.
      Environment.SetEnvironmentVariable("PATH", ordner + ":" + pfad);
      try
      {
        // When the PDF exists, no message is shown.
        Assert.Empty(MitDialogen(presenter.ShowDatenerfassungsblattRequest));

        // The viewer is started as a separate process, so the test polls for up to 100 × 50 ms = 5
        // s.
        for (int i = 0; i < 100 && !File.Exists(protokoll); i++)
          Thread.Sleep(50);
        // Trim removes the line break that echo adds after the path.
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
      // Renaming the file makes it missing; finally renames it back so later tests find it.
      File.Move(blatt, blatt + ".weg");
      try
      {
        // The message is the resource text, a blank line and the full path that was looked for.
        Assert.Equal(new[] { Resources.rs_DatenerfassungsblattUnterXXXNichtGefunden + Environment.NewLine + Environment.NewLine + blatt },
          MitDialogen(presenter.ShowDatenerfassungsblattRequest));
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
        // The request must show no dialog and throw no exception.
        Assert.Empty(MitDialogen(presenter.ShowHelpRequest));
      }
      finally
      {
        view.Dispose();
      }
    }

    /// <summary>
    /// Puts the file back in its saved state: with no saved content it is deleted, otherwise its
    /// old bytes are written back.
    /// </summary>
    private static void Zuruecksetzen(string datei, byte[] inhalt)
    {
      if (inhalt == null)
        File.Delete(datei);
      else
        File.WriteAllBytes(datei, inhalt);
    }
  }
}
