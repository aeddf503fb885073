/*
 * Runs end-to-end checks of the report library. The first test saves a full report with a cover
 * template, a table of contents, a styled table and a picture, and inspects its XML. It then
 * updates the fields, converts the file to PDF, and reads the PDF's text and images with pdftotext
 * and pdfimages. The second test checks that AddRowWithImage merges the picture column over the
 * rows and leaves it empty when the path is a folder. Each test works in a new temp folder and
 * deletes it at the end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml.Packaging;
using OpenXMLDocxReport;
using ValentinSoftware.Infrastructure.DocConverter;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Diwa.Tests
{
  public class DocxReportTests
  {
    private static string NeuerOrdner()
    {
      // A new GUID per call keeps the files of different test runs apart.
      var ordner = Path.Combine(Path.GetTempPath(), "DocxReportTests-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(ordner);
      return ordner;
    }

    // The plainest cover template the report accepts: placeholder runs and one A4 section with a default footer.
    private static string Vorlage(string ordner)
    {
      // The texts "ProjekttitelValue" and "FooterText1" are the keys of the first test's
      // replacement dictionary.
      var pfad = Path.Combine(ordner, "DeckblattTemplate.docx");
      using (var doc = WordprocessingDocument.Create(pfad, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
      {
        var main = doc.AddMainDocumentPart();
        var footer = main.AddNewPart<FooterPart>();
        // FooterText1 sits in a separate footer part, linked to the section by relationship id,
        // not in the body.
        footer.Footer = new W.Footer(new W.Paragraph(new W.Run(new W.Text("FooterText1"))));
        main.Document = new W.Document(new W.Body(
          new W.Paragraph(new W.Run(new W.Text("ProjekttitelValue"))),
          new W.SectionProperties(
            new W.FooterReference { Type = W.HeaderFooterValues.Default, Id = main.GetIdOfPart(footer) },
            new W.PageSize { Width = 11906U, Height = 16838U },
            new W.PageMargin { Top = 1417, Bottom = 1134, Left = 1417U, Right = 1417U, Header = 708U, Footer = 708U, Gutter = 0U })));
      }
      return pfad;
    }

    private static string Starte(string programm, string argumente)
    {
      var start = new ProcessStartInfo(programm, argumente) { UseShellExecute = false, RedirectStandardOutput = true };
      using (var prozess = Process.Start(start))
      {
        // Output is read to the end before WaitForExit, so a full output pipe cannot stall the
        // child process.
        var ausgabe = prozess.StandardOutput.ReadToEnd();
        prozess.WaitForExit();
        return ausgabe;
      }
    }

    [Fact]
    public void Bericht_wird_mit_Inhaltsverzeichnis_als_PDF_ausgegeben()
    {
      var ordner = NeuerOrdner();
      var docx = Path.Combine(ordner, "Projektbericht.docx");
      var pdf = Path.Combine(ordner, "Projektbericht.pdf");

      var bericht = new DocxDocument(docx, withTemplate: true, withTOC: true, Vorlage(ordner),
        new Dictionary<string, string> { ["ProjekttitelValue"] = "Wohnanlage Nord", ["FooterText1"] = "Fusszeile" }, "Inhaltsverzeichnis");
      foreach (var id in new[] { "heading 1", "text", "table" })
      {
        var stil = bericht.CreateNewStyle(id);
        stil.Font = "Helvetica";
        // Sizes are in half-points: "30" is 15 pt for the heading and "18" is 9 pt for the others.
        stil.FontSize = id == "heading 1" ? "30" : "18";
        // Only "heading 1" is bold and kept with the next paragraph. Its id also gives it outline
        // level 0 in SetStyleParameterToStyle, which the table of contents relies on.
        stil.Bold = stil.KeepNext = id == "heading 1";
        stil.Color = "000000";
        if (id == "table")
        {
          stil.TableHeaderBackroundColor = "3c3c3c";
          stil.TableHeaderFontColor = "ffffff";
          stil.TableOddRowBackroundColor = "ededed";
          stil.TableEvenRowBackroundColor = "b2b2b2";
        }
        // Called once per style, after all properties are set, as SetStyleParameterToStyle
        // requires.
        stil.SetStyleParameterToStyle();
      }
      bericht.Text("Speicherauswahl", "heading 1");
      bericht.Text("Ein kurzer Bericht.", "text");
      var tabelle = bericht.NewTable("table");
      // The table layout is table-wide, so the autofit of the later column call decides it for
      // both columns.
      tabelle.AddAndLayoutColumn(40, W.JustificationValues.Left, rowHeight: 400, autofit: true, verticalAlignment: W.TableVerticalAlignmentValues.Center);
      tabelle.AddAndLayoutColumn(60, W.JustificationValues.Left, rowHeight: 400, autofit: true, verticalAlignment: W.TableVerticalAlignmentValues.Center);
      tabelle.AddHeaderRow("Technische Daten");
      // The "\n" becomes a line break, so each part must appear on its own PDF line, which the
      // Matches below check.
      tabelle.AddRow("Leistung", "24 kW\n510 l/h");
      tabelle.Save();
      using (var bild = new Bitmap(200, 100))
      {
        using (var g = Graphics.FromImage(bild))
          g.Clear(Color.SteelBlue);
        bericht.AddImage(bild);
      }
      bericht.Save();

      using (var doc = WordprocessingDocument.Open(docx, false))
      {
        var body = doc.MainDocumentPart.Document.Body;
        // The body's section properties must stay its last child, after the appended table and
        // picture.
        Assert.IsType<W.SectionProperties>(body.LastChild);
        // The first row is the header row, so its first colour is TableHeaderFontColor "ffffff",
        // not the style's "000000".
        Assert.Equal("ffffff", body.Descendants<W.TableRow>().First().Descendants<W.Color>().First().Val.Value);
      }

      // Fields are updated before converting, so the table of contents already holds the heading
      // and its page number in the PDF.
      DocConverter.UpdateFields(docx);
      DocConverter.ConvertFile(docx, pdf);

      var text = Starte("pdftotext", "-layout \"" + pdf + "\" -");
      Assert.Contains("Wohnanlage Nord", text);
      // (?m) makes ^ and $ match per line, so "24 kW" must stand alone on its line, which shows
      // the break took effect.
      Assert.Matches(@"(?m)^\s*24 kW\s*$", text);
      Assert.Matches(@"(?m)^\s*510 l/h\s*$", text);
      // The table of contents lists the heading with its page number.
      Assert.Matches(@"(?m)^\s*Speicherauswahl[ \t.]*2\s*$", text);
      // pdfimages -list prints one line per image starting with page and number. Exactly one such
      // line means the report holds just the one picture.
      Assert.Single(Starte("pdfimages", "-list \"" + pdf + "\"").Split('\n'), z => Regex.IsMatch(z, @"^\s*\d+\s+\d+\s+image\s"));
      Directory.Delete(ordner, true);
    }

    [Fact]
    public void AddRowWithImage_setzt_das_Bild_ueber_die_Zeilen_und_nimmt_auch_einen_Ordner()
    {
      var ordner = NeuerOrdner();
      var png = Path.Combine(ordner, "logo.png");
      using (var bild = new Bitmap(40, 20))
        bild.Save(png, ImageFormat.Png);
      var bericht = new DocxDocument(Path.Combine(ordner, "t.docx"), withTemplate: false, withTOC: false);
      bericht.CreateNewStyle("tableCleanBackround").SetStyleParameterToStyle();
      var zeilen = new[] { new[] { "Firma:", "Muster GmbH" }, new[] { "Telefon:", "0123" } };

      // The same table steps run twice: once with a real PNG and once with a folder path that ends
      // in a separator.
      foreach (var pfad in new[] { png, ordner + Path.DirectorySeparatorChar })
      {
        var tabelle = bericht.NewTable("tableCleanBackround");
        foreach (var breite in new[] { 30, 30, 40 })
          tabelle.AddAndLayoutColumn(breite, W.JustificationValues.Left, rowHeight: 400, autofit: true);
        // The callers pass TempFolder plus an image name that may be empty, which is the folder.
        tabelle.AddRowWithImage(zeilen, pfad, nrOfColums: 2, imgColum: 0, imgHeigt: 80);

        var reihen = tabelle.Elements<W.TableRow>().ToList();
        // The merged image cell has no text in either row, and the texts fill columns 1 and 2 in
        // order.
        Assert.Equal(new[] { "", "Firma:", "Muster GmbH" }, reihen[0].Elements<W.TableCell>().Select(z => z.InnerText));
        Assert.Equal(new[] { "", "Telefon:", "0123" }, reihen[1].Elements<W.TableCell>().Select(z => z.InnerText));
        // Row 1 continues the vertical merge that row 0 started.
        Assert.Equal(W.MergedCellValues.Continue, reihen[1].Elements<W.TableCell>().First().TableCellProperties.VerticalMerge.Val.Value);
        // Only the real file yields a drawing; the folder path leaves the merged cell empty.
        Assert.Equal(pfad == png, reihen[0].Elements<W.TableCell>().First().Descendants<W.Drawing>().Any());
      }
      bericht.Save();
      Directory.Delete(ordner, true);
    }
  }
}
