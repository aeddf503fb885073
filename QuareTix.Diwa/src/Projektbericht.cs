/*
 * Builds the project report as a Word document from the project's model, calculation and profile
 * data, then turns it into a PDF. The constructor takes references from the project, fills the
 * header and footer placeholders, opens the document with a template and a table of contents, and
 * registers the named styles that every later text and table refers to. StarteVorschau writes the
 * sections in a fixed order, saves the options and then saves, field-updates and converts the
 * file. All Schreibe methods append to the single shared _docxFile, so their call order sets the
 * page order, and each table is finished with Save before the next element is written.
 */
using DocumentFormat.OpenXml.Wordprocessing;
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations;
using OpenXMLDocxReport;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using ValentinSoftware.Infrastructure.DocConverter;
using static QuareTix.DiwaCalculations.Berechnungsvariante;
using static QuareTix.DiwaCalculations.GebaeudeTyp;
using static QuareTix.DiwaCalculations.MathHelper;
using static QuareTix.DiwaCalculations.VorwaermungTyp;
using static QuareTix.DiwaCalculations.TextHelper;
using Resources = QuareTix.DiwaCalculations.Properties.Resources;


namespace QuareTix.Diwa
{
	/// <summary>
	/// Holds one report run. _docxFile is assigned only in the constructor, and every write method
	/// appends to that one document.
	/// </summary>
	internal class Projektbericht
	{
		/// <summary>
		/// Source of all report data. The four fields below are taken from it once in the
		/// constructor and are not reassigned later.
		/// </summary>
		private Projekt _projekt;
		/// <summary>
		/// Supplies the demand curve values (Bedarf.Last and Bedarf.MaxSteigung) for the
		/// computed-values table in SchreibeBedarf.
		/// </summary>
		QuareTix.DiwaCalculations.Profile _profile;
		/// <summary>
		/// Cast to Berechnungen_Normalverteilung in SchreibeEntnahmen_DIN4708. The cast is only
		/// reached through the Normalverteilung case of SchreibeBedarf's switch.
		/// </summary>
		private QuareTix.DiwaCalculations.Berechnungen _berechnungen;
		QuareTix.DiwaCalculations.Model _model;
		/// <summary>
		/// Same object as _model.Heizen at construction; the methods below use _heizen and
		/// _model.Heizen side by side.
		/// </summary>
		QuareTix.DiwaCalculations.Heizen _heizen;

		/// <summary>
		/// The document under construction; created in the constructor and saved in SaveAndClose.
		/// </summary>
		private DocxDocument _docxFile;
		/// <summary>
		/// Target of _docxFile.Save and the input for both the field update and the PDF conversion
		/// in SaveAndClose.
		/// </summary>
		private string _docxFilePath;
		private string _pdfFilePath;

		/// <summary>
		/// Path where SaveAndClose writes the PDF; the file there is produced only after
		/// StarteVorschau has run through.
		/// </summary>
		public string PdfFilePath => _pdfFilePath;


		/// <summary>
		/// These are public readonly instance fields. Each value is both registered in CreateStyles
		/// and passed to every Text and NewTable call, so changing one here changes both sides
		/// together.
		/// </summary>
		public readonly string HEADING1 = "heading 1";                          // Style-Name in Word muss exakt so heissen
		public readonly string HEADING2 = "heading 2";                          // Style-Name in Word muss exakt so heissen
		public readonly string HEADING_NOT_TOC = "headingNotToc";               // Style-Name in Word muss exakt so heissen
		public readonly string TEXT = "text";                                   // Style-Name in Word muss exakt so heissen
		public readonly string TEXT_BOLD = "textBold";                          // Style-Name in Word muss exakt so heissen
		public readonly string TABLE = "table";                                 // Style-Name in Word muss exakt so heissen
		public readonly string TABLE_SMALL = "tableSmall";                      // Style-Name in Word muss exakt so heissen
		public readonly string TABLE_WHITE_BACKROUND = "tableCleanBackround";   // Style-Name in Word muss exakt so heissen

		/// <summary>
		/// Separator placed between a formatted value and its unit in almost every value cell, e.g.
		/// "60" + " " + "°C".
		/// </summary>
		private readonly string LEERZEICHEN = " ";

		/// <summary>
		/// Read through _model on every access, so it follows the current system type and not a
		/// copy taken at construction.
		/// </summary>
		private Systemtyp _systemtyp => _model.Heizen.Systemtyp;
		/// <summary>
		/// True for every preheating type except Keine, so EinSpeicher and ZweiSpeicher both count
		/// as preheated; read live through _projekt.Model.
		/// </summary>
		private bool _mitVorwaermung => _projekt.Model.Heizen.VorwaermungTyp != Keine;
		/// <summary>
		/// Only EinSpeicher counts as bivalent. In that case the preheat volume is part of the
		/// standby tanks and is derived by subtraction in SchreibeAlleSpeicher.
		/// </summary>
		private bool _bivalent => _projekt.Model.Heizen.VorwaermungTyp == EinSpeicher;


		/// <summary>
		/// Prepares the document but writes no sections. StarteVorschau must be called afterwards
		/// to fill, save and convert it.
		/// </summary>
		internal Projektbericht(Projekt project)
		{
			_projekt = project;
			_berechnungen = project.Berechnungen;
			_profile = project.Profile;
			_model = project.Model;
			_heizen = project.Model.Heizen;

			// Both output paths come from Preferences, so every report run writes to the same two
			// files.
			_docxFilePath = Preferences.ReportDocxFullPath;
			_pdfFilePath = Preferences.ReportPDFFullPath;


			//Neu: bei vereinfachtem Verfahren einen anderen Text in der Titelzeile
			var variante = _model.Bedarf_Normalverteilung.VereinfachtesVerfahren ? Resources.rs_VereinfachtesVerfahren : _model.TitelBerechnungsvariante;
			// Second header line, e.g. "Title | variant | system type". The simplified-procedure
			// text replaces the variant title when that option is set.
			var titelZeile2 =
				_model.Projektdaten.Title +
				" | " +
				variante +
				" | " +
				_model.TitelSystemTypMitVorwaermung;

			// The creator shown in the header comes from exactly one contact block. Planer wins
			// when both flags are set, Fachunternehmen is next, and otherwise the separate user
			// data are used.
			string anwenderName = "";
			string anwenderTelefon = "";
			string anwenderEmail = "";

			if (_model.Projektdaten.PlanerAlsAnwenderdaten)
			{
				// Planer and Fachunternehmen supply ContactPersonName, while the user-data branch
				// below reads Name1 instead.
				anwenderName = _model.Projektdaten.Planer.ContactPersonName;
				anwenderTelefon = _model.Projektdaten.Planer.Phone;
				anwenderEmail = _model.Projektdaten.Planer.Email;
			}
			else if (_model.Projektdaten.FachunternehmenAlsAnwenderdaten)
			{
				anwenderName = _model.Projektdaten.Fachunternehmen.ContactPersonName;
				anwenderTelefon = _model.Projektdaten.Fachunternehmen.Phone;
				anwenderEmail = _model.Projektdaten.Fachunternehmen.Email;
			}
			else
			{
				anwenderName = _model.Projektdaten.Anwenderdaten.Name1;
				anwenderTelefon = _model.Projektdaten.Anwenderdaten.Phone;
				anwenderEmail = _model.Projektdaten.Anwenderdaten.Email;
			}



			// The keys name placeholders that DocxDocument fills in the template's title page,
			// header and footer. The date is always formatted as day.month.year, and the footer
			// year is taken from the current clock.
			Dictionary<string, string> HeaderFooterDic = new Dictionary<string, string>
			{
				["Programmtitelzeile1"] = Preferences.Configuration.InfoZeile1,
				["Programmtitelzeile2"] = Resources.rs_DimensionierungshilfeWarmwassersysteme,
				["Projekttitel"] = Resources.rs_Projekttitel,
				["ProjekttitelValue"] = _model.Projektdaten.Title,
				["ProjektnummerValue"] = _model.Projektdaten.ProjectNumber,
				["AnlagenstandortTitel"] = Resources.rs_Anlagenstandort,
				["Anlagenstandort"] = _model.Projektdaten.Projektdaten.Street,
				["AnlagenstandortOrt"] = _model.Projektdaten.Projektdaten.City,
				["ErstellerTitel"] = Resources.rs_Ersteller,
				["ErstellerName"] = anwenderName,
				["ErstellerTelNr"] = anwenderTelefon,
				["ErstellerMail"] = anwenderEmail,
				["Erstellungsdatum"] = Resources.rs_Erstellungsdatum,
				["ErstellungsdatumValue"] = System.DateTime.Today.ToString("dd.MM.yyyy"),
				["Softwareversion"] = Resources.rs_Softwareversion,
				["SoftwareversionValue"] = Preferences.ProgramNameAndVersionGui,
				["ProgrammnameHeader"] = Preferences.Configuration.InfoZeile1,
				["ProjektInfosHeader"] = titelZeile2,
				["FooterText1"] = Preferences.ProgramNameAndVersionGui,
				["FooterText2"] = Resources.rs_IxdalinThermotechnikGmbH + " " + DateTime.Now.Year.ToString() + " " + Resources.rs_BerichtFooterText
			};

			// An empty project number leaves the label placeholder blank, so no label appears
			// without a value. A null number is not equal to string.Empty and takes the else
			// branch. Add is used after the initializer; it throws only on a duplicate key, and
			// "Projektnummer" is not set above.
			if (_model.Projektdaten.ProjectNumber == string.Empty)
			{
				HeaderFooterDic.Add("Projektnummer", "");
			}
			else
			{
				HeaderFooterDic.Add("Projektnummer", Resources.rs_Projektnummer);
			}


			// Projektbericht per OpenXML erstellen         
			_docxFile = new DocxDocument(_docxFilePath, withTemplate: true, withTOC: true, Preferences.ReportTemplateFullPath, HeaderFooterDic, Resources.rs_Inhaltsverzeichnis);
			// Must run right after the document is created and before any Text or NewTable call,
			// because all of those refer to the style names registered here.
			CreateStyles();
		}




		/// <summary>
		/// Order matters. Fields such as the table of contents page numbers are updated in the
		/// saved docx, and the PDF is converted from that updated file. Converting first would
		/// produce a PDF without current field values.
		/// </summary>
		private void SaveAndClose()
		{
			_docxFile.Save();
			// Felder (z.B. das Def.--Feld) aktualisieren
			DocConverter.UpdateFields(_docxFilePath);
			// Konvertieren nach PDF
			DocConverter.ConvertFile(_docxFilePath, _pdfFilePath);
		}

