/*
 * Starts the whole program through Programmstart, checks that it opens on the start page and that
 * navigation reaches each listed page. Also checks that the shipped configuration passes its
 * checksum and that a changed copy fails it.
 */
using System.IO;
using System.Windows.Forms;
using QuareTix.Diwa;
using Xunit;

namespace Diwa.Tests
{
  public class ProgrammstartTests
  {
    [Fact]
    public void Start_zeigt_die_Startseite_und_die_Navigation_erreicht_jede_Seite()
    {
      var (view, presenter) = Programmstart.Starte();
      try
      {
        Assert.True(view.Visible);
        Assert.Equal(PageID.Startseite, Programmstart.AktuelleSeite(presenter));
        foreach (var seite in new[] { PageID.Projektdaten, PageID.Berechnungsvariante, PageID.Bedarf, PageID.Systemtyp, PageID.Heizen, PageID.Speicher, PageID.Startseite })
        {
          Programmstart.MitAntwort(DialogResult.OK, () => presenter.NavigationChangedRequest(seite));
          // Bedarf is the one request that lands on another ID: in a freshly started project it
          // opens BedarfNormverteilung.
          Assert.Equal(seite == PageID.Bedarf ? PageID.BedarfNormverteilung : seite, Programmstart.AktuelleSeite(presenter));
        }
      }
      finally
      {
        view.Dispose();
      }
    }

    [Fact]
    public void Konfiguration_mit_falscher_Pruefsumme_wird_abgelehnt()
    {
      Preferences.Init(Programmstart.ProgrammPfad);
      var datei = Path.Combine(Preferences.ProgramFolder, "Config", "configurations.ini");
      Assert.True(ProgramConfiguration.Load(datei).ChecksumValid);

      var falsch = Path.GetTempFileName();
      // One character of the content is changed while the stored checksum stays, in a temp copy so
      // the shipped file is untouched.
      File.WriteAllText(falsch, File.ReadAllText(datei).Replace("<InfoZeile1>Diwa<", "<InfoZeile1>Dixa<"));
      Assert.False(ProgramConfiguration.Load(falsch).ChecksumValid);
    }
  }
}
