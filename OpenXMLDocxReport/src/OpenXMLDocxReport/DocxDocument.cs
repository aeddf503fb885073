using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace OpenXMLDocxReport
{
	public class DocxDocument
	{
		private string _filepath;
		private DocxHeaderFooter _headerFooter;
		private DocxImage _image;
		private WordprocessingDocument _document;
		private StyleDefinitionsPart _stylePart;
		private Dictionary<string, DocxStyle> _docxStyles;
		private bool _withTOC;
		private string _headingTOC;

		// Hilfsmethode: Zentimeter in Twips konvertieren (eindeutiger Name, um Überladungen zu vermeiden)
		private static int Cm(double cm) => (int)Math.Round(cm * 567.0);


		/// <summary>
		/// Instantiate a DocxDocument using a DOCX template
		/// </summary>
		/// <param name="filePath">The file to be saved</param>
		/// <param name="withTemplate">true - you work with a DOCX template; false - you create a standard DOCX file from scratch</param>
		/// <param name="withTOC">true - you want to have a table of content; false - no ToC inserted</param>
		/// <param name="templatePath">The filename of the template including relative path (e.g. "MyTemplate.docx" or "TemplateFolder/template.docx")</param>
		/// <param name="placeholderStrings">A Dictionary with the placeholder strings to be searched and replace, e.g. placeholderStrings.Add("Mercury", "The slightly warmer planet");</param>
		/// <param name="headingTOC">Overwrite ToC heading; standard german "Inhaltsverzeichnis"</param>
		public DocxDocument(
				string filePath,
				bool withTemplate,
				bool withTOC,
				string templatePath = "",
				Dictionary<string, string> placeholderStrings = null,
				string headingTOC = "Inhaltsverzeichnis")
		{
			_filepath = filePath;
			this._withTOC = withTOC;
			this._headingTOC = headingTOC;

			DocxTemplateLoader templateLoader = new DocxTemplateLoader();
			if (withTemplate)
			{
				this._document = templateLoader.LoadTemplate(this._filepath, templatePath, placeholderStrings);
			}
			else
			{
				// Without a template, the package is built bare: one main part, a document and an
				// empty body, and no section properties yet.
				this._document = WordprocessingDocument.Create(this._filepath, WordprocessingDocumentType.Document);

				// Add a main document part.
				MainDocumentPart mainPart = this._document.AddMainDocumentPart();

				// Create the document structure and add some text.
				mainPart.Document = new Document();
				mainPart.Document.AppendChild(new Body());
			}

			// Styles must exist before the header/footer and image helpers are built and before
			// any CreateNewStyle call. A template's existing styles part is reused rather than
			// replaced.
			this.AddStylePart();

			// _headerFooter and _image classes will only work with _document.
			this._headerFooter = new DocxHeaderFooter(this._document);
			this._image = new DocxImage(this._document);

			// If we want a ToC, we insert the placeholder first.
			if (this._withTOC)
			{
				// The placeholder is inserted at construction, so it sits before any content added
				// later. Save swaps it for the real ToC.
				this.InsertTOCPlaceholder();
			}
		}

		private void AddStylePart()
		{
			this._docxStyles = new Dictionary<string, DocxStyle>();

			// A template may already carry a styles part. Its styles then count as taken IDs in
			// CreateNewStyle.
			this._stylePart = this._document.MainDocumentPart.StyleDefinitionsPart;
			if (this._stylePart is null)
			{
				this._stylePart = this._document.MainDocumentPart.AddNewPart<StyleDefinitionsPart>();
				new Styles().Save(this._stylePart);
			}
		}

		/// <summary>
		/// DEPRECATED
		/// Will be turned into a xml and saved in the docx file.
		/// </summary>
		public DocxStyle CreateHeaderStyleRow1()
		{
			return this.CreateNewStyle(DocxHeaderFooter.HEADER_STYLE_ROW1);
		}

		/// <summary>
		/// DEPRECATED
		/// Will be turned into a xml and saved in the docx file.
		/// </summary>
		public DocxStyle CreateHeaderStyleRow2()
		{
			return this.CreateNewStyle(DocxHeaderFooter.HEADER_STYLE_ROW2);
		}

		/// <summary>
		/// DEPRECATED
		/// Will be turned into a xml and saved in the docx file.
		/// </summary>
		public DocxStyle CreateFooterStyleRow1()
		{
			return this.CreateNewStyle(DocxHeaderFooter.FOOTER_STYLE_ROW1);
		}

		/// <summary>
		/// DEPRECATED
		/// Will be turned into a xml and saved in the docx file.
		/// </summary>
		public DocxStyle CreateFooterStyleRow2()
		{
			return this.CreateNewStyle(DocxHeaderFooter.FOOTER_STYLE_ROW2);
		}

		/// <summary>
		/// Will be turned into a xml and saved in the docx file.
		/// </summary>
		public DocxStyle CreateNewStyle(string styleID)
		{
			if (string.IsNullOrWhiteSpace(styleID))
				throw new ArgumentException("StyleID darf nicht leer sein.");
			if (this._stylePart is null)
				throw new InvalidOperationException("StyleDefinitionsPart wurde nicht initialisiert.");
			if (this._stylePart.Styles == null)
				this._stylePart.Styles = new Styles();

			// Prüfen, ob StyleID schon im Dokument existiert
			if (this._stylePart.Styles.Elements<Style>().Any(st => st.StyleId == styleID))
				throw new InvalidOperationException($"StyleID '{styleID}' existiert bereits.");

			// Optional: lokales Dictionary prüfen
			if (_docxStyles.ContainsKey(styleID))
				throw new InvalidOperationException($"StyleID '{styleID}' wurde bereits lokal registriert.");

			var newStyle = new DocxStyle(styleID);
			this._stylePart.Styles.Append(new OpenXmlElement[] { newStyle.Style });
			_docxStyles.Add(styleID, newStyle);
			return newStyle;
		}

		/// <summary>
		/// Add a page break
		/// </summary>
		public void NewPage()
		{
			// The paragraph uses the style ID "text". This only takes effect if a style with that
			// ID exists in the document.
			Paragraph par = new Paragraph(
					new Run(
						new Break() { Type = BreakValues.Page }
					),
					new ParagraphProperties(
						new ParagraphStyleId() { Val = "text" }
						)
				);
			this._document.MainDocumentPart.Document.Body.AppendChild(par);
		}

		/// <summary>
		/// Wechselt ab der aktuellen Stelle in den Querformat-Block.
		/// Nach EndLandscape(...) wird wieder Hochformat ab der nächsten Stelle gesetzt.
		/// </summary>
		public void StartLandscape()
		{
			var body = _document.MainDocumentPart.Document.Body;

			// Letzte "normale" Sectionen holen (SO REGISTRIERT).
			var src = body.Elements<SectionProperties>().LastOrDefault();
			if (src == null)
			{
				// Falls noch kein Abschnitt existiert: Initial auf Portrait legen
				src = new SectionProperties(
						new PageSize
						{
							Width = 11906U,
							Height = 16838U,
							Orient = PageOrientationValues.Portrait
						}
				);
				body.AppendChild(src);
			}

			// Abschließende Portrait-Section für den vorherigen Block:
			var closing = CloneForClosing(src, SectionMarkValues.NextPage);
			body.AppendChild(new Paragraph(new ParagraphProperties(closing)));
			body.AppendChild(new Paragraph(new Run(new Break())));

			// WICHTIG: Die abschließende Section ist jetzt im Absatz registriert.
			// Die bisherige Section wird aus dem Body entfernt.
			src.Remove();

			// Neue Landscape-Section als Schlussabschnitt registrieren:
			var trailing = CloneForTrailing(src, PageOrientationValues.Landscape);
			body.AppendChild(trailing);
		}

		/// <summary>
		/// Beendet den Querformat-Block.
		/// newPageForFollowingContent = true → Folgeinhalt beginnt auf neuer Seite (Portrait).
		/// false → Folgeinhalt im gleichen Abschnitt (SectionType = Continuous).
		/// </summary>
		public void EndLandscape(bool newPageForFollowingContent)
		{
			var body = _document.MainDocumentPart.Document.Body;
			// Only body-level section elements are searched. Section properties held inside
			// paragraphs are not found here. With none present, this does nothing.
			SectionProperties trailing = body.Elements<SectionProperties>().LastOrDefault();
			if (trailing == null) return;

			// 1) Abschließende Section für den vorherigen Abschnitt (Landscape) vorbereiten:
			var mark = newPageForFollowingContent
				? SectionMarkValues.NextPage
				: SectionMarkValues.Continuous;

			var closing = CloneForClosing(trailing, mark);

			// Absatz ans Ende setzen:
			body.AppendChild(new Paragraph(new ParagraphProperties(closing)));

			// 2) Die bisherige trailing-Section als Lappen in den Absatz ziehen → muss entfernt werden
			trailing.Remove();

			// 3) Neue trailing-Section registrieren → Portrait für alles danach
			SectionProperties newTrailing = CloneForTrailing(trailing, PageOrientationValues.Portrait);
			body.AppendChild(newTrailing);
		}

		// Hilfsfunktionen:
		static SectionProperties CloneForClosing(SectionProperties src, SectionMarkValues mark)
		{
			// 1) Clone für die ZU SCHLIESSENDE Section (bisherige Orientierung).
			var clone = (SectionProperties)src.CloneNode(true);

			var st = clone.GetFirstChild<SectionType>();
			// An existing SectionType is overwritten rather than added to, so the clone holds at
			// most one.
			if (st == null)
				clone.PrependChild(new SectionType { Val = mark });
			else
				st.Val = mark;

			return clone;
		}

		static SectionProperties CloneForTrailing(SectionProperties src, PageOrientationValues orient)
		{
			var clone = (SectionProperties)src.CloneNode(true);

			// Dropping TitlePage means a distinct first-page header/footer applies only to the
			// section that had it, not to every later one.
			clone.RemoveAllChildren<TitlePage>();

			// PageSize je Orientierung:
			var ps = clone.GetFirstChild<PageSize>();
			// If the source has no PageSize, one is created. Width, height and orientation are
			// then always set explicitly.
			if (ps == null)
			{
				ps = new PageSize();
				clone.PrependChild(ps);
			}

			if (orient == PageOrientationValues.Landscape)
			{
				// A4 Landscape (in Twips)
				ps.Width = 16838U;   // 297 mm
				ps.Height = 11906U;   // 210 mm
				ps.Orient = PageOrientationValues.Landscape;
			}
			else
			{
				// A4 Portrait (in Twips)
				ps.Width = 11906U;   // 210 mm
				ps.Height = 16838U;   // 297 mm
				ps.Orient = PageOrientationValues.Portrait;
			}

			return clone;
		}

		/// <summary>
		/// Create a new page, insert A4 Portrait page size to it
		/// </summary>
		public void NewPortraitPage()
		{
			var body = _document.MainDocumentPart.Document.Body;

			// Only page size and header/footer references are carried over. Margins, columns and
			// other settings of the previous section are not.
			SectionProperties newsectionPr = new SectionProperties(
					new PageSize
					{
						Width = 11906U,
						Height = 16838U,
						Orient = PageOrientationValues.Portrait
					});

			// Get the last standard segment
			var src = body.Elements<SectionProperties>().LastOrDefault();
			if (src != null)
			{
				// header references
				foreach (var hr in src.Elements<HeaderReference>())
				{
					newsectionPr.InsertBefore(hr.CloneNode(true), newsectionPr.GetFirstChild<PageSize>());
				}

				// footer references
				foreach (var fr in src.Elements<FooterReference>())
				{
					newsectionPr.InsertBefore(fr.CloneNode(true), newsectionPr.GetFirstChild<PageSize>());
				}
			}

			// The paragraph owns newsectionPr itself. The body gets a clone below, because one
			// element cannot have two parents.
			Paragraph paragraph = new Paragraph(new ParagraphProperties(newsectionPr));
			this._document.MainDocumentPart.Document.Body.AppendChild(paragraph);

			// Remove any existing final SectionProperties to avoid duplicates
			var existingFinal = body.Elements<SectionProperties>().LastOrDefault();
			if (existingFinal != null)
			{
				existingFinal.Remove();
			}

			// Append the new SectionProperties as the final section properties
			body.AppendChild(newsectionPr.CloneNode(true));
		}

		/// <summary>
		/// Add a new line (paragraph)
		/// </summary>
		public void Newline()
		{
			if (this._document.MainDocumentPart?.Document?.Body == null)
				throw new InvalidOperationException("Das Dokument hat keinen Körper.");
			Body body = this._document.MainDocumentPart.Document.Body;

			// An empty body gets one paragraph first, so the break always has a paragraph to go
			// into. The break is added to the last paragraph rather than starting a new one.
			if (!body.Elements<Paragraph>().Any())
			{
				Paragraph newParagraph = new Paragraph();
				body.AppendChild(newParagraph);
			}

			Paragraph lastParagraph = body.Elements<Paragraph>().Last();
			var newRun = new Run();
			newRun.Append(new Break());
			lastParagraph.Append(newRun);
		}

		/// <summary>
		/// Create a new table and enter default values
		/// </summary>
		/// <param name="styleID">The style to be used</param>
		public DocxTable NewTable(string styleID)
		{
			// A style ID not created through CreateNewStyle throws KeyNotFoundException.
			return new DocxTable(this._document, this._docxStyles[styleID]);
		}

		/// <summary>
		/// Add an image; will always add a new paragraph
		/// </summary>
		/// <param name="filepath">Complete filepath including filename, e.g. "C:\my-images\my image.jpg".</param>
		/// <param name="maxImageSize">If not set, a default value of 577 x 999 pixels will be used.</param>
		public void AddImage(string filepath, Size maxImageSize = default(Size))
		{
			// default(Size) equals Size.Empty, so leaving the argument out selects 577 x 999.
			if (maxImageSize == Size.Empty)
			{
				maxImageSize = new Size(577, 999);
			}
			this._image.InsertAPicture(filepath, maxImageSize);
		}

		/// <summary>
		/// Insert a new picture; will always add a new paragraph
		/// </summary>
		/// <param name="bitmap">The bitmap to be inserted.</param>
		/// <param name="maxImageSize">If not set, a default value of 577 x 999 pixels will be used.</param>
		public void AddImage(Bitmap bitmap, Size maxImageSize = default(Size))
		{
			if (maxImageSize == Size.Empty)
			{
				maxImageSize = new Size(577, 999);
			}
			this._image.InsertAPicture(bitmap, maxImageSize);
		}

		/// <summary>
		/// Save the whole file and return the datapath
		/// </summary>
		public string Save()
		{
			// The body-level section properties must be the body's last child. Moved first, so
			// that the ToC's paragraph index below is also its index in the body.
			SectionProperties sectionProperties = this._document.MainDocumentPart.Document.Body.Elements<SectionProperties>().LastOrDefault();
			if (sectionProperties != null)
			{
				sectionProperties.Remove();
				this._document.MainDocumentPart.Document.Body.AppendChild(sectionProperties);
			}

			// TABLE OF CONTENT
			this.InsertTableOfContents();

			// SAVE FILE
			this._document.MainDocumentPart.Document.Save();

			// Close the document handle.
			this._document.Dispose();

			// Return the file path for other processing.
			return this._filepath;
		}

		/// <summary>
		/// Will create a header and footer with a picture for the whole document. The Document needs to contain at least one element before creating the header footer
		/// for example Text/Image/Table or Newline.
		/// </summary>
		/// <param name="headerImagepath">Absolute Path for image for header on the right hand side, e.g. "C:/Downloads/logo.png"</param>
		/// <param name="headerTextRow1">Text for header in first row, may be empty</param>
		/// <param name="headerTextRow2">Text for header in second row, may be empty</param>
		/// <param name="footertext1">Text for footer in first row, may be empty</param>
		/// <param name="footertext2">Text for footer in second row, may be empty</param>
		/// <param name="hasTitelpage">If the document has a titlepage.</param>
		/// <param name="headerBackgroundColor">The background color of the header; standard "FFFFFF"</param>
		public void CreateHeaderFooter(string headerImagepath, string headerTextRow1, string headerTextRow2, string footertext1, string footertext2, bool hasTitelpage, string headerBackgroundColor = "FFFFFF")
		{
			this._headerFooter.CreateHeaderFooter(headerImagepath, headerTextRow1, headerTextRow2, footertext1, footertext2, hasTitelpage, headerBackgroundColor);
		}

		/// <summary>
		/// Add a new text
		/// </summary>
		/// <param name="text">The text to be inserted.</param>
		/// <param name="styleID">The style to be used.</param>
		public void Text(string text, string styleID)
		{
			// Create a new Text element, containing the input text
			Text newText = new Text(text);

			// Create a new Run element, containing the Text element
			var run = new Run(newText);

			// Create a new Paragraph containing the Run element
			var paragraph = new Paragraph(run);

			// KeepNext is added only for styles registered in this instance. An unknown ID is
			// still written as the paragraph style.
			this.ApplyStyleToParagraph(styleID, paragraph);
			// No break elements should remain in the runs of the new paragraph.
			foreach (Run r in paragraph.Elements<Run>())
			{
				foreach (Break b in r.Elements<Break>())
				{
					r.RemoveChild(b);
				}
			}
			this._document.MainDocumentPart.Document.Body.AppendChild(paragraph);
		}

		private void ApplyStyleToParagraph(string styleid, Paragraph p)
		{
			// If the paragraph has no ParagraphProperties object, create one.
			if (p.Elements<ParagraphProperties>().Count() == 0)
			{
				p.PrependChild<ParagraphProperties>(new ParagraphProperties());
			}

			// Get the paragraph properties element of the paragraph.
			var pPr = p.Elements<ParagraphProperties>().First();

			if (_docxStyles.ContainsKey(styleid) && _docxStyles[styleid].KeepNext)
			{
				// Each call appends another KeepNext element.
				pPr.AppendChild(new KeepNext());
			}

			var pStyle = new ParagraphStyleId() { Val = styleid };
			pPr.ParagraphStyleId = pStyle;
		}

		/// <summary>
		/// Set KeepNext to true in the last paragraph of the Document
		/// </summary>
		public void ApplyKeepNextToLastParagraph()
		{
			Body body = this._document.MainDocumentPart.Document.Body;
			Paragraph lastParagraph = body.Elements<Paragraph>().LastOrDefault();

			// If no paragraph exists, add an empty one.
			if (lastParagraph == null)
			{
				// On an empty body, an empty paragraph is created so there is something to attach
				// KeepNext to.
				lastParagraph = new Paragraph(new Run(new Text("")));
				body.Append(lastParagraph);
			}

			// If paragraph properties don't exist, add them.
			if (lastParagraph.Elements<ParagraphProperties>().Count() == 0)
			{
				lastParagraph.PrependChild<ParagraphProperties>(new ParagraphProperties());
			}

			// Apply KeepNext.
			lastParagraph.Elements<ParagraphProperties>().First().AppendChild(new KeepNext());
		}

		private void InsertTOCPlaceholder()
		{
			Body body = this._document.MainDocumentPart.Document.Body;

			// Prüfen, ob schon ein ToC-Block existiert
			if (body.Elements<Paragraph>().Any(p => p.InnerText.Contains("[TOC_PLACEHOLDER]")))
				return;

			// 1) Section-Properties finden (Titelseite oder erste Sektion)
			var sectionParagraph = body.Elements<Paragraph>().FirstOrDefault(p => p.ParagraphProperties?.SectionProperties != null);
			var firstSectionProps = body.Elements<SectionProperties>().FirstOrDefault();
			if (sectionParagraph == null && firstSectionProps == null)
			{
				// Seitenumbruch und Platzhalter am Ende einfügen
				body.Append(
						new Paragraph(new Run(new Break() { Type = BreakValues.Page })),
						new Paragraph(new Run(new Text("[TOC_PLACEHOLDER]")))
				);
				return;
			}

			// 2) INDEX des SectionProperties-Elements im Body ermitteln
			int index = sectionParagraph != null
				? body.Elements().ToList().IndexOf(sectionParagraph)
				: body.Elements().ToList().IndexOf(firstSectionProps) - 1;

			// 3) Paragraph mit Seitenumbruch + Platzhalter
			var tocParagraphs = new[]
			{
				new Paragraph(new Run(new Break() { Type = BreakValues.Page })),
				new Paragraph(new Run(new Text("[TOC_PLACEHOLDER]")))
			};

			// 4) Einfügen DIREKT NACH dem Absatz mit der ersten Section bzw. VOR der Schluss-Section
			body.InsertAt(tocParagraphs[0], index + 1);
			body.InsertAt(tocParagraphs[1], index + 2);
		}

		/// <summary>
		/// Supports Heading1, Heading2, Heading3
		/// </summary>
		public void InsertTableOfContents()
		{
			var body = this._document.MainDocumentPart.Document.Body;

			// Nach dem Platzhalter suchen
			Paragraph tocPara = body.Elements<Paragraph>()
					.FirstOrDefault(p => p.InnerText.Contains("[TOC_PLACEHOLDER]"));

			if (tocPara == null) return;

			// Heading; without a style, since no style "heading1" exists (Word shows it as Normal)
			// and LibreOffice drops the page break before a paragraph with an unknown style.
			var headingPara = new Paragraph(
					new Run(new Text(this._headingTOC))
			);

			// TOC-Feld
			var tocParagraph = new Paragraph(
					new Run(new FieldChar() { FieldCharType = FieldCharValues.Begin }),
					new Run(new FieldCode() { Text = @" TOC \o ""1-3"" \h \z \u" }),
					new Run(new FieldChar() { FieldCharType = FieldCharValues.Separate }),
					new Run(new Text("Inhaltsverzeichnis wird hier angezeigt")),
					new Run(new FieldChar() { FieldCharType = FieldCharValues.End })
			);

			int index = body.Elements().ToList().IndexOf(tocPara);
			body.RemoveChild(tocPara);
			body.InsertAt(headingPara, index);
			body.InsertAt(tocParagraph, index + 1);
		}

		// ===== A. Zweispaltig ab aktueller Stelle
		public void StartTwoColumns(bool newPage = true, double spacingCm = 0.5)
		{
			var body = _document.MainDocumentPart.Document.Body;

			// Wir benutzen die letzte Section-Eigenschaft als Basis,
			// schließen sie ab und starten eine spaltige Section.
			var src = body.Elements<SectionProperties>().LastOrDefault();
			if (src == null)
			{
				src = new SectionProperties(
						new PageSize
						{
							Width = 11906U,
							Height = 16838U,
							Orient = PageOrientationValues.Portrait
						}
				);
				body.AppendChild(src);
			}

			// Section für den bisherigen Abschnitt (schließend): je nach newPage mit Seitenwechsel oder fortlaufend
			var closing = CloneForClosing(src, newPage ? SectionMarkValues.NextPage : SectionMarkValues.Continuous);
			body.AppendChild(new Paragraph(new ParagraphProperties(closing)));
			src.Remove();

			//Section für den neuen zweispaltigen Abschnitt (registrieren)
			var sp = (SectionProperties)closing.CloneNode(true);
			sp.RemoveAllChildren<TitlePage>();

			// Columns setzen
			var cols = sp.GetFirstChild<Columns>();
			if (cols == null)
			{
				// AddChild places the element where the section-properties schema orders it.
				cols = new Columns();
				sp.AddChild(cols);
			}

			cols.EqualWidth = true;          // gleiche Breite je Spalte
			cols.ColumnCount = 2;            // 2 Spalten
			// Spacing is written as twips. With the default 0.5 cm this is "284".
			cols.Space = (Cm(spacingCm)).ToString();	 // Abstand zwischen Spalten in Twips (Standard 0,5 cm)
			// Individual column widths are removed so that EqualWidth and ColumnCount decide the
			// layout.
			cols.RemoveAllChildren<Column>();// eigene Spaltenbreiten entfernen

			body.AppendChild(sp);
		}

		//2) Spaltenwechsel erzwingen (optional)
		public void InsertColumnBreak()
		{
			var body = _document.MainDocumentPart.Document.Body;
			// A column break moves the following content to the next column. It only has an effect
			// inside a multi-column section.
			body.Append(new Paragraph(new Run(new Break { Type = BreakValues.Column })));
		}

		//3) Zweispaltigen Block sauber beenden
		public void EndTwoColumns(bool newPageForFollowingContent = true)
		{
			var body = _document.MainDocumentPart.Document.Body;
			// The columned body-level section found here becomes the closing section, so the
			// content written since StartTwoColumns keeps two columns.
			var trailing = body.Elements<SectionProperties>().LastOrDefault();
			if (trailing == null) return;

			// Schließende Section NACH dem Inhalt der aktuellen (spaltigen) Section:
			var closing = CloneForClosing(
					trailing,
					newPageForFollowingContent ? SectionMarkValues.NextPage : SectionMarkValues.Continuous
			);
			body.AppendChild(new Paragraph(new ParagraphProperties(closing)));
			trailing.Remove();

			// Neue/abschließende trailing-Section registrieren → spaltig beenden:
			var ending = (SectionProperties)closing.CloneNode(true);
			ending.RemoveAllChildren<Columns>();
			// Columns is removed and re-added with count 1. Other settings copied from the
			// columned section stay in place.
			ending.AppendChild(new Columns { ColumnCount = 1 }); // zurück auf 1 Spalte
			ending.RemoveAllChildren<TitlePage>();

			body.AppendChild(ending); // jetzt als Schlussabschnitt registrieren
		}
	}
}