		/// <summary>
		/// Returns a table with one to three columns, each laid out with autofit and the given row
		/// height. A missing or zero width falls back to the case's default, and the defaults of
		/// each case add up to 100. Example: two columns with widths {30, 70} give 30 and 70, null
		/// gives 40 and 60, and {0, 50} gives 40 and 50. Widths beyond the column count are
		/// ignored. Only the first justification is read, and only for one-column tables. Any other
		/// column count throws ArgumentException.
		/// </summary>
		public DocxTable NewTable(int columnCount, int[] widths = null, string styleID = "table", int rowHeight = 400, JustificationValues[] justifications = null, TableVerticalAlignmentValues? verticalAlignment = null)
		{
			// Without an explicit vertical alignment, cells are centred vertically;
			// SchreibeProjektdaten passes Top for its multi-line text.
			var verticalAlignmentValue = verticalAlignment ?? TableVerticalAlignmentValues.Center;
			var table = _docxFile.NewTable(styleID);

			// A width is treated as given only if the array is long enough and the entry is
			// non-zero, so an index beyond the array is never read.
			var width1 = widths != null && widths.Length > 0 && widths[0] != 0 ? widths[0] : 0;
			var width2 = widths != null && widths.Length > 1 && widths[1] != 0 ? widths[1] : 0;
			var width3 = widths != null && widths.Length > 2 && widths[2] != 0 ? widths[2] : 0;
			// Two- and three-column tables always use left justification, whatever is passed here.
			var justification1 = justifications != null && justifications.Length > 0 ? justifications[0] : JustificationValues.Left;
			switch (columnCount)
			{
				case 1:
					table.AddAndLayoutColumn(width1 == 0 ? 100 : widths[0], justification1, rowHeight: rowHeight, autofit: true, verticalAlignment: verticalAlignmentValue);
					break;
				case 2:
					table.AddAndLayoutColumn(width1 == 0 ? 40 : widths[0], JustificationValues.Left, rowHeight: rowHeight, autofit: true, verticalAlignment: verticalAlignmentValue);
					table.AddAndLayoutColumn(width2 == 0 ? 60 : widths[1], JustificationValues.Left, rowHeight: rowHeight, autofit: true, verticalAlignment: verticalAlignmentValue);
					break;
				case 3:
					table.AddAndLayoutColumn(width1 == 0 ? 40 : width1, JustificationValues.Left, rowHeight: rowHeight, autofit: true, verticalAlignment: verticalAlignmentValue);
					table.AddAndLayoutColumn(width2 == 0 ? 30 : width2, JustificationValues.Left, rowHeight: rowHeight, autofit: true, verticalAlignment: verticalAlignmentValue);
					table.AddAndLayoutColumn(width3 == 0 ? 30 : width3, JustificationValues.Left, rowHeight: rowHeight, autofit: true, verticalAlignment: verticalAlignmentValue);
					break;
				default:
					throw new ArgumentException(String.Format("Spaltenanzahl {0} nicht implementiert.", columnCount));
			}
			return table;
		}

		/// <summary>
		/// Defines the eight named styles with font, size, colour and, for tables, the header and
		/// row shading. Sizes and colours are passed as strings; colours are six-digit hex without
		/// a leading sign. SetStyleParameterToStyle applies the properties set before it, so it
		/// comes last for each style.
		/// </summary>
		private void CreateStyles()
		{
			//Schriftfarbe ist grundsätzlich Schwarz und muss explizit angegeben werden, da ein Template für den Bericht verwendet wird
			var font = "";
			// Exact comparison with "pl": only Polish gets the other font, and every other
			// language code uses the default.
			if (Preferences.Configuration.Language == "pl")
			{
				//für polnisch
				font = "Segoe UI";
			}
			else
			{
				font = "Helvetica";
			}

			var headingStyle = _docxFile.CreateNewStyle(HEADING1);                  // Style-Name in Word muss exakt so heissen
			headingStyle.Font = font;
			headingStyle.Bold = true;
			headingStyle.FontSize = "30";
			// KeepNext keeps the heading on the same page as the paragraph that follows it.
			headingStyle.KeepNext = true;
			headingStyle.Color = "000000";
			headingStyle.SetStyleParameterToStyle();

			var heading2Style = _docxFile.CreateNewStyle(HEADING2);                  // Style-Name in Word muss exakt so heissen
			heading2Style.Font = font;
			heading2Style.FontSize = "25";
			heading2Style.KeepNext = true;
			heading2Style.Color = "000000";
			heading2Style.SetStyleParameterToStyle();

			var headingNotTOCStyle = _docxFile.CreateNewStyle(HEADING_NOT_TOC);                  // Style für Überschriften, die nicht ins Inhaltsverzeichnis sollen
			headingNotTOCStyle.Font = font;
			headingNotTOCStyle.FontSize = "25";
			headingNotTOCStyle.KeepNext = true;
			headingNotTOCStyle.Color = "000000";
			headingNotTOCStyle.SetStyleParameterToStyle();

			var textStyle = _docxFile.CreateNewStyle(TEXT);                  // Style-Name in Word muss exakt so heissen
			textStyle.Font = font;
			textStyle.FontSize = "18";
			textStyle.Color = "000000";
			textStyle.SetStyleParameterToStyle();

			// normale Tabelle
			var tableStyle = _docxFile.CreateNewStyle(TABLE);                  // Style-Name in Word muss exakt so heissen
			tableStyle.Font = font;
			tableStyle.FontSize = "16";
			tableStyle.Color = "000000";
			// The header background comes from configuration, the header text is white, and odd
			// and even body rows get two shades of grey.
			tableStyle.TableHeaderBackroundColor = Preferences.Configuration.ReportTableHeaderBackgroundColorHtml;
			tableStyle.TableHeaderFontColor = "ffffff";
			tableStyle.TableOddRowBackroundColor = "ededed";
			tableStyle.TableEvenRowBackroundColor = "b2b2b2";
			tableStyle.SetStyleParameterToStyle();

			// normale Tabelle ohne  Hintergrundfarbe
			var tableStyleCleanBackground = _docxFile.CreateNewStyle(TABLE_WHITE_BACKROUND);                  // Style-Name in Word muss exakt so heissen
			tableStyleCleanBackground.Font = font;
			tableStyleCleanBackground.FontSize = "18";
			tableStyleCleanBackground.Color = "000000";
			tableStyleCleanBackground.SetStyleParameterToStyle();

			// kleine Tabelle
			var tableStyleSmall = _docxFile.CreateNewStyle(TABLE_SMALL);
			tableStyleSmall.Font = font;
			tableStyleSmall.FontSize = "15";
			tableStyleSmall.Color = "000000";
			tableStyleSmall.SetStyleParameterToStyle();

			// Fettschrift
			var textBoldStyle = _docxFile.CreateNewStyle(TEXT_BOLD);                  // Style-Name in Word muss exakt so heissen
			textBoldStyle.Font = font;
			textBoldStyle.Bold = true;
			textBoldStyle.FontSize = "15";
			textBoldStyle.Color = "000000";
			textBoldStyle.SetStyleParameterToStyle();



		}

		/// <summary>
		/// Entry point of a report run: writes every section, stores the options, then saves and
		/// converts. Any exception from a section stops before SaveAndClose, so no PDF is produced.
		/// </summary>
		internal void StarteVorschau()
		{
			SchreibeAlles();
			Preferences.SaveOptions();
			SaveAndClose();
		}

		/// <summary>
		/// Fixed section order: project data, notes, design basis, demand, diagram and results,
		/// product selection, imprint. The diagram and results pages are skipped in the simplified
		/// normal-distribution case.
		/// </summary>
		private void SchreibeAlles()
		{
			SchreibeProjektdaten();
			SchreibeHinweise();
			SchreibeDimensionierungsgrundlagen();
			SchreibeBedarf();
			if (!_model.NormalverteilungVereinfacht)
			{
				SchreibeSchaubildUndDimensionierungsergebnisse();
			}
			SchreibeAlleSpeicher();
			SchreibeImpressum();
		}

