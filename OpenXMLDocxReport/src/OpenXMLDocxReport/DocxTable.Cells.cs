/*
 * Builds rows and cells for the report table. AddRowWithImage lays out a block of rows with one
 * picture column merged vertically across the block, and fills the other columns from the text
 * arrays. AddCell makes each text cell with line breaks, justification, optional top and bottom
 * borders and optional shading. Both read state kept by the table: _columnWidth and
 * _columnJustification for each of _columnCount columns, plus the row height, vertical alignment
 * and style. Columns must therefore be in place before rows are added. _rowIndex runs on across
 * calls and picks the alternating fill.
 */
using System;
using System.IO;
using DocumentFormat.OpenXml.Wordprocessing;
using JustificationValues = DocumentFormat.OpenXml.Wordprocessing.JustificationValues;


namespace OpenXMLDocxReport
{
    public partial class DocxTable
    {
        /// <summary>
        /// Like the other overload; autofit lets the columns follow their content instead of the
        /// fixed layout.
        /// </summary>
        public void AddAndLayoutColumn(double width, JustificationValues justification, bool autofit, int rowHeight = 0, TableVerticalAlignmentValues? verticalAlignment = null)
        {
            // The other overload sets up the column first, and the layout type is overwritten
            // afterwards. TableLayout sits in the table-wide properties, so the autofit of the
            // last added column decides the layout for all columns; TableProperties must already
            // hold a TableLayout here.
            AddAndLayoutColumn(width, justification, rowHeight, false, verticalAlignment);
            GetFirstChild<TableProperties>().GetFirstChild<TableLayout>().Type = autofit ? TableLayoutValues.Autofit : TableLayoutValues.Fixed;
        }

        /// <summary>
        /// Adds the rows with the picture in column imgColum, merged down over all rows, and each
        /// row's texts (up to nrOfColums) in the other columns. A path that is no file leaves the
        /// picture cell empty.
        /// </summary>
        public void AddRowWithImage(string[][] rows, string imagePath, int nrOfColums, int imgColum, int imgHeigt)
        {
            Drawing drawing = null;
            // File.Exists is false for a folder, so a path that names a folder gives no drawing
            // and leaves the picture cell empty.
            if (File.Exists(imagePath))
            {
                string relationshipId = DocxImage.AddImagePart(_document.MainDocumentPart, imagePath);
                double imgWidth;
                using (System.Drawing.Image img = System.Drawing.Image.FromFile(imagePath))
                {
                    // Width follows the aspect ratio at the given height: a 40×20 image at
                    // imgHeigt 80 gets 40 / 20 * 80 = 160.
                    imgWidth = (double)img.Width / img.Height * imgHeigt;
                }
                drawing = LoadImage(relationshipId, Path.GetFileName(imagePath), "Image", imgWidth, imgHeigt);
            }

            for (int r = 0; r < rows.Length; r++)
            {
                // CantSplit set to Off allows a row to break across pages.
                TableRow tableRow = new TableRow(new TableRowProperties(new CantSplit() { Val = OnOffOnlyValues.Off }));
                // _rowHeight is kept as text. "0" means no height is set, and any other value
                // becomes an at-least row height.
                if (_rowHeight != "0")
                {
                    tableRow.TableRowProperties.PrependChild(new TableRowHeight() { Val = Convert.ToUInt32(_rowHeight), HeightType = HeightRuleValues.AtLeast });
                }
                // The postfix increment uses the old value, so the table's first row (_rowIndex 0)
                // gets the even fill. Because the counter lives on the table, the stripes continue
                // across calls.
                var fill = _rowIndex++ % 2 == 0 ? _style.TableEvenRowBackroundColor : _style.TableOddRowBackroundColor;
                int textIndex = 0;
                for (int i = 0; i < _columnCount; i++)
                {
                    // textIndex skips the image column, so texts fill the other columns from left
                    // to right. With imgColum 0 and three columns, {"Firma:", "Muster GmbH"} lands
                    // in columns 1 and 2.
                    if (i == imgColum)
                    {
                        var paragraph = new Paragraph();
                        // Only the first row holds the picture. Later rows still get an empty
                        // paragraph, since every table cell needs one.
                        if (r == 0 && drawing != null)
                        {
                            paragraph.Append(new Run(drawing));
                        }
                        ApplyStyleToParagraph(_style.Style.StyleId, paragraph);
                        // Restart on row 0 and Continue on the others merge this column into one
                        // cell that spans the block. This cell gets no shading or borders.
                        tableRow.Append(new TableCell(
                            new TableCellProperties(
                                new TableCellWidth() { Type = TableWidthUnitValues.Pct, Width = _columnWidth[i] },
                                new VerticalMerge() { Val = r == 0 ? MergedCellValues.Restart : MergedCellValues.Continue },
                                new TableCellVerticalAlignment() { Val = _verticalAlignment }),
                            paragraph));
                    }
                    else
                    {
                        // Texts beyond nrOfColums or beyond the row's length leave the cell empty
                        // instead of throwing.
                        var text = textIndex < nrOfColums && textIndex < rows[r].Length ? rows[r][textIndex] : "";
                        AddCell(tableRow, text, _columnWidth[i], _columnJustification[i], fill);
                        textIndex++;
                    }
                }
                Append(tableRow);
            }
        }

        /// <summary>
        /// One cell; "\n" in text becomes a line break. A null fill leaves the cell without shading.
        /// </summary>
        private void AddCell(TableRow tableRow, string text, string width, JustificationValues justification, string fill)
        {
            var run = new Run();
            // null counts as empty. "\r\n" is turned into "\n" first so no stray "\r" stays in the
            // text. "24 kW\n510 l/h" becomes two texts with one Break between them.
            var lines = (text ?? "").Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0)
                {
                    run.Append(new Break());
                }
                // Preserve keeps leading and trailing spaces, which would otherwise be dropped.
                run.Append(new Text(lines[i]) { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve });
            }

            // Every cell paragraph carries KeepNext, so the layout keeps each row together with
            // what follows it.
            var paragraph = new Paragraph(
                new ParagraphProperties(
                    new KeepNext(),
                    new Justification() { Val = justification }),
                run);
            ApplyStyleToParagraph(_style.Style.StyleId, paragraph);

            var tableCellProperties = new TableCellProperties(
                new TableCellWidth() { Type = TableWidthUnitValues.Pct, Width = width });
            if (_borderTopBottom)
            {
                tableCellProperties.Append(new TableCellBorders(
                    new TopBorder() { Val = BorderValues.Single, Size = 4U, Color = "auto" },
                    new BottomBorder() { Val = BorderValues.Single, Size = 4U, Color = "auto" }));
            }
            // A style whose row colour is unset passes null here, and the cell is then left
            // unshaded.
            if (fill != null)
            {
                tableCellProperties.Append(new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = fill });
            }
            tableCellProperties.Append(new TableCellVerticalAlignment() { Val = _verticalAlignment });

            tableRow.Append(new TableCell(tableCellProperties, paragraph));
        }
    }
}
