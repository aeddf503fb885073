/*
 * Builds a Word table in memory as an OpenXML Table subclass and places it into the document body.
 * The constructor appends table-wide properties, then columns must be defined with
 * AddAndLayoutColumn before any row is added, because header and data rows loop over the column
 * lists and read widths and justifications by index. AddHeaderRow and AddRow each append one
 * TableRow whose cells hold a styled paragraph, a percentage width and a fill colour; data rows
 * alternate their fill by a running counter. Save then inserts the finished table, ahead of a
 * trailing SectionProperties when one exists.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using HeightRuleValues = DocumentFormat.OpenXml.Wordprocessing.HeightRuleValues;
using OnOffOnlyValues = DocumentFormat.OpenXml.Wordprocessing.OnOffOnlyValues;
using ShadingPatternValues = DocumentFormat.OpenXml.Wordprocessing.ShadingPatternValues;
using TableWidthUnitValues = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues;

namespace QuareTix.LanleTo.Src.Report.DocxFiles {
    public class DocxTable : Table {
        private WordprocessingDocument _document;
        private DocxStyle _style;

        /// <summary>
        /// Kept equal to _columnWidth.Count after each column is added; every row loop runs to this
        /// count.
        /// </summary>
        private int _coloumCount;
        /// <summary>
        /// Holds the rowHeight from the most recent AddAndLayoutColumn call, so the last call
        /// decides the height for all data rows.
        /// </summary>
        private string _rowHeight;
        /// <summary>
        /// Counts data rows only; header rows do not advance it, so the first data row after a
        /// header is always row 0.
        /// </summary>
        private int _rowIndex;
        /// <summary>
        /// Widths are in fiftieths of a percent, stored as strings because TableCellWidth takes a
        /// string value.
        /// </summary>
        private List<string> _columnWidth;
        private List<JustificationValues> _columnJustification;

        public DocxTable(
            WordprocessingDocument document,
            DocxStyle styleID) {
            _columnJustification = new List<JustificationValues>();
            _columnWidth = new List<String>();
            _document = document;
            _style = styleID;
            // Runs in the constructor so the TableProperties element comes before any rows
            // appended later.
            SetStyle();
        }

        /// <summary>
        /// Adds the table to the body each time it is called, so it should run once, after all
        /// rows are added.
        /// </summary>
        public void Save() {
            Body body = _document.MainDocumentPart.Document.Body;
            // Only the last body child is checked, which is where a body-level SectionProperties
            // sits; inserting before it keeps that element last.
            SectionProperties finalSectionProperties = body.LastChild as SectionProperties;
            if (finalSectionProperties != null)
                body.InsertBefore(this, finalSectionProperties);
            else
                body.Append(this);
        }

        public void AddEmptyRow() {
            // Nine values fill every parameter of AddRow; only the first _coloumCount of them are
            // read.
            AddRow("", "", "", "", "", "", "", "", "");//sollte eine leere Reihe erstellen
        }

        /// <summary>
        /// Reads the width, in twentieths of a point, from the PageSize of the last body-level
        /// SectionProperties, falling back to the A4 width when there is none.
        /// </summary>
        private int GetCurrentPageWidth() {
            SectionProperties sectionProperties = _document.MainDocumentPart.Document
                .Body.Elements<SectionProperties>().LastOrDefault();

            if (sectionProperties != null) {
                PageSize pgSize = sectionProperties.GetFirstChild<PageSize>();
                if (pgSize != null)
                    return (int)pgSize.Width.Value;
            }

            return 11906;// A4 Das ist die Werksseitig am meist benutzte Breite;
        }

        public void AddAndLayoutColumn(
            double width,
            JustificationValues justification,
            int rowHeight = 0) {
            // The page width cancels out, so the stored value is width times 50; for example 25
            // gives 11906 × 0.25 = 2976.5, then 2976.5 / 11906 × 5000 = 1250, a quarter of the
            // table.
            double calculatedWith = GetCurrentPageWidth() * (width / 100);
            var pagewidth = GetCurrentPageWidth();
            var percentageWidth = ((calculatedWith / pagewidth) * 5000);
            // InvariantCulture keeps a dot as the decimal separator whatever the current culture
            // is.
            _columnWidth.Add(percentageWidth.ToString(CultureInfo.InvariantCulture));
            _columnJustification.Add(justification);
            _coloumCount = _columnWidth.Count;
            _rowHeight = rowHeight.ToString();
        }

        public void AddHeaderRow(string[] headerTexts) {
            TableRow row = new TableRow();

            // headerTexts must have at least as many entries as there are columns; extra entries
            // are ignored.
            for (int i = 0; i < _coloumCount; i++) {
                TableCell cell = new TableCell();

                RunProperties runProperties = new RunProperties(new Bold());

                Run run = new Run(new Text(headerTexts[i]));

                // Prepending keeps the bold RunProperties as the first child of the run, ahead of
                // the text.
                run.PrependChild(runProperties);

                ParagraphProperties paragraphProperties1 = new ParagraphProperties(new Justification() { Val = _columnJustification[i] });
                // KeepNext keeps the header paragraph on the same page as the paragraph that
                // follows it.
                paragraphProperties1.Append(new KeepNext());

                Paragraph paragraph1 = new Paragraph();
                paragraph1.Append(paragraphProperties1);
                paragraph1.Append(run);
                // The style id is written into the ParagraphProperties already holding the
                // justification, since ApplyStyleToParagraph uses the first one it finds.
                ApplyStyleToParagraph(_style.Style.StyleId, paragraph1);
                cell.Append(paragraph1);

                TableCellProperties tableCellProperties2 = new TableCellProperties(new TableCellWidth() { Type = TableWidthUnitValues.Pct, Width = _columnWidth[i] },
                new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = _style.TableHeaderBackroundColor });
                cell.Append(tableCellProperties2);

                row.Append(cell);
            }

            Append(row);
        }

        public void AddRow(
           string text1,
           string text2 = "",
           string text3 = "",
           string text4 = "",
           string text5 = "",
           string text6 = "",
           string text7 = "",
           string text8 = "",
           string text9 = "") {
            AddRow(new string[] { text1, text2, text3, text4, text5, text6, text7, text8, text9 });
        }

        public void AddRow(string[] text) {
            TableRow row;
            // A height of 0 leaves the row without TableRowProperties, so Word sizes it to its
            // content.
            if (_rowHeight == "0") {
                row = new TableRow();
            }
            else {
                // AtLeast makes the value a minimum, so a row still grows when its text needs more
                // room.
                row = new TableRow(
              new TableRowProperties(
                  new TableRowHeight() { Val = Convert.ToUInt32(_rowHeight), HeightType = HeightRuleValues.AtLeast }
              )
          );
            }

            // When a height was set, the CantSplit flag goes into the same TableRowProperties.
            TableRowProperties existingRowProperties = row.GetFirstChild<TableRowProperties>();
            // CantSplit set to Off lets a row break across pages.
            if (existingRowProperties != null)
                existingRowProperties.Append(new CantSplit() { Val = OnOffOnlyValues.Off });
            else
            row.Append(
                new TableRowProperties(
                    new CantSplit() { Val = OnOffOnlyValues.Off }
                )
            );

            string backgroundColor;

            // Example: the first data row has index 0 and gets the even colour, the second has
            // index 1 and gets the odd colour.
            if (_rowIndex % 2 != 0)
                backgroundColor = _style.TableOddRowBackroundColor;
            else
                backgroundColor = _style.TableEvenRowBackroundColor;

            _rowIndex += 1;

            // text must hold at least _coloumCount entries; any beyond that are not used.
            for (int i = 0; i < _coloumCount; i++) {
                AddCell(row, text[i], _columnWidth[i], _columnJustification[i], backgroundColor);
            }

            Append(row);
        }

        public void SetStyle() {
            TableProperties tableProperties = new TableProperties();

            TableLook tableLook3 = new TableLook();
            tableLook3.FirstRow = true;
            tableLook3.LastRow = true;
            tableLook3.NoHorizontalBand = false;
            tableLook3.NoVerticalBand = false;




            // Margins are in twentieths of a point: no padding except 100 on the end side.
            TableCellMarginDefault tableCellMarginDefault1 = new TableCellMarginDefault(
                new TopMargin() { Width = "0", Type = TableWidthUnitValues.Dxa },
                new StartMargin() { Width = "0", Type = TableWidthUnitValues.Dxa },
                new BottomMargin() { Width = "0", Type = TableWidthUnitValues.Dxa },
                new EndMargin() { Width = "100", Type = TableWidthUnitValues.Dxa }
            );

            tableProperties.Append(tableCellMarginDefault1);

            TableWidth tableWidth1 = new TableWidth() { Width = "5000", Type = TableWidthUnitValues.Pct };//5000 not 100% weil es eine interene OpenXml Struktur ist 
            tableProperties.Append(tableWidth1);

            // Appended to the table itself, before rows, so the properties lead the table element.
            this.Append(tableProperties);

        }

        private void AddCell(
            TableRow row,
            string text,
            string width = "",
            JustificationValues justification = JustificationValues.Left,
            string backgroundColor = "FFFFFF") {
            TableCell cell = new TableCell();

            Run run = new Run(new Text(text));

            Paragraph paragraph1 = new Paragraph();
            ParagraphProperties paragraphProperties1 = new ParagraphProperties(new KeepNext());

            Justification justification2 = new Justification() { Val = justification };
            // The style id is applied after the properties are appended, because
            // ApplyStyleToParagraph reuses the first ParagraphProperties it finds.
            paragraphProperties1.Append(justification2);

            paragraph1.Append(paragraphProperties1);
            ApplyStyleToParagraph(_style.Style.StyleId, paragraph1);

            // The run goes after the properties so the ParagraphProperties stay the paragraph's
            // first child.
            paragraph1.Append(run);

            cell.Append(paragraph1);

            // A Clear pattern with a Fill paints a solid background of the given colour behind the
            // cell.
            TableCellProperties tableCellProperties2 = new TableCellProperties(new TableCellWidth() { Type = TableWidthUnitValues.Pct, Width = width },
                new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = backgroundColor });

            cell.Append(tableCellProperties2);



            row.Append(cell);
        }

        /// <summary>
        /// Creates a ParagraphProperties at the front when the paragraph has none, then sets the
        /// style id on the first one, replacing any style id already there.
        /// </summary>
        private void ApplyStyleToParagraph(string styleid, Paragraph p) {
            if (p.Elements<ParagraphProperties>().Count() == 0)
                p.PrependChild(new ParagraphProperties());

            ParagraphProperties pPr = p.Elements<ParagraphProperties>().First();
            pPr.ParagraphStyleId = new ParagraphStyleId() { Val = styleid };
        }
    }
}