		/// <summary>
		/// Writes the design basis as up to four two-column tables (general, temperatures, system,
		/// preheating), then the remarks for the chosen variant. In each AddRow call the first two
		/// arguments are label and value; the trailing empty strings fill the remaining arguments.
		/// </summary>
		private void SchreibeDimensionierungsgrundlagen()
		{
			_docxFile.Text(Resources.rs_Dimensionierungsgrundlagen, HEADING1);

			// DP is used on most row labels in this class; its result is passed straight to the
			// label cell.
			DocxTable table = NewTable(2, null, TABLE, rowHeight: 400);
			table.AddHeaderRow(Resources.rs_AllgemeineVorgaben);
			table.AddRow(DP(Resources.rs_Berechnungsvariante), _model.TitelBerechnungsvariante, "", "", "", "", "", "", "");
			table.AddRow(DP(Resources.rs_Systemtyp), _model.TitelSystemTypMitVorwaermung, "", "", "", "", "", "", "");
			table.Save();

			table = NewTable(2, null, TABLE, rowHeight: 400);
			table.AddHeaderRow(Resources.rs_Temperaturvorgaben);
			// Fresh-water systems list buffer, outlet and return temperatures. Every other system
			// lists a single storage temperature. Heating-water and cold-water temperatures follow
			// for both.
			if (_heizen.Systemtyp == Systemtyp.Friwa)
			{
				// ToUserValueAndUnit turns the stored SI value into a display value and unit
				// string in the user's unit settings.
				_heizen.Bereitschaft.SpeicherTemperatur.ToUserValueAndUnit(out var wert, out var einheit);
				table.AddRow(DP(Resources.rs_Puffertemperatur), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");
				_heizen.FriwaAustrittTemperatur.ToUserValueAndUnit(out var wert1, out var einheit1);
				table.AddRow(DP(Resources.rs_Austrittstemperatur), wert1 + LEERZEICHEN + einheit1, "", "", "", "", "", "", "");
				_heizen.FriwaRuecklaufTemperatur.ToUserValueAndUnit(out var wert2, out var einheit2);
				table.AddRow(DP(Resources.rs_Ruecklauftemperatur), wert2 + LEERZEICHEN + einheit2, "", "", "", "", "", "", "");
			}
			else
			{
				_heizen.Bereitschaft.SpeicherTemperatur.ToUserValueAndUnit(out var wert, out var einheit);
				table.AddRow(DP(Resources.rs_Speichertemperatur), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");
			}
			_heizen.Bereitschaft.HeizwasserTemperatur.ToUserValueAndUnit(out var wert5, out var einheit5);
			table.AddRow(DP(Resources.rs_Heizwassertemperatur), wert5 + LEERZEICHEN + einheit5, "", "", "", "", "", "", "");
			_heizen.KaltwasserTemperatur.ToUserValueAndUnit(out var wert6, out var einheit6);
			table.AddRow(DP(Resources.rs_Kaltwassertemperatur), wert6 + LEERZEICHEN + einheit6, "", "", "", "", "", "", "");
			table.Save();

			table = NewTable(2, null, TABLE, rowHeight: 400);
			table.AddHeaderRow(Resources.rs_Systemvorgaben);
			// System settings: when recharging starts after storage discharge, the heat generator
			// delay, and whether the storage starts fully charged (shown as yes or no).
			_heizen.Bereitschaft.VerzoegerungSpeicher.ToUserValueAndUnit(out var wert7, out var einheit7);
			table.AddRow(DP(Resources.rs_AufladebeginnNachSpeicherentladungVon), wert7 + LEERZEICHEN + einheit7, "", "", "", "", "", "", "");
			_heizen.Bereitschaft.VerzoegerungWaermeerzeuger.ToUserValueAndUnit(out var wert8, out var einheit8);
			table.AddRow(DP(Resources.rs_VerzoegerungWaermerzeuger), wert8 + LEERZEICHEN + einheit8, "", "", "", "", "", "", "");
			table.AddRow(DP(Resources.rs_AnfangsDurchgeladen), _heizen.Bereitschaft.AnfangsDurchgeladen ? Resources.rs_ja : Resources.rs_nein, "", "", "", "", "", "", "");
			table.Save();

			// The preheating table appears for EinSpeicher and ZweiSpeicher alike, with volume,
			// charging power, temperature and both delays.
			if (_mitVorwaermung)
			{
				table = NewTable(2, null, TABLE, rowHeight: 400);
				table.AddHeaderRow(Resources.rs_Vorgaben + " " + Resources.rs_Vorwaermung);
				_heizen.Vorwaermung.Volumen.ToUserValueAndUnit(out var wert13, out var einheit13);
				table.AddRow(DP(Resources.rs_Volumen), wert13 + LEERZEICHEN + einheit13, "", "", "", "", "", "", "");
				_heizen.Vorwaermung.Leistung.ToUserValueAndUnit(out var wert14, out var einheit14);
				table.AddRow(DP(Resources.rs_Beladungsleistung), wert14 + LEERZEICHEN + einheit14, "", "", "", "", "", "", "");
				_heizen.Vorwaermung.SpeicherTemperatur.ToUserValueAndUnit(out var wert9, out var einheit9);
				table.AddRow(DP(Resources.rs_Speichertemperatur), wert9 + LEERZEICHEN + einheit9, "", "", "", "", "", "", "");
				_heizen.Vorwaermung.VerzoegerungSpeicher.ToUserValueAndUnit(out var wert10, out var einheit10);
				table.AddRow(DP(Resources.rs_AufladebeginnNachSpeicherentladungVon), wert10 + LEERZEICHEN + einheit10, "", "", "", "", "", "", "");
				_heizen.Vorwaermung.VerzoegerungWaermeerzeuger.ToUserValueAndUnit(out var wert11, out var einheit11);
				table.AddRow(DP(Resources.rs_VerzoegerungWaermerzeuger), wert11 + LEERZEICHEN + einheit11, "", "", "", "", "", "", "");
				_heizen.Vorwaermung.HeizwasserTemperatur.ToUserValueAndUnit(out var wert12, out var einheit12);
				table.AddRow(DP(Resources.rs_Heizwassertemperatur), wert12 + LEERZEICHEN + einheit12, "", "", "", "", "", "", "");
				table.Save();
			}



			_docxFile.Text(Resources.rs_Anmerkungen, HEADING_NOT_TOC);
			// Only the Normalverteilung variant gets the five-line remark block; all other
			// variants share the three-line block.
			if (_model.Berechnungsvariante == Normalverteilung)
			{
				_docxFile.Text(Resources.rs_AnmerkungenDIN4708_Zeile_1, TEXT);
				_docxFile.Text(Resources.rs_AnmerkungenDIN4708_Zeile_2, TEXT);
				_docxFile.Text(Resources.rs_AnmerkungenDIN4708_Zeile_3, TEXT);
				_docxFile.Text(Resources.rs_AnmerkungenDIN4708_Zeile_4, TEXT);
				_docxFile.Text(Resources.rs_AnmerkungenDIN4708_Zeile_5, TEXT);
			}
			else
			{
				_docxFile.Text(Resources.rs_Anmerkungen_nicht_DIN4708_Zeile_1, TEXT);
				_docxFile.Text(Resources.rs_Anmerkungen_nicht_DIN4708_Zeile_2, TEXT);
				_docxFile.Text(Resources.rs_Anmerkungen_nicht_DIN4708_Zeile_3, TEXT);
			}
		}

		/// <summary>
		/// Five note lines, each followed by an empty paragraph except the last, then a page break
		/// so the design basis starts on a new page.
		/// </summary>
		private void SchreibeHinweise()
		{
			_docxFile.Text(Resources.rs_Hinweis, HEADING1);
			_docxFile.Text(Resources.rs_ProjektberichtHinweiseZeile1, TEXT);
			_docxFile.Newline();
			_docxFile.Text(Resources.rs_ProjektberichtHinweiseZeile2, TEXT);
			_docxFile.Newline();
			_docxFile.Text(Resources.rs_ProjektberichtHinweiseZeile3, TEXT);
			_docxFile.Newline();
			_docxFile.Text(Resources.rs_ProjektberichtHinweiseZeile4, TEXT);
			_docxFile.Newline();
			_docxFile.Text(Resources.rs_ProjektberichtHinweiseZeile5, TEXT);
			_docxFile.NewPage();
		}

		/// <summary>
		/// Writes the product selection: a summary table of the chosen storage, one section per
		/// preheat tank, per fresh-water station and per standby tank, and a buffer-emptying note
		/// for fresh-water systems. The order is stations, then preheat tanks, then standby tanks.
		/// </summary>
		private void SchreibeAlleSpeicher()
		{
			_docxFile.NewPage();
			_docxFile.Text(Resources.rs_Produktauswahl, HEADING1);


			// Without ZweiSpeicher, an empty standby list ends the section with a single message.
			// With ZweiSpeicher the method goes on, so separate messages for missing preheat and
			// standby tanks can appear below.
			if (_model.Heizen.VorwaermungTyp != ZweiSpeicher && _model.Speicher.Bereitschaft.Count == 0)
			{
				_docxFile.Text(Resources.rs_EsWurdenImProjektKeineSpeicherAusgewaehlt, TEXT);
				return;
			}

			// The summary table is written only if the model holds any storage at all.
			if (_model.Speicher.Count > 0)
			{
				DocxTable table = NewTable(2, null, TABLE, rowHeight: 400);

				// The fresh-water branch lists the draw-off output first. The other branch puts
				// the preheat tank output (ZweiSpeicher only) before the standby output.
				if (_model.Heizen.Systemtyp == Systemtyp.Friwa)
				{
					table.AddHeaderRow(Resources.rs_GewaehlteFriWaSystem);

					//Warmwasserdauerleistung
					UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_berechnungen.GesamtDauerleistungAllerSpeicher(false), Quantity.ThermischeLeistung, 1, out string wert1, out string einheit1);
					// When the check reports too little, LKK wraps the "not sufficient" text and
					// it is appended to the label; otherwise nothing is added.
					var nichtAusreichend1 = ModelHelper.GesamtDauerleistungNichtAusreichend(_projekt) ? LKK(Resources.rs_NichtAusreichend) : string.Empty;
					table.AddRow(DP(Resources.rs_EntnahmeZapfleistung + nichtAusreichend1), wert1 + LEERZEICHEN + einheit1, "", "", "", "", "", "", "");

					//Vorwärmung
					if (_mitVorwaermung)
					{
						// Preheat charging power is printed with a fixed "kW" unit and the
						// "minimal" text instead of the unit conversion used elsewhere.
						table.AddRow(Resources.rs_Beladungsleistung + LEERZEICHEN + Resources.rs_Vorwaermung, _model.Heizen.Vorwaermung.Leistung.ToUserValue() + LEERZEICHEN + "kW" + LEERZEICHEN + Resources.rs_minimal, "", "", "", "", "", "", "");
					}

					//Bereitschaft
					var wert2 = _model.Heizen.Bereitschaft.Leistung.ToUserValueAndUnit();
					// A fixed charging power gets the "fix" marker appended to the value.
					if (_model.Heizen.LeistungFix)
						wert2 += LKK(Resources.rs_fix);

					table.AddRow(Resources.rs_Beladungsleistung + LEERZEICHEN + Resources.rs_Bereitschaft, wert2, "", "", "", "", "", "", "");

					if (_mitVorwaermung)
					{
						// With a single bivalent tank, the preheat part is the total volume minus
						// the standby volume of the standby tanks, e.g. 500 l total and 300 l
						// standby give 200 l. Otherwise it is the total volume of the separate
						// preheat tanks.
						var vol = _bivalent ? _model.Speicher.Bereitschaft.GesamtVolumen - _model.Speicher.Bereitschaft.GesamtBereitschaftsvolumen : _model.Speicher.Vorwaermung.GesamtVolumen;
						UnitConvert.ToUserValueAndUnitWithDecimalPlaces(vol, Quantity.VolumenFluessigkeit, 0, out string wert3, out string einheit3);
						var nichtAusreichend = ModelHelper.GesamtVorwaermVolumenNichtAusreichend(_model) ? LKK(Resources.rs_NichtAusreichend) : string.Empty;
						table.AddRow(DP(Resources.rs_Vorwaermvolumen + nichtAusreichend), wert3 + LEERZEICHEN + einheit3, "", "", "", "", "", "", "");
					}
					// Volumes are shown without decimals, outputs with one, and the performance
					// index with two.
					UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.Speicher.Bereitschaft.GesamtBereitschaftsvolumen, Quantity.VolumenFluessigkeit, 0, out string wert, out string einheit);
					var nichtAusreichend2 = ModelHelper.GesamtBereitschaftsVolumenNichtAusreichend(_model) ? LKK(Resources.rs_NichtAusreichend) : string.Empty;
					table.AddRow(DP(Resources.rs_Bereitschaftsvolumen + nichtAusreichend2), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");
				}
				else
				{
					var bereitschaftsvolumen = _model.Heizen.VorwaermungTyp == ZweiSpeicher ? Resources.rs_Bereitschaftsvolumen : Resources.rs_Bereitschaftsvolumen;
					// With ZweiSpeicher the label names the standby tank, because the preheat
					// tank's output gets its own row above it.
					var warmwasserdauerleistung = _model.Heizen.VorwaermungTyp == ZweiSpeicher ? Resources.rs_Warmwasserdauerleistung + LEERZEICHEN + Resources.rs_Bereitschaftsspeicher : Resources.rs_Warmwasserdauerleistung;
					table.AddHeaderRow(Resources.rs_GewaehlteSpeicher + " (" + Resources.rs_grueneSpeicherlinie + ")");
					if (_mitVorwaermung)
					{
						if (_model.Heizen.VorwaermungTyp == ZweiSpeicher)
						{
							// Passing vorwaermung: true sums the continuous output of the preheat
							// tanks instead of the standby tanks.
							UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_berechnungen.GesamtDauerleistungAllerSpeicher(vorwaermung: true), Quantity.ThermischeLeistung, 1, out string wert0, out string einheit0);
							var nichtAusreichend0 = ModelHelper.GesamtDauerleistungVorwaermungNichtAusreichend(_projekt) ? LKK(Resources.rs_NichtAusreichend) : string.Empty;
							table.AddRow(DP(Resources.rs_Warmwasserdauerleistung + " " + Resources.rs_Vorwaermspeicher + nichtAusreichend0), wert0 + LEERZEICHEN + einheit0, "", "", "", "", "", "", "");
						}
					}
					UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_berechnungen.GesamtDauerleistungAllerSpeicher(false), Quantity.ThermischeLeistung, 1, out string wert1, out string einheit1);
					var nichtAusreichend1 = ModelHelper.GesamtDauerleistungNichtAusreichend(_projekt) ? LKK(Resources.rs_NichtAusreichend) : string.Empty;

					table.AddRow(DP(warmwasserdauerleistung + LEERZEICHEN + nichtAusreichend1), wert1 + LEERZEICHEN + einheit1, "", "", "", "", "", "", "");

					if (_mitVorwaermung)
					{
						table.AddRow(Resources.rs_Beladungsleistung + LEERZEICHEN + Resources.rs_Vorwaermung, _model.Heizen.Vorwaermung.Leistung.ToUserValue() + LEERZEICHEN + "kW" + LEERZEICHEN + Resources.rs_minimal, "", "", "", "", "", "", "");
					}

					//Bereitschaft
					var wert2 = _model.Heizen.Bereitschaft.Leistung.ToUserValueAndUnit();
					if (_model.Heizen.LeistungFix)
						wert2 += LKK(Resources.rs_fix);

					table.AddRow(Resources.rs_Beladungsleistung + LEERZEICHEN + Resources.rs_Bereitschaft, wert2, "", "", "", "", "", "", "");

					if (_mitVorwaermung)
					{
						var vol = _bivalent ? _model.Speicher.Bereitschaft.GesamtVolumen - _model.Speicher.Bereitschaft.GesamtBereitschaftsvolumen : _model.Speicher.Vorwaermung.GesamtVolumen;
						UnitConvert.ToUserValueAndUnitWithDecimalPlaces(vol, Quantity.VolumenFluessigkeit, 0, out string wert3, out string einheit3);
						var nichtAusreichend = ModelHelper.GesamtVorwaermVolumenNichtAusreichend(_model) ? LKK(Resources.rs_NichtAusreichend) : string.Empty;
						table.AddRow(DP(Resources.rs_Vorwaermvolumen + nichtAusreichend), wert3 + LEERZEICHEN + einheit3, "", "", "", "", "", "", "");
					}
					UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.Speicher.Bereitschaft.GesamtBereitschaftsvolumen, Quantity.VolumenFluessigkeit, 0, out string wert, out string einheit);
					var nichtAusreichend2 = ModelHelper.GesamtBereitschaftsVolumenNichtAusreichend(_model) ? LKK(Resources.rs_NichtAusreichend) : string.Empty;

					table.AddRow(DP(bereitschaftsvolumen + nichtAusreichend2), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");
				}

				if (_model.Berechnungsvariante == Normalverteilung && !_mitVorwaermung)
				{
					//Leistungszahl muss bei Nicht vorhandener Vorwärmung ausgewiesen werden
					UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_berechnungen.GesamtLeistungszahlAllerSpeicher, Quantity.Dimensionslos, 2, out string wert6, out string einheit6);
					string nichtAusreichend3 = ModelHelper.GesamtLeistungszahlNichtAusreichend(_projekt) ? LKK(Resources.rs_NichtAusreichend) : string.Empty;
					table.AddRow(DP(Resources.rs_Leistungskennzahl_NL + nichtAusreichend3), wert6 + LEERZEICHEN + einheit6, "", "", "", "", "", "", "");
				}

