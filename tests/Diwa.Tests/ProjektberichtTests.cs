/*
 * Builds a report for a project with one chosen tank and checks the text of the resulting PDF: the
 * title on the cover, a contents page with page numbers, and the tank's technical data. PdfText
 * runs the external pdftotext tool and reads the text from its standard output, where pages are
 * separated by form feeds.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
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
    private static string PdfText(string pdf)
    {
      // The output file "-" makes pdftotext write to standard output; layout mode keeps each
      // contents entry with its dot leader and page number on one line, which the regexes below
      // need.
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
        var projekt = Programmstart.Projekt(presenter);
        projekt.Model.Projektdaten.Title = "Wohnanlage Nord";
        // The products page calculates volume and output; a tank is then taken as its button does.
        Programmstart.MitAntwort(DialogResult.OK, () => presenter.NavigationChangedRequest(PageID.Speicher));
        var speicher = projekt.SpeicherAuswahl.GetSpeicher(projekt.Model.SpeicherfilterBereitschaft, SpeicherViewAuswahl.Bereitschaftsspeicher).First();
        // The tank is added as the products page's button adds it, and any message box the request
        // shows is answered with No.
        Programmstart.MitAntwort(DialogResult.No, () => ((PageSpeicherPresenter)Programmstart.Seite(presenter)).AddSpeicherRequest(new SpeicherInfoData(speicher)));

        var bericht = new Projektbericht(projekt);
        bericht.StarteVorschau();

        // Splitting on form feeds gives one string per page: index 0 is the cover, index 1 the
        // contents.
        var seiten = PdfText(bericht.PdfFilePath).Split('\f');
        Assert.Contains("Wohnanlage Nord", seiten[0]);
        // The contents were filled in: each heading with its page number, the variant's own ones too.
        Assert.Contains(Resources.rs_Inhaltsverzeichnis, seiten[1]);
        // Matches a whole contents line such as "Produktauswahl ........ 5"; the resource text is
        // put into the pattern unescaped.
        Assert.Matches(new Regex("(?m)^\\s*" + Resources.rs_Produktauswahl + "\\.+\\s*\\d+\\s*$"), seiten[1]);
        Assert.Matches(new Regex("(?m)^\\s*" + Resources.rs_Wohnungsgruppe + ": " + projekt.Model.Bedarf_Normalverteilung.Wohnungsgruppen.First().Name + "\\.+\\s*\\d+\\s*$"), seiten[1]);
        Assert.Contains(seiten, s => s.Contains(speicher.Baureihe) && s.Contains(Resources.rs_TechnischeDaten));
      }
      finally
      {
        view.Dispose();
      }
    }
  }
}
