using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using QuareTix.DiwaCalculations;
using QuareTix.Diwa;
using Xunit;
using Resources = QuareTix.DiwaCalculations.Properties.Resources;

namespace Diwa.Tests
{
  public class ProjektberichtTests
  {
    private static Projekt ProjektVon(MainPresenter presenter) =>
      (Projekt)typeof(MainPresenter).GetProperty("Projekt", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter);

    private static T Seite<T>(MainPresenter presenter) =>
      (T)typeof(MainPresenter).GetField("_currentPage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter);

    private static string PdfText(string pdf)
    {
      var start = new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
      using (var prozess = Process.Start(start))
        return prozess.StandardOutput.ReadToEnd();
    }

    [Fact]
    public void Berechnetes_Projekt_mit_Speicher_gibt_ein_PDF_mit_Deckblatt_Inhalt_Abschnitten_und_Speicher()
    {
      var (view, presenter) = Programmstart.Starte();
      try
      {
        var projekt = ProjektVon(presenter);
        projekt.Model.Projektdaten.Title = "Wohnanlage Nord";
        // The products page calculates volume and output; a tank is then taken as its button does.
        Programmstart.MitAntwort(DialogResult.OK, () => presenter.NavigationChangedRequest(PageID.Speicher));
        var speicher = projekt.SpeicherAuswahl.GetSpeicher(projekt.Model.SpeicherfilterBereitschaft, SpeicherViewAuswahl.Bereitschaftsspeicher).First();
        Programmstart.MitAntwort(DialogResult.No, () => Seite<PageSpeicherPresenter>(presenter).AddSpeicherRequest(new SpeicherInfoData(speicher)));

        var bericht = new Projektbericht(projekt);
        bericht.StarteVorschau();

        var seiten = PdfText(bericht.PdfFilePath).Split('\f');
        Assert.Contains("Wohnanlage Nord", seiten[0]);
        // The contents were filled in: each heading with its page number, the variant's own ones too.
        Assert.Contains(Resources.rs_Inhaltsverzeichnis, seiten[1]);
        Assert.Matches(new Regex("(?m)^\\s*" + Resources.rs_Produktauswahl + "\\.+\\s*\\d+\\s*$"), seiten[1]);
        Assert.Matches(new Regex("(?m)^\\s*" + Resources.rs_Wohnungsgruppe + ": " + projekt.Model.Bedarf_Normalverteilung.Wohnungsgruppen.First().Name + "\\.+\\s*\\d+\\s*$"), seiten[1]);
        Assert.Contains(seiten, s => s.Contains(speicher.Baureihe) && s.Contains(Resources.rs_TechnischeDaten));
      }
      finally
      {
        view.Dispose();
      }
    }

    [Fact]
    public void Ohne_Bedarfsprofil_meldet_der_Bericht_das_und_schreibt_kein_PDF()
    {
      var (view, presenter) = Programmstart.Starte();
      try
      {
        // Serial demands start without tapping points, so there is no demand profile.
        Programmstart.MitAntwort(DialogResult.OK, () => presenter.NavigationChangedRequest(PageID.Berechnungsvariante));
        Seite<PageBerechnungsvariantePresenter>(presenter).BerechnungsvarianteChangedRequest(Berechnungsvariante.Seriell);
        File.Delete(Preferences.ReportPDFFullPath);

        // Mono draws the message of a box without a control; its MessageBoxForm keeps it in msgbox_text.
        string meldung = null;
        using (var timer = new Timer { Interval = 50 })
        {
          timer.Tick += (s, e) =>
          {
            foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
              meldung = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string;
              box.DialogResult = DialogResult.OK;
            }
          };
          timer.Start();
          presenter.ProjektberichtHandler();
        }

        Assert.Equal(Resources.rs_BitteDefinierenSieVorherEinBedarfsprofil, meldung);
        Assert.False(File.Exists(Preferences.ReportPDFFullPath));
      }
      finally
      {
        view.Dispose();
      }
    }
  }
}