				// Adds storage messages of type Daten as extra rows, skipping any flagged as not
				// for the report. The one-element array makes Contains a simple type test.
				var meldungenSpeicher = new Meldungen(_projekt);
				meldungenSpeicher.CollectSpeicherMelungen();
				foreach (Meldung meldung in meldungenSpeicher)
				{
					if (!meldung.NichtImProjektbericht)
					{
						if (new[] { MeldungTyp.Daten }.Contains(meldung.Typ))
						{
							table.AddRow(meldung.Text, meldung.Wert + LEERZEICHEN + meldung.Einheit, "", "", "", "", "", "", "");
						}
					}
				}

				table.Save();
			}

			// Separate running numbers: j for preheat tanks, k for standby tanks with performance
			// data, l for those without, and m for fresh-water stations. k and l both start at 1,
			// so numbering restarts for standby tanks without performance data.
			var j = 1;

			var k = 1;
			var l = 1;
			var m = 1;
			// With ZweiSpeicher, standby tanks get the bracketed standby label under their header
			// so they can be told apart from the preheat tanks.
			var mitLadespeicher = _heizen.VorwaermungTyp == ZweiSpeicher;

			//Liste mit den Speichern, bei denen die Leistungen zugeordnet werden können
			var speicherMitLeistungsdaten = _model.Speicher.Bereitschaft.MitLeistungsdaten;
			// The standby tanks not in MitLeistungsdaten; they are written without power, flow and
			// return rows.
			var speicherOhneLeistungsdaten = _model.Speicher.Bereitschaft.Except(speicherMitLeistungsdaten);

			// In fresh-water systems the stations are written first: those with performance data,
			// then the rest, sharing counter m. The standby loops below skip them.
			if (_model.Heizen.Systemtyp == Systemtyp.Friwa)
			{
				foreach (var speicher in speicherMitLeistungsdaten)
				{
					if (speicher.Typ == SpeicherTyp.Frischwasserstation)
					{
						SchreibeEinenSpeicher(speicher, m, true, "", _model.Zapftemperatur, _heizen.Bereitschaft.Vorlauftemperatur, false, 0);
						m++;
					}
				}
				foreach (var speicher in speicherOhneLeistungsdaten)
				{
					if (speicher.Typ == SpeicherTyp.Frischwasserstation)
					{
						SchreibeEinenSpeicher(speicher, m, false, "", _model.Zapftemperatur, _heizen.Bereitschaft.Vorlauftemperatur, false, 0);
						m++;
					}
				}
			}

			// ZweiSpeicher without any preheat tank prints a message in a three-column table
			// instead of tank sections.
			if (_model.Heizen.VorwaermungTyp == ZweiSpeicher && _model.Speicher.Vorwaermung.Count == 0)
			{
				DocxTable table = NewTable(3, null, TABLE, rowHeight: 400);
				table.AddRow(Resources.rs_EsWurdenImProjektKeineVorwaermspeicherAusgewaehlt, "", "", "", "", "", "", "", "");
				table.Save();
			}
			else
			{
				// Preheat tanks get performance rows except in fresh-water systems. The preheat
				// storage temperature drives their losses and output.
				var auchPufferzapfung = !(_systemtyp == Systemtyp.Friwa);
				foreach (var speicher in _model.Speicher.Vorwaermung)
				{
					var vorwaermTyp = KK(Resources.rs_Vorwaermspeicher);
					SchreibeEinenSpeicher(speicher, j, auchPufferzapfung, vorwaermTyp, _model.Zapftemperatur, _heizen.Bereitschaft.Vorlauftemperatur, true, _heizen.Vorwaermung.SpeicherTemperatur.SIValue);
					j++;
				}
			}

			// ZweiSpeicher without any standby tank prints a message instead, followed by an empty
			// paragraph.
			if (_model.Heizen.VorwaermungTyp == ZweiSpeicher && _model.Speicher.Bereitschaft.Count == 0)
			{
				DocxTable table = NewTable(1);
				table.AddRow(Resources.rs_EsWurdenImProjektKeineBereitschaftsspeicherAusgewaehlt, "", "", "", "", "", "", "", "");
				table.Save();
				_docxFile.Newline();

			}
			else
			{
				// Sets keep-with-next on the paragraph written last, so it stays on the same page
				// as the first standby tank section.
				_docxFile.ApplyKeepNextToLastParagraph();

				speicherMitLeistungsdaten = _model.Speicher.Bereitschaft.MitLeistungsdaten;
				speicherOhneLeistungsdaten = _model.Speicher.Bereitschaft.Except(speicherMitLeistungsdaten);

				foreach (var speicher in speicherMitLeistungsdaten)
				{
					// Fresh-water stations were already written in the Friwa block above.
					if (speicher.Typ == SpeicherTyp.Frischwasserstation)
						continue;

					//Immer die Zapftemperatur (Warmwasser) verwenden
					SchreibeEinenSpeicher(speicher, k, true, mitLadespeicher ? KK(Resources.rs_Bereitschaftsspeicher) : "", _model.Zapftemperatur, _heizen.Bereitschaft.Vorlauftemperatur, false, _heizen.Bereitschaft.SpeicherTemperatur.SIValue);

					// Each standby tank uses the draw-off temperature, the standby flow
					// temperature and the standby storage temperature; vorwaermung is false here.
					k++;
				}

				foreach (var speicher in speicherOhneLeistungsdaten)
				{
					if (speicher.Typ == SpeicherTyp.Frischwasserstation)
						continue;

					SchreibeEinenSpeicher(speicher, l, false, mitLadespeicher ? KK(Resources.rs_Bereitschaftsspeicher) : "", _model.Zapftemperatur, _heizen.Bereitschaft.Vorlauftemperatur, false, _heizen.Bereitschaft.SpeicherTemperatur.SIValue);

					l++;
				}
			}

			// The note needs both fresh-water stations and heating-water buffers in the standby
			// list; with only one kind nothing is written.
			if (_model.Heizen.Systemtyp == Systemtyp.Friwa)
			{
				var pss = _model.Speicher.Bereitschaft.Where(s => s.Typ == SpeicherTyp.Frischwasserstation);
				var bsps = _model.Speicher.Bereitschaft.Where(s => s.Typ == SpeicherTyp.Heizungswasser);

				if (pss.Any() && bsps.Any())
				{
					//Warnung für Puffer/Frischwasserstation --> diese muss (bei Berechnung nach P100E, ErP max) die gesamte Durchflussmenge an Warmwasser zur Versorgung der Zapfstelle übernehmen können (max. zulässige Druckdifferenz)

					var summeBereitschaftsvolumen = bsps.Sum(s => s.Bereitschaftsvolumen.SIValue);
					// Total hot-water flow of all stations at the draw-off, flow and cold-water
					// temperatures. Emptying time is buffer volume divided by this flow, e.g. 0.3
					// m³ over 0.0005 m³/s gives 600 s, shown as 10.0 minutes. A zero flow gives an
					// infinite double instead of an exception.
					var flowRatePS = pss.Sum(s => s.Leistungsdaten.CalcHotWaterVolumeFlow(s.Heizwasserbedarf, _model.Zapftemperatur, _heizen.Bereitschaft.Vorlauftemperatur, _model.Heizen.KaltwasserTemperatur.SIValue, s.HeizwasserUserDefined.SIValue));
					var entleerzeit = summeBereitschaftsvolumen / flowRatePS;

					var hintergrund = Resources.rs_BitteStutzengroeszeBeachten;
					// The resource is a format string whose three placeholders take volume, flow
					// rate and emptying time, each already formatted.
					var text = string.Format(Resources.rs_FriwaPufferWirdInXMinutenEntleert, UnitConvert.ToUserValueAndUnitWithDecimalPlaces(summeBereitschaftsvolumen, Quantity.Speichervolumen, 0), UnitConvert.ToUserValueAndUnitWithDecimalPlaces(flowRatePS, Quantity.Bedarfsrate, 0), UnitConvert.ToUserValueWithDecimalPlaces(entleerzeit, Unit.Minute, 1));

					if (text != "")
					{
						_docxFile.Newline();
						_docxFile.Text(Resources.rs_Hinweis, TEXT);
						_docxFile.Text(hintergrund, TEXT);
						_docxFile.Text(text, TEXT);
					}

				}
			}
		}

		/// <summary>
		/// Writes one tank as two tables: a header with product image, title and series, then
		/// technical data. mitLeistungsdaten switches the power, flow, return-temperature and
		/// performance-index rows. T_speicher feeds both the output calculation and the standby
		/// losses, and vorwaermung selects the preheat case in CalcLeistung and CalcSpreizung.
		/// </summary>
		private void SchreibeEinenSpeicher(DbSpeicher speicher, int nr, bool mitLeistungsdaten, string vorwaermTyp, double T_Zapfen, double T_Heizen, bool vorwaermung, double T_speicher)

		{
			// A tall row height of 1000 leaves room for the 50-high product image.
			DocxTable table = NewTable(3, new int[] { 40, 30, 30 }, TABLE_WHITE_BACKROUND, rowHeight: 1000);
			var headerRows = new string[1][];
			// A single header row: "n. long title" in the first text cell and the series name in
			// the second.
			headerRows[0] = new string[] { nr.ToString() + ". " + DP(_model.Heizen.TitelTrinkwassererwaermerLang(speicher.Typ)), speicher.Baureihe };

			// The image path is built from the product image folder and the tank's file name;
			// AddRowWithImage receives it without a check here.
			var img = Path.Combine(Preferences.ProductImageFolder, speicher.ImageFilename);
			table.AddRowWithImage(headerRows, img, nrOfColums: 2, imgColum: 0, imgHeigt: 50);

			table.Save();

			// An empty type label writes no line, so tanks in single-storage systems have no
			// subtitle.
			if (vorwaermTyp != "")
			{
				_docxFile.Text(vorwaermTyp, TEXT);
			}
			table = NewTable(2, null, TABLE, rowHeight: 400);
			table.AddHeaderRow(Resources.rs_TechnischeDaten);
			if (mitLeistungsdaten)
			{
				// CalcLeistung returns a tuple, and its second item is used as the power in W.
				var Leistung_W = speicher.Leistungsdaten.CalcLeistung(speicher.Heizwasserbedarf, T_Zapfen, T_Heizen, _model.Heizen.KaltwasserTemperatur.SIValue, vorwaermung, T_speicher, speicher.HeizwasserUserDefined.SIValue).Item2;
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(Leistung_W, Quantity.ThermischeLeistung, 1, out string Leistung_Wert, out string Leistung_Einheit);
				if (speicher.Typ == SpeicherTyp.Frischwasserstation)
				{
					// For stations the same power is also shown as hot-water flow: power / (Cp ·
					// Rho · (draw-off − cold-water temperature)). With 60 °C draw-off and 10 °C
					// cold water the divisor uses 50 K. The variable now holds a flow, not a
					// power.
					Leistung_W = Leistung_W / DiwaKonstanten.Cp / DiwaKonstanten.Rho / (T_Zapfen - _model.Heizen.KaltwasserTemperatur.SIValue);
					UnitConvert.ToUserValueAndUnitWithDecimalPlaces(Leistung_W, Quantity.Bedarfsrate, 1, out string Leistung_Wert2, out string Leistung_Einheit2);
					// Power and flow share one value cell, separated by a line break.
					table.AddRow(DP(Resources.rs_EntnahmeZapfleistung), Leistung_Wert + LEERZEICHEN + Leistung_Einheit + "\n" + Leistung_Wert2 + LEERZEICHEN + Leistung_Einheit2, "", "", "", "", "", "", "");
				}
				else
				{
					table.AddRow(DP(Resources.rs_Leistung), Leistung_Wert + LEERZEICHEN + Leistung_Einheit, "", "", "", "", "", "", "");
				}
			}

			// Volume rows appear only for a positive volume. Standby volume is added only when it
			// differs from the total by more than 0.001 in SI units, so a tank whose whole volume
			// is standby shows one row.
			if (speicher.Volumen.SIValue > 0)
			{
				speicher.Volumen.ToUserValueAndUnit(out string wert0, out string einheit0);
				table.AddRow(DP(Resources.rs_Gesamtvolumen), wert0 + LEERZEICHEN + einheit0, "", "", "", "", "", "", "");
				if (Math.Abs(speicher.Volumen.SIValue - speicher.Bereitschaftsvolumen.SIValue) > 1e-3)
				{
					UnitConvert.ToUserValueAndUnitWithDecimalPlaces(speicher.Bereitschaftsvolumen.SIValue, Quantity.VolumenFluessigkeit, 0, out string wert, out string einheit);
					table.AddRow(DP(Resources.rs_Bereitschaftsvolumen), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");
				}
			}
			if (mitLeistungsdaten)
			{
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(speicher.HeizwasserVolumenstrom, Quantity.VolumenstromLuft, 1, out var wert31, out var einheit31);
				// Stations label this flow as primary nominal flow; all other tanks as
				// heating-water demand.
				var LeistungBezeichnung = speicher.Typ == SpeicherTyp.Frischwasserstation ? Resources.rs_PrimaererNennvolumenstrom : Resources.rs_Heizwasserbedarf;
				table.AddRow(DP(LeistungBezeichnung), wert31 + LEERZEICHEN + einheit31, "", "", "", "", "", "", "");
			}

			if (mitLeistungsdaten)
			{
				//Wert der Spreizung ist die Differenz zwischen Systemvorlauf- und Rücklauf-Temperatur beim entsprechenden Lastfall
				var Delta_T = T_Heizen - speicher.Leistungsdaten.CalcSpreizung(speicher.Heizwasserbedarf, T_Zapfen, T_Heizen, _model.Heizen.KaltwasserTemperatur.SIValue, vorwaermung, T_speicher, speicher.HeizwasserUserDefined.SIValue);
				// Delta_T holds the return temperature itself: e.g. flow 70 °C minus spread 20 K
				// gives 50 °C, which is what the row label names.
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(Delta_T, Quantity.Temperatur, 1, out string wert2, out string einheit2);
				table.AddRow(DP(Resources.rs_Ruecklauftemperatur + " " + KK(Resources.rs_Dauerleistungsbetrieb)), wert2 + LEERZEICHEN + einheit2, "", "", "", "", "", "", "");
			}

			// Declared outside both blocks because the losses row and the performance-index row
			// each assign it.
			string wert3;

			// Standby losses are computed at T_speicher and shown per day; fresh-water stations
			// get no losses row.
			if (speicher.Typ != SpeicherTyp.Frischwasserstation)
			{

				var Bereitschaftsverluste = speicher.CalcBereitschaftsverluste(T_speicher);
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(Bereitschaftsverluste, Quantity.ThermischeEnergie, 2, out wert3, out string einheit3);
				table.AddRow(DP(Resources.rs_Bereitschaftsverluste), wert3 + LEERZEICHEN + einheit3 + "/d", "", "", "", "", "", "", "");
			}

			// The per-tank performance index follows the same rule as the total in the summary
			// table. It also needs performance data, and only the value is printed, without a
			// unit.
			if (mitLeistungsdaten && _model.Berechnungsvariante == Normalverteilung && !_mitVorwaermung)
			{
				//Leistungszahl muss bei Nicht vorhandener Vorwärmung ausgewiesen werden
				var Leistungsziffer = speicher.Leistungsdaten.CalcLeistungszahl(speicher.Heizwasserbedarf, T_Zapfen, T_Heizen, _model.Heizen.KaltwasserTemperatur.SIValue, speicher.HeizwasserUserDefined.SIValue).Item2;
				wert3 = UnitConvert.ToUserValueWithDecimalPlaces(Leistungsziffer, Quantity.Dimensionslos, 2);
				table.AddRow(DP(Resources.rs_Leistungskennzahl_NL), wert3 + LEERZEICHEN, "", "", "", "", "", "", "");
			}

			// Width, height and depth, one per line, in the same order as the abbreviations in the
			// row label.
			var Speichermasze = "";
			speicher.EinbringBreite.ToUserValueAndUnit(out var wert4, out var einheit4);
			Speichermasze = Speichermasze + wert4 + LEERZEICHEN + einheit4 + "\n";
			speicher.EinbringHoehe.ToUserValueAndUnit(out var wert5, out var einheit5);
			Speichermasze = Speichermasze + wert5 + LEERZEICHEN + einheit5 + "\n";
			speicher.EinbringTiefe.ToUserValueAndUnit(out var wert6, out var einheit6);
			Speichermasze = Speichermasze + wert6 + LEERZEICHEN + einheit6;
			table.AddRow(Resources.rs_Masze + " (" + Resources.rs_Abk_Breite_B + ", " + Resources.rs_Abk_Hoehe_H + ", " + Resources.rs_Abk_Tiefe_T + ")", Speichermasze, "", "", "", "", "", "", "");
			table.Save();
		}

		/// <summary>
		/// Writes the capacity diagram and its legend as images on their own page, then the design
		/// results, heating-line values and warnings as three two-column tables.
		/// </summary>
		private void SchreibeSchaubildUndDimensionierungsergebnisse()
		{
			_docxFile.NewPage();
			_docxFile.Text(Resources.rs_Kapazitaetenschaubild, HEADING1);

			// The calculation step is switched to Speicher while the diagram and legend are drawn.
			// It is restored afterwards so the profile keeps its previous step. An exception
			// thrown while drawing skips the restore.
			var berechnungsSchritt = _projekt.Profile.Berechnungsschritt;
			_projekt.Profile.Berechnungsschritt = Berechnungsschritt.Speicher;
			var builder = new DiagramBuilder(_projekt, 3);       // scaleFaktor auf 3, da der Inhalt dann größer wird
			using (var image = builder.GetBitmap(new System.Drawing.Size(2000, 1500)))
			{
				// A GUID without hyphens gives each image a unique file name in the program temp
				// folder. These files are not deleted here.
				var guid = Guid.NewGuid();
				var guidText = guid.ToString();
				guidText = guidText.Replace("-", string.Empty);
				var imagefile = Path.Combine(Preferences.ProgramTempFolder, guidText + ".png");

				image.Save(imagefile);
				// The bitmap is saved to disk before AddImage reads the file, and disposed when
				// the using block ends.
				_docxFile.AddImage(imagefile);
			}

			// Legende ergänzen
			_docxFile.Newline();
			// The legend is rendered 2000 wide, the same width as the diagram bitmap.
			using (var image = builder.GetLegende(2000))
			{
				var guid = Guid.NewGuid();
				var guidText = guid.ToString();
				guidText = guidText.Replace("-", string.Empty);
				var imagefile = Path.Combine(Preferences.ProgramTempFolder, guidText + ".png");

				image.Save(imagefile);
				_docxFile.AddImage(imagefile);
			}

			_projekt.Profile.Berechnungsschritt = berechnungsSchritt;
			_docxFile.NewPage();

			// Fresh-water systems label the charging power as hot-water charging power; other
			// systems add transfer power to the label.
			var bemessungswertTxt = _model.Heizen.Systemtyp == Systemtyp.Friwa ? Resources.rs_BeladungsLeistungWarmwasser : Resources.rs_BeladungsLeistungWarmwasserUebertragungsleistung;


			// A fixed charging power is shown with a leading "(fix) " before the value, e.g.
			// "(fix) 30".
			_model.Heizen.Bereitschaft.Leistung.ToUserValueAndUnit(out var wert, out var einheit);
			if (_model.Heizen.LeistungFix)
			{
				wert = "(" + Resources.rs_fix + ") " + wert;
			}

			_docxFile.Text(Resources.rs_Dimensionierungsergebnisse, HEADING1);
			DocxTable table = NewTable(2, null, TABLE, rowHeight: 400);
			table.AddHeaderRow(Resources.rs_GrundlegendeDimensionierungsergebnisse);
			table.AddRow(bemessungswertTxt, wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");

			bemessungswertTxt = DP(Resources.rs_Nennbereitschaftsvolumen);
			_model.Heizen.Bereitschaft.Volumen.ToUserValueAndUnit(out wert, out einheit);
			if (_model.Heizen.VolumenFix)
			{
				wert = "(" + Resources.rs_fix + ") " + wert;
			}
			table.AddRow(bemessungswertTxt, wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");
			// One Meldungen instance is used three times: info messages feed the results table
			// (type Daten only), heating-line messages feed the second table, and warnings feed
			// the third. Messages flagged as not for the report are left out each time.
			var meldungen = new Meldungen(_projekt);
			meldungen.CollectInfoMelungen();
			foreach (Meldung meldung in meldungen)
			{
				if (!meldung.NichtImProjektbericht)
				{

					if (meldung.Typ == MeldungTyp.Daten)
					{
						table.AddRow(meldung.Text, meldung.Wert + LEERZEICHEN + meldung.Einheit, "", "", "", "", "", "", "");
					}
				}

			}
			table.Save();

			meldungen.CollectHeizlinieMeldungen();
			table = NewTable(2, null, TABLE, rowHeight: 400);
			table.AddHeaderRow(Resources.rs_Heizlinie);
			foreach (Meldung meldung in meldungen)
			{
				if (!meldung.NichtImProjektbericht)
				{
					table.AddRow(meldung.Text, meldung.Wert + LEERZEICHEN + meldung.Einheit, "", "", "", "", "", "", "");
				}
			}
			table.Save();

			meldungen.CollectWarnugenMelungen();
			table = NewTable(2, null, TABLE, rowHeight: 400);
			table.AddHeaderRow(Resources.rs_Warnung);
			foreach (Meldung meldung in meldungen)
			{
				if (!meldung.NichtImProjektbericht)
				{
					// Heating-line and storage-line warnings get their own labels; every other
					// type is labelled as a note.
					if (meldung.Typ == MeldungTyp.WarnungHeizen)
					{
						table.AddRow(DPL(Resources.rs_WarnungHeizlinie), meldung.Text, "", "", "", "", "", "", "");
					}
					else if (meldung.Typ == MeldungTyp.WarnungSpeicher)
					{
						table.AddRow(DPL(Resources.rs_WarnungSpeicherlinie), meldung.Text, "", "", "", "", "", "", "");
					}
					else
					{
						table.AddRow(DPL(Resources.rs_Hinweis), meldung.Text, "", "", "", "", "", "", "");
					}
				}
			}
			table.Save();
		}

		/// <summary>
		/// Writes project data, site and contact blocks, then a page break. Nothing at all is
		/// written, not even the heading or page break, when number, description and title are all
		/// empty.
		/// </summary>
		private void SchreibeProjektdaten()
		{
			var pd = _model.Projektdaten;
			// Leerer Abschnitt
			if (pd.ProjectNumber == string.Empty && _model.Projektdaten.Comment == string.Empty && _model.Projektdaten.Title == string.Empty)
			{
				return;
			}

			// Contact tables have three columns (30/30/40): two text columns for label and value,
			// and an image column placed at index 0 with height 80.
			var textSpalten = 2;
			var imageHeigt = 80;
			int[] zeilenBreite1 = new int[] { 30, 30, 40 };   //Anlagenstandortort
			int[] zeilenBreite2 = new int[] { 30, 30, 40 };   //Kontaktdaten
			int[] zeilenBreite3 = new int[] { 30, 70 };   //Berichtsdaten

			_docxFile.Text(Resources.rs_Projektdaten, HEADING1);
			// Top alignment keeps labels level with the first line of a multi-line description.
			DocxTable table = NewTable(2, zeilenBreite3, TABLE_WHITE_BACKROUND, rowHeight: 400, verticalAlignment: TableVerticalAlignmentValues.Top);

			// The title row is always written once the section is shown. Number and description
			// rows only appear when they are not empty.
			table.AddRow(Resources.rs_Projekt + ":", _model.Projektdaten.Title, "", "", "", "", "", "", "");
			if (pd.ProjectNumber != string.Empty)
			{
				table.AddRow(Resources.rs_Projektnummer + ":", _model.Projektdaten.ProjectNumber, "", "", "", "", "", "", "");
			}
			if (_model.Projektdaten.Comment != string.Empty)
			{
				table.AddRow(Resources.rs_Projektbeschreibung + ":", _model.Projektdaten.Comment, "", "", "", "", "", "", "");
			}
			table.Save();

			// Image paths point into the project's temp folder. Only the site image is checked
			// with File.Exists; the contact images go to AddRowWithImage as they are.
			var Projektdaten = Path.Combine(_projekt.TempFolder, pd.Projektdaten.ImageFilename);
			var Planer = Path.Combine(_projekt.TempFolder, pd.Planer.ImageFilename);
			var Fachunternehmen = Path.Combine(_projekt.TempFolder, pd.Fachunternehmen.ImageFilename);
			var AnlagenBetreiberArchitekt = Path.Combine(_projekt.TempFolder, pd.AnlagenbetreiberEndkunde.ImageFilename);
			var Name = Path.Combine(_projekt.TempFolder, pd.Anwenderdaten.ImageFilename);

			// The site block is written if street, city or a site image is present; the image goes
			// below the address table.
			if (_model.Projektdaten.Projektdaten.Street != string.Empty || _model.Projektdaten.Projektdaten.City != string.Empty || File.Exists(Projektdaten))
			{
				_docxFile.Text(Resources.rs_Anlagenstandort, HEADING2);
				table = NewTable(3, zeilenBreite1, TABLE_WHITE_BACKROUND);
				table.AddRow(Resources.rs_Adresse + ":", _model.Projektdaten.Projektdaten.Street, "", "", "", "", "", "", "");
				table.AddRow("", _model.Projektdaten.Projektdaten.PostalCode + LEERZEICHEN + _model.Projektdaten.Projektdaten.City, "", "", "", "", "", "", "");
				table.Save();
				if (File.Exists(Projektdaten))
				{
					_docxFile.AddImage(Projektdaten);
				}
			}


			// If all five contact blocks are empty, the section ends with a page break and no
			// contact heading.
			if (pd.Planer.IsEmpty() && pd.AnlagenbetreiberEndkunde.IsEmpty() && pd.Anwenderdaten.IsEmpty() && pd.Fachunternehmen.IsEmpty() && pd.Projektdaten.IsEmpty())
			{
				_docxFile.NewPage();
				return;
			}

			_docxFile.Text(Resources.rs_Kontaktdaten, HEADING1);

			string[][] data;
			// Each contact block is a list of label/value pairs. Pairs with a blank value are
			// removed, and the block is skipped when none remain. The postcode/city row becomes "
			// " when both are empty, counts as blank and is removed too.
			data = new string[][] {
				new string[] { Resources.rs_Firma + ":", pd.Planer.Comany},
				new string[] { Resources.rs_RalberelInteressentennummer + ":", pd.Planer.Interessensnummer},
				new string[] { Resources.rs_Ansprechpartner + ":", pd.Planer.ContactPersonName},
				new string[] { Resources.rs_Telefon + ":", pd.Planer.Phone},
				new string[] { Resources.rs_Email + ":", pd.Planer.Email},
				new string[] { Resources.rs_Adresse + ":", pd.Planer.Street},
				new string[] { "", pd.Planer.PostalCode + LEERZEICHEN + pd.Planer.City}
			};
			data = RemoveRowsWithEmptySecondColumn(data);
			if (data.Length > 0)
			{
				_docxFile.Text(Resources.rs_Planer, HEADING2);
				table = NewTable(3, zeilenBreite2, TABLE_WHITE_BACKROUND);
				table.AddRowWithImage(data, Planer, nrOfColums: textSpalten, imgColum: 0, imgHeigt: imageHeigt);
				table.Save();
				_docxFile.Newline();
			}

			data = new string[][] {
				new string[] { Resources.rs_Firma + ":", pd.Fachunternehmen.Comany},
				new string[] { Resources.rs_RalberelKundennummer + ":", pd.Fachunternehmen.Customernumber},
				new string[] { Resources.rs_RalberelInteressentennummer + ":", pd.Fachunternehmen.Interessensnummer},
				new string[] { Resources.rs_Ansprechpartner + ":", pd.Fachunternehmen.ContactPersonName},
				new string[] { Resources.rs_Telefon + ":", pd.Fachunternehmen.Phone},
				new string[] { Resources.rs_Email + ":", pd.Fachunternehmen.Email},
				new string[] { Resources.rs_Adresse + ":", pd.Fachunternehmen.Street},
				new string[] { "", pd.Fachunternehmen.PostalCode + LEERZEICHEN + pd.Fachunternehmen.City},
			};
			data = RemoveRowsWithEmptySecondColumn(data);
			if (data.Length > 0)
			{
				_docxFile.Text(Resources.rs_Fachunternehmen, HEADING2);
				table = NewTable(3, zeilenBreite2, TABLE_WHITE_BACKROUND);
				table.AddRowWithImage(data, Fachunternehmen, nrOfColums: textSpalten, imgColum: 0, imgHeigt: imageHeigt);
				table.Save();
				_docxFile.Newline();
			}

			data = new string[][] {
				new string[] { Resources.rs_Firma + ":", pd.AnlagenbetreiberEndkunde.Comany},
				new string[] { Resources.rs_Ansprechpartner + ":", pd.AnlagenbetreiberEndkunde.ContactPersonName},
				new string[] { Resources.rs_Telefon + ":", pd.AnlagenbetreiberEndkunde.Phone},
				new string[] { Resources.rs_Email + ":", pd.AnlagenbetreiberEndkunde.Email},
				new string[] { Resources.rs_Adresse + ":", pd.AnlagenbetreiberEndkunde.Street},
				new string[] { " ", pd.AnlagenbetreiberEndkunde.PostalCode + LEERZEICHEN + pd.AnlagenbetreiberEndkunde.City },
			};
			data = RemoveRowsWithEmptySecondColumn(data);
			if (data.Length > 0)
			{
				_docxFile.Text(Resources.rs_AnlagenbetreiberEndkunde, HEADING2);
				table = NewTable(3, zeilenBreite2, TABLE_WHITE_BACKROUND);
				table.AddRowWithImage(data, AnlagenBetreiberArchitekt, nrOfColums: textSpalten, imgColum: 0, imgHeigt: imageHeigt);
				table.Save();
				_docxFile.Newline();
			}

			// The user block is written only when the user data are selected for use; otherwise a
			// note below names the creator.
			if (pd.AnwenderdatenNutzen)
			{
				data = new string[][] {
					new string[] { Resources.rs_Name + ":", pd.Anwenderdaten.Name1},
					new string[] { Resources.rs_Telefon + ":", pd.Anwenderdaten.Phone},
					new string[] { Resources.rs_Email + ":", pd.Anwenderdaten.Email},
					new string[] { Resources.rs_Adresse + ":", pd.Anwenderdaten.Street},
					new string[] { "", pd.Anwenderdaten.PostalCode + LEERZEICHEN + pd.Anwenderdaten.City },
				};
				data = RemoveRowsWithEmptySecondColumn(data);
				if (data.Length > 0)
				{
					_docxFile.Text(Resources.rs_Berichtersteller, HEADING2);
					table = NewTable(3, zeilenBreite2, TABLE_WHITE_BACKROUND);
					table.AddRowWithImage(data, Name, nrOfColums: textSpalten, imgColum: 0, imgHeigt: imageHeigt);
					table.Save();
					_docxFile.Newline();
				}

			}
			// When the planner or the specialist company is the creator, one sentence says so.
			// With neither flag set, no sentence is written.
			if (pd.PlanerAlsAnwenderdaten)
			{
				_docxFile.Text(Resources.rs_DieserBerichtwurdedurchdenPlanererstellt, TEXT);
			}
			else if (pd.FachunternehmenAlsAnwenderdaten)
			{
				_docxFile.Text(Resources.rs_DieserBerichtwurdedurchdasFachunternehmenerstellt, TEXT);
			}
			_docxFile.NewPage();
		}


		/// <summary>
		/// Keeps rows with at least two cells whose second cell is not null, empty or whitespace,
		/// in their original order. Example: {{"A:", "x"}, {"B:", " "}, {"C:"}} becomes {{"A:",
		/// "x"}}.
		/// </summary>
		public string[][] RemoveRowsWithEmptySecondColumn(string[][] rows)
		{
			// Prüft, ob die zweite Spalte nicht leer ist
			return rows.Where(zeile => zeile.Length > 1 && !string.IsNullOrWhiteSpace(zeile[1])).ToArray();
		}

		/// <summary>
		/// Writes the demand chapter on a new page: the input tables of the chosen variant, then a
		/// table of computed values from the profile. An unknown variant throws
		/// ArgumentOutOfRangeException before the computed table is written.
		/// </summary>
		private void SchreibeBedarf()
		{
			_docxFile.NewPage();
			_docxFile.Text(Resources.rs_Bedarf, HEADING1);
			switch (_model.Berechnungsvariante)
			{
				case Normalverteilung:
					SchreibeEntnahmen_DIN4708();
					break;
				case NormalverteilungAbweichend:
					SchreibeEntnahmen_DIN4708_Abweichend();
					break;
				case Komplex:
					SchreibeEntnahmen_Komplex();
					break;
				case Seriell:
					SchreibeEntnahmen_Seriell();
					break;
				case Berechnungsvariante.Tagesprofil:
					SchreibeEntnahmen_Tagesprofile();
					break;
				default:
					throw new ArgumentOutOfRangeException("Berechnungsvariante nicht gefunden");
			}

			_docxFile.Text(Resources.rs_BerechneteWerte, HEADING2);
			DocxTable table = NewTable(2, null, TABLE, rowHeight: 400);
			table.AddHeaderRow(Resources.rs_Bedarfskennwerte);
			// Bedarf.Last is shown as total demand with one decimal.
			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_profile.Bedarf.Last, Quantity.ThermischeEnergie, 1, out string wert, out string einheit);
			table.AddRow(Resources.rs_Gesamtbedarf, wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");
			// MaxSteigung gives both the time of the steepest rise and its value. The time is
			// formatted by MathHelper.FormatTime, and each goes into its own row.
			var maxEntnahmeSteigung = _profile.Bedarf.MaxSteigung;
			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(maxEntnahmeSteigung.Wert, Quantity.ThermischeLeistung, 1, out var wert1, out var einheit1);
			var time = MathHelper.FormatTime(maxEntnahmeSteigung.Zeit);
			table.AddRow(Resources.rs_MaxEntnahmeSteigung + " " + Resources.rs_bei, time, "", "", "", "", "", "", "");
			table.AddRow(Resources.rs_MaxEntnahmeSteigung + " " + Resources.rs_von, wert1 + LEERZEICHEN + einheit1, "", "", "", "", "", "", "");
			table.Save();
		}

		/// <summary>
		/// Writes one table for the daily-profile variant. Data source and information rows appear
		/// only when the profile has an entry for the current language code. Information lines are
		/// joined with line breaks into one cell.
		/// </summary>
		private void SchreibeEntnahmen_Tagesprofile()
		{
			var vb = _model.Bedarf_Tagesprofil;
			DocxTable table = NewTable(2, null, TABLE, rowHeight: 400);
			table.AddHeaderRow(_model.TitelBerechnungsvariante);
			table.AddRow(DP(Resources.rs_GewaehltesZapfprofil), vb.Profil.Name, "", "", "", "", "", "", "");
			if (vb.Profil.Datenquelle.TryGetValue(Preferences.Configuration.Language, out var source))
			{
				table.AddRow(DP(Resources.rs_Datenquelle), source, "", "", "", "", "", "", "");
			}
			if (vb.Profil.Infos.TryGetValue(Preferences.Configuration.Language, out var infos))
			{
				table.AddRow(Resources.rs_Informationen, string.Join(Environment.NewLine, infos), "", "", "", "", "", "", "");
			}
			vb.Zapftemperatur.ToUserValueAndUnit(out var wert, out var einheit);
			table.AddRow(DP(Resources.rs_Zapftemperatur), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");
			// Factor scaling shows the factor and the resulting total from the profile.
			// Total-demand scaling shows the target total. Any other scaling type throws.
			switch (vb.Skalierung)
			{
				case TagesprofilSkalierung.Faktor:
					vb.SkalierungFaktor.ToUserValueAndUnit(out wert, out einheit);
					table.AddRow(DP(Resources.rs_Skalierungsfaktor), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");
					UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_profile.Bedarf.Last, Quantity.ThermischeEnergie, 1, out wert, out einheit);
					table.AddRow(DP(Resources.rs_Gesamtbedarf), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");
					break;
				case TagesprofilSkalierung.Gesamtbedarf:
					vb.SkalierungGesamtbedarf.ToUserValueAndUnit(out wert, out einheit);
					table.AddRow(DP(Resources.rs_SkalierungMitGesamtbedarf), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");
					break;
				default:
					throw new ArgumentOutOfRangeException("Tagesprofil: Skalierungstyp nicht gefunden.");
			}
			table.Save();
		}

		/// <summary>
		/// One table per tap point, numbered from 1. The header row passes number and full name as
		/// two separate cells.
		/// </summary>
		private void SchreibeEntnahmen_Seriell()
		{
			var j = 1;

			foreach (var zapfzstelle in _model.Bedarf_Seriell.Zapfstellen)
			{
				DocxTable table = NewTable(2, null, TABLE, rowHeight: 400);
				table.AddHeaderRow(Resources.rs_ZapfstelleVerbraucher + LEERZEICHEN + j.ToString(), zapfzstelle.GetFullName(Normalverteilung));
				table.AddRow(Resources.rs_ParalleleVerbraucher, zapfzstelle.ParalleleVerbraucher.ToUserValue(), "", "", "", "", "", "", "");

				zapfzstelle.Bedarfsdauer.ToUserValueAndUnit(out var wert, out var einheit);
				table.AddRow(DP(Resources.rs_Bedarfsdauer), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");

				zapfzstelle.Bedarfsrate.ToUserValueAndUnit(out wert, out einheit);
				table.AddRow(DP(Resources.rs_Bedarfsrate), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");

				zapfzstelle.Zapftemperatur.ToUserValueAndUnit(out wert, out einheit);
				table.AddRow(DP(Resources.rs_Zapftemperatur), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");

				zapfzstelle.VerbrauchVolumen.ToUserValueAndUnit(out wert, out einheit);
				table.AddRow(DP(Resources.rs_VerbrauchJeDauer), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");

				zapfzstelle.VerbrauchEnergie.ToUserValueAndUnit(out wert, out einheit);
				table.AddRow(DP(Resources.rs_VerbrauchJeDauer), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");

				table.AddRow(DP(Resources.rs_Nutzeranzahl), zapfzstelle.Nutzeranzahl.ToUserValue(), "", "", "", "", "", "", "");
				// The pause is printed as its user value followed by a fixed "hh:mm" unit.
				table.AddRow(DP(Resources.rs_PauseZwischenDenZapfungen), zapfzstelle.Pause.ToUserValue() + " hh:mm", "", "", "", "", "", "", "");

				table.Save();

				j++;
			}
		}

		/// <summary>
		/// Writes the time range of the complex variant, then one table per tap point with its
		/// values and the list of its tap profiles.
		/// </summary>
		private void SchreibeEntnahmen_Komplex()
		{
			var j = 1;

			DocxTable table = NewTable(2, null, TABLE, rowHeight: 400);
			table.AddHeaderRow(_model.TitelBerechnungsvariante);
			table.AddRow(Resources.rs_Zeitraum, _model.Bedarf_Komplex.ZeitraumVon.ToUserValue() + " - " + _model.Bedarf_Komplex.ZeitraumBis.ToUserValue() + " hh:mm", "", "", "", "", "", "", "");
			table.Save();
			foreach (var zapfzstelle in _model.Bedarf_Komplex.Zapfstellen)
			{
				table = NewTable(2, null, TABLE, rowHeight: 400);
				table.AddHeaderRow(Resources.rs_ZapfstelleVerbraucher + LEERZEICHEN + j.ToString() + " - " + zapfzstelle.GetFullName(Normalverteilung));
				table.AddRow(DP(Resources.rs_ParalleleVerbraucher), zapfzstelle.ParalleleVerbraucher.ToUserValue(), "", "", "", "", "", "", "");

				zapfzstelle.Bedarfsdauer.ToUserValueAndUnit(out var wert, out var einheit);
				table.AddRow(DP(Resources.rs_Bedarfsdauer), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");

				zapfzstelle.Bedarfsrate.ToUserValueAndUnit(out wert, out einheit);
				table.AddRow(DP(Resources.rs_Bedarfsrate), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");

				zapfzstelle.Zapftemperatur.ToUserValueAndUnit(out wert, out einheit);
				table.AddRow(DP(Resources.rs_Zapftemperatur), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");

				zapfzstelle.VerbrauchVolumen.ToUserValueAndUnit(out wert, out einheit);
				table.AddRow(DP(Resources.rs_VerbrauchJeDauer), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");

				zapfzstelle.VerbrauchEnergie.ToUserValueAndUnit(out wert, out einheit);
				table.AddRow(DP(Resources.rs_VerbrauchJeDauer), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");

				string profile = "";
				// Display texts are joined with line breaks and the trailing one is cut off, e.g.
				// "A\nB\n" becomes "A\nB". With no profiles, the placeholder text stands in the
				// cell instead.
				if (zapfzstelle.Zapfprofile.Count > 0)
				{
					foreach (var item in zapfzstelle.Zapfprofile)
					{
						profile = profile + item.DisplayText + "\n";
					}
					//Letzten Umbruch entfernen
					profile = profile.TrimEnd('\n');
					table.AddRow(Resources.rs_Zapfprofile, profile, "", "", "", "", "", "", "");
				}
				else
				{
					table.AddRow(Resources.rs_Zapfprofile, Resources.rs_mmmKeinemmm, "", "", "", "", "", "", "");
				}
				table.Save();

				j++;
			}
		}

		/// <summary>
		/// Writes the period length, then for each demand unit a heading, a table of base values
		/// and one table per tap point. Tap point numbering restarts at 1 for every unit.
		/// </summary>
		private void SchreibeEntnahmen_DIN4708_Abweichend()
		{
			DocxTable table = NewTable(2, null, TABLE, rowHeight: 400);
			table.AddHeaderRow(_model.TitelBerechnungsvariante);

			_model.Bedarf_NormalverteilungAbweichend.Periodendauer.ToUserValueAndUnit(out var wert, out var einheit);
			// The unit returned by the conversion is not used; the period is always labelled
			// "hh:mm".
			table.AddRow(DP(Resources.rs_Periodendauer), wert + " hh:mm", "", "", "", "", "", "", "");
			table.Save();

			foreach (var bedarfseinheit in _model.Bedarf_NormalverteilungAbweichend.Bedarfseinheiten)
			{
				_docxFile.Text(DPL(Resources.rs_Bedarfseinheit) + bedarfseinheit.Name, HEADING2);

				table = NewTable(2, null, TABLE, rowHeight: 400);
				table.AddHeaderRow(Resources.rs_GrundwerteZurBedarfseinheit + " " + bedarfseinheit.Name);
				table.AddRow(DP(Resources.rs_AnzahlEinheiten), bedarfseinheit.Anzahl.ToUserValue(), "", "", "", "", "", "", "");
				table.AddRow(DP(Resources.rs_NutzeranzahlProEinheit), bedarfseinheit.Nutzeranzahl.ToUserValue(), "", "", "", "", "", "", "");
				bedarfseinheit.Nutzungsanteil.ToUserValueAndUnit(out wert, out einheit);
				table.AddRow(DP(Resources.rs_Nutzung), wert + " " + einheit, "", "", "", "", "", "", "");

				// Shows whether all users use all tap points or only the largest tap point is
				// used.
				var dynamischeNutzung = bedarfseinheit.AlleNutzerAlleZapfstellen ? Resources.rs_AlleNutzerVerwendenAlleZapfstellen : Resources.rs_NurDieGroessteZapfstelleVerwenden;
				table.AddRow(DP(Resources.rs_NutzungDerZapfstelle), dynamischeNutzung, "", "", "", "", "", "", "");

				table.Save();

				var j = 1;

				foreach (var zapfstelle in bedarfseinheit.Zapfstellen)
				{
					table = NewTable(2, null, TABLE, rowHeight: 400);
					table.AddHeaderRow(Resources.rs_Zapfstelle + LEERZEICHEN + j.ToString() + " - " + zapfstelle.GetFullName(Normalverteilung));

					table.AddRow(DP(Resources.rs_ParalleleVerbraucher), zapfstelle.ParalleleVerbraucher.ToUserValue(), "", "", "", "", "", "", "");
					zapfstelle.Bedarfsdauer.ToUserValueAndUnit(out wert, out einheit);
					table.AddRow(DP(Resources.rs_Bedarfsdauer), wert + " " + einheit, "", "", "", "", "", "", "");
					zapfstelle.Bedarfsrate.ToUserValueAndUnit(out wert, out einheit);
					table.AddRow(DP(Resources.rs_Bedarfsrate), wert + " " + einheit, "", "", "", "", "", "", "");
					zapfstelle.Zapftemperatur.ToUserValueAndUnit(out wert, out einheit);
					table.AddRow(DP(Resources.rs_Zapftemperatur), wert + " " + einheit, "", "", "", "", "", "", "");
					zapfstelle.VerbrauchVolumen.ToUserValueAndUnit(out wert, out einheit);
					table.AddRow(DP(Resources.rs_VerbrauchJeDauer), wert + " " + einheit, "", "", "", "", "", "", "");
					zapfstelle.VerbrauchEnergie.ToUserValueAndUnit(out wert, out einheit);
					table.AddRow(DP(Resources.rs_VerbrauchJeDauer), wert + " " + einheit, "", "", "", "", "", "", "");

					table.Save();

					j++;
				}
			}
		}

		/// <summary>
		/// Writes the normal-distribution inputs: demand index, boiler surcharge and building type,
		/// then per flat group its base values and one table per tap point. The cast of
		/// _berechnungen relies on SchreibeBedarf calling this only for Normalverteilung.
		/// </summary>
		private void SchreibeEntnahmen_DIN4708()
		{
			DocxTable table = NewTable(2, null, TABLE, rowHeight: 400);
			table.AddHeaderRow(_model.TitelBerechnungsvariante);

			// The demand index is printed with two decimals in the current culture, e.g. 3.456
			// becomes "3.46" or "3,46".
			table.AddRow(DP(Resources.rs_Bedarfskennzahl + " (N)"), ((Berechnungen_Normalverteilung)_berechnungen).Bedarfskennzahl.ToString("F2"), "", "", "", "", "", "", "");

			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(((Berechnungen_Normalverteilung)_berechnungen).Kesselzuschlag, Quantity.ThermischeLeistung, 1, out string wert, out string einheit);
			table.AddRow(DP(Resources.rs_Kesselzuschlag + " (Qww)"), wert + " " + einheit, "", "", "", "", "", "", "");

			table.AddRow(DP(Resources.rs_Gebaeudetyp), _model.Bedarf_Normalverteilung.Gebaeudetyp == Einfamilienhaus ? Resources.rs_Einfamilienhaus : Resources.rs_Mehrfamilienhaus, "", "", "", "", "", "", "");

			// The question about mostly one- and two-room flats is asked only for multi-family
			// houses.
			if (_model.Bedarf_Normalverteilung.Gebaeudetyp == Mehrfamilienhaus)
			{
				table.AddRow(DP(Resources.rs_UeberwiegendEinZweiZimmerWohnungen), _model.Bedarf_Normalverteilung.KleineWohnungen ? Resources.rs_ja : Resources.rs_nein, "", "", "", "", "", "", "");
			}
			table.Save();

			foreach (var wohnungsgruppe in _model.Bedarf_Normalverteilung.Wohnungsgruppen)
			{
				_docxFile.Text(DPL(Resources.rs_Wohnungsgruppe) + wohnungsgruppe.Name, HEADING2);

				table = NewTable(2, null, TABLE, rowHeight: 400);
				table.AddHeaderRow(Resources.rs_GrundwerteZur + LEERZEICHEN + DPL(Resources.rs_Wohnungsgruppe), wohnungsgruppe.Name);

				table.AddRow(DP(Resources.rs_AnzahlWohnungen + " (n)"), wohnungsgruppe.Wohnungsanzahl.ToUserValue(), "", "", "", "", "", "", "");
				table.AddRow(DP(Resources.rs_Raumzahl + " (r)"), wohnungsgruppe.Raumzahl.ToUserValue(), "", "", "", "", "", "", "");
				table.AddRow(DP(Resources.rs_Belegungszahl + " (p)"), wohnungsgruppe.Belegungszahl.ToUserValue(), "", "", "", "", "", "", "");
				table.Save();

				foreach (var raum in wohnungsgruppe.Raeume)
				{
					// l is reset for each room, so tap point numbers restart at 1 in every room.
					var l = 1;

					foreach (var zapfstelle in raum.Zapfstellen)
					{
						table = NewTable(2, null, TABLE, rowHeight: 400);

						table.AddHeaderRow(Resources.rs_Zapfstelle + LEERZEICHEN + l.ToString() + " - " + raum.Name + " - " + zapfstelle.GetFullName(Normalverteilung));

						// An inactive tap point shows the replacement note in place of its assumed
						// consumption.
						if (zapfstelle.Aktiv)
						{
							table.AddRow(DP(Resources.rs_AngesetztMit), zapfstelle.AngesetzterVerbrauch.ToUserValueAndUnit(), "", "", "", "", "", "", "");
						}
						else
						{
							table.AddRow(Resources.rs_ErsetztKleineVerbraucher, "", "", "", "", "", "", "", "");
						}

						table.AddRow(DP(Resources.rs_Zapfstellenanzahl + " (v)"), zapfstelle.Anzahl.ToUserValue(), "", "", "", "", "", "", "");
						zapfstelle.Bedarfsdauer.ToUserValueAndUnit(out wert, out einheit);
						table.AddRow(DP(Resources.rs_Bedarfsdauer), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");
						zapfstelle.Bedarfsrate.ToUserValueAndUnit(out wert, out einheit);
						table.AddRow(DP(Resources.rs_Bedarfsrate), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");
						zapfstelle.Zapftemperatur.ToUserValueAndUnit(out wert, out einheit);
						table.AddRow(DP(Resources.rs_Zapftemperatur), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");
						zapfstelle.VerbrauchVolumen.ToUserValueAndUnit(out wert, out einheit);
						table.AddRow(DP(Resources.rs_VerbrauchJeDauer), wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");
						zapfstelle.VerbrauchEnergie.ToUserValueAndUnit(out wert, out einheit);
						table.AddRow(DP(Resources.rs_VerbrauchJeDauer) + " (Wv)", wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");
						// Tap point demand is count times energy per use, e.g. 2 × 5.8 kWh = 11.6
						// kWh. It is computed from SI values and shown with three decimals.
						UnitConvert.ToUserValueAndUnitWithDecimalPlaces(zapfstelle.VerbrauchEnergie.SIValue * zapfstelle.Anzahl.SIValue, Quantity.ThermischeEnergie, 3, out wert, out einheit);
						table.AddRow(Resources.rs_Zapfstellenbedarf + " (v * Wv):" + "", wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");
						// Group total is flats × occupancy × count × energy, e.g. 10 × 3.5 × 2 ×
						// 5.8 kWh = 406 kWh.
						UnitConvert.ToUserValueAndUnitWithDecimalPlaces(wohnungsgruppe.Wohnungsanzahl.SIValue * wohnungsgruppe.Belegungszahl.SIValue * zapfstelle.VerbrauchEnergie.SIValue * zapfstelle.Anzahl.SIValue, Quantity.ThermischeEnergie, 3, out wert, out einheit);
						table.AddRow(Resources.rs_Gesamtbedarf + " (n * p * v * Wv):" + "", wert + LEERZEICHEN + einheit, "", "", "", "", "", "", "");

						table.Save();

						l++;
					}
				}
			}
		}

		/// <summary>
		/// Last section: a new page with imprint and terms-of-use headings, each followed by text
		/// and links from configuration.
		/// </summary>
		public void SchreibeImpressum()
		{
			_docxFile.NewPage();
			_docxFile.Text(Resources.rs_Impressum, HEADING1);
			_docxFile.Text(Preferences.Configuration.ReportImpressumLink, TEXT);
			_docxFile.Text(Resources.rs_Nutzungsbedingungen, HEADING1);
			_docxFile.Text(Preferences.Configuration.ReportNutzungsbedingungenText, TEXT);
			_docxFile.Text(Preferences.Configuration.ReportNutzungsbedingungenLink, TEXT);
		}
	}
}
