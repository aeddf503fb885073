/*
 * Builds a Word table as an Open XML element and adds it to a document body. The constructor
 * writes the table-wide properties first. Callers then lay out columns with AddAndLayoutColumn,
 * which fixes the column count, widths and justifications that every later row reads. After that
 * they add header and data rows, and finally call Save to attach the table. Data rows alternate
 * between two fills, based on a counter that only data rows advance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using Pictures = DocumentFormat.OpenXml.Drawing.Pictures;
using JustificationValues = DocumentFormat.OpenXml.Wordprocessing.JustificationValues;


namespace OpenXMLDocxReport
{
    using System.Drawing.Imaging;
    using Wp = DocumentFormat.OpenXml.Wordprocessing;

    public partial class DocxTable:Table
    {
        /// <summary>
        /// Document whose main part supplies the page width and receives the table in Save.
        /// </summary>
        WordprocessingDocument _document;
        /// <summary>
        /// Supplies the header colours, the alternating row fills and the paragraph style id for
        /// header text.
        /// </summary>
        DocxStyle              _style;
        int _columnCount;
        string _rowHeight;
        bool _borderTopBottom ;
        /// <summary>
        /// Counts data rows added so far, so that their background fills alternate; header rows
        /// leave it unchanged.
        /// </summary>
        int _rowIndex = 0;

        /// <summary>
        /// Per-column widths in fiftieths of a percent, stored as strings, in the same order as
        /// _columnJustification.
        /// </summary>
        List<string> _columnWidth;
        TableVerticalAlignmentValues _verticalAlignment = TableVerticalAlignmentValues.Center;
        /// <summary>
        /// Index i here and in _columnWidth describes column i, so both lists must hold at least
        /// _columnCount entries.
        /// </summary>
        List<JustificationValues> _columnJustification;

        /// <summary>
        /// SetStyle runs here, so the table properties come before any row the caller appends.
        /// </summary>
        public DocxTable(WordprocessingDocument document, DocxStyle styleID)
        {
            _columnJustification = new List<JustificationValues>();
            _columnWidth = new List<string>();

            _document = document;
            _style = styleID;
            SetStyle();
        }

        /// <summary>
        /// Appends this table and then an empty paragraph to the body, and then writes the main
        /// document part.
        /// </summary>
        public void Save()
        {
            this._document.MainDocumentPart.Document.Body.Append(this);
            // The empty paragraph keeps a later table from sitting directly against this one.
            this._document.MainDocumentPart.Document.Body.Append(new Wp.Paragraph());
            // Save the main document
            this._document.MainDocumentPart.Document.Save();
        }

        /// <summary>
        /// Passes nine empty strings, so it works only while there are nine or fewer columns, and
        /// it uses up one slot in the alternating fill sequence.
        /// </summary>
        public void AddEmptyRow()
        {
            AddRow("", "", "", "", "", "", "", "", "");
        }

        /// <summary>
        /// Reads the page width from the body's last section properties, falling back to a fixed
        /// value when there is no section or no page size.
        /// </summary>
        private int GetCurrentPageWidth()
        {
            SectionProperties sectionProperties = _document.MainDocumentPart.Document.Body.Elements<SectionProperties>().LastOrDefault();
            if (sectionProperties != null)
            {
                PageSize pageSize = sectionProperties.GetFirstChild<PageSize>();
                if (pageSize != null)
                    return (int)pageSize.Width.Value;
            }
            return 11906;
        }

        /// <summary>
        /// Each call adds one column. Row height, border flag and vertical alignment are
        /// overwritten on every call, so the values from the last call apply to the whole table.
        /// </summary>
        public void AddAndLayoutColumn(Double width, JustificationValues justification, int rowHeight = 0, bool borderTopBottom = false, TableVerticalAlignmentValues? verticalAlignment = null)
        {
            double pageWidth = GetCurrentPageWidth() * (width / 100);
            int fullWidth = GetCurrentPageWidth();
            // The page width cancels out, so the result is width × 50: for example, 25 gives 11906
            // × 0.25 / 11906 × 5000 = 1250, which is a quarter of the 5000 that SetStyle uses for
            // the full table width.
            double colwidth = (pageWidth / fullWidth * 5000);
            _columnWidth.Add(colwidth.ToString());
            _columnJustification.Add(justification);
            _columnCount = _columnWidth.Count;
            // A height of 0 means that no fixed height is set; AddHeaderRow and AddRow test for
            // the string "0".
            _rowHeight = rowHeight.ToString();
            _borderTopBottom = borderTopBottom;
            _verticalAlignment = verticalAlignment ?? TableVerticalAlignmentValues.Center;


        }


        /// <summary>
        /// Missing header texts produce empty bold cells, so fewer texts than columns is allowed,
        /// and extra texts are ignored.
        /// </summary>
        public void AddHeaderRow(params string[] headerTexts)
        {

            TableRow tableRow;

            // A non-zero height makes the header row exactly that tall, whereas data rows use it
            // as a minimum.
            if (_rowHeight != "0")
            {
                tableRow = new TableRow(
                    new TableRowProperties(
                        new TableRowHeight() { Val = Convert.ToUInt32(_rowHeight), HeightType = HeightRuleValues.Exact },
                        new CantSplit() { Val = OnOffOnlyValues.Off }));
            }
            else
            {
                tableRow = new TableRow();
            }
            for (int i = 0; i < _columnCount; i++)
            {
                var runProperties = new RunProperties(
                    new Bold(),
                    new Color() { Val = _style.TableHeaderFontColor });

                Run run;
                if (i >= headerTexts.Length)
                {
                    run = new Run();
                    run.PrependChild<RunProperties>(runProperties);
                }
                else
                {
                    run = new Run(new Text(headerTexts[i]));
                    run.PrependChild<RunProperties>(runProperties);
                }

                // KeepNext keeps a header cell's paragraph on the same page as the next one.
                var paragraphProperties = new ParagraphProperties(
                    new KeepNext(),
                    new Justification() { Val = _columnJustification[i] });
                paragraphProperties.RemoveAllChildren<SpacingBetweenLines>();
                paragraphProperties.RemoveAllChildren<ContextualSpacing>();
                // Zero space before and after, with a 240 auto line, keeps the text from adding
                // height beyond the row setting.
                paragraphProperties.Append(
                    new SpacingBetweenLines
                    {
                        Before = "0",
                        After = "0",
                        Line = "240",
                        LineRule = LineSpacingRuleValues.Auto
                    },
                    new ContextualSpacing());

                var paragraph = new Paragraph(paragraphProperties, run);
                ApplyStyleToParagraph(_style.Style.StyleId, paragraph);

                // The cell width uses the percentage value built in AddAndLayoutColumn; the header
                // fill comes from the style, with a 200-twip start margin.
                var tableCell = new TableCell(
                    new TableCellProperties(
                        new TableCellWidth() { Type = TableWidthUnitValues.Pct, Width = _columnWidth[i] }
                        , new Shading()
                        {
                            Color = "auto",
                            Fill = _style.TableHeaderBackroundColor,
                            Val = ShadingPatternValues.Clear


                        },
                        new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center },
                        new TableCellMargin(new StartMargin() { Width = "200", Type = TableWidthUnitValues.Dxa })
                        ),
                    paragraph);
                tableRow.Append(tableCell);
            }
            Append(tableRow);
        }

        /// <summary>
        /// Packs the arguments into a nine-element array, so columns past the ninth would be
        /// indexed beyond it.
        /// </summary>
        public void AddRow(string text1, string text2 = "", string text3 = "", string text4 = "", string text5 = "", string text6 = "", string text7 = "", string text8 = "", string text9 = "")
        {        

            AddRow(new string[] { text1, text2, text3, text4, text5, text6, text7, text8, text9 });
    }


        /// <summary>
        /// text must have at least _columnCount entries, because every column index up to that
        /// count is read without a length check.
        /// </summary>
        public void AddRow(string[] text)
        {
            TableRow tableRow;            

            // Without a height, the row properties hold only CantSplit; otherwise the height is a
            // minimum, so rows can grow with their content.
            if (_rowHeight == "0")
            {
                tableRow = new TableRow(
                    new TableRowProperties(

                        new CantSplit() { Val = new EnumValue<OnOffOnlyValues>(OnOffOnlyValues.Off) }));
            }
            else
            {
                tableRow = new TableRow(
                    new TableRowProperties(
                    new TableRowHeight() { Val = Convert.ToUInt32(_rowHeight), HeightType = HeightRuleValues.AtLeast },
                    new CantSplit() { Val = new EnumValue<OnOffOnlyValues>(OnOffOnlyValues.Off) }));
            }
            // The post-increment means the first data row (index 0) gets the even fill, the second
            // the odd fill, and so on.
            var fill = _rowIndex++  % 2 == 0 ? _style.TableEvenRowBackroundColor : _style.TableOddRowBackroundColor;
            for (int i = 0; i < _columnCount; i++)
            {
                AddCell(tableRow, text[i], _columnWidth[i], _columnJustification[i], fill);
            }
            Append(tableRow);
        }


        /// <summary>
        /// Fixed layout, zero top, left and bottom cell margins, a 100-twip right margin, and a
        /// width of 5000 fiftieths of a percent (full width). Since the constructor already calls
        /// this method, calling it again appends a further properties element.
        /// </summary>
        public void SetStyle()
        {
            TableProperties tblProperties = new TableProperties();
            tblProperties.Append(new TableLayout() { Type = TableLayoutValues.Fixed });
            var tblLook = new TableLook()
            {
                FirstRow = true,
                LastRow = true,
                NoHorizontalBand = false,
                NoVerticalBand = false,
            };
            tblProperties.Append(tblLook);
            tblProperties.Append(new TableCellMarginDefault(
                    new TopMargin() { Width = "0", Type = TableWidthUnitValues.Dxa },
                    new LeftMargin() { Width = "0", Type = TableWidthUnitValues.Dxa },
                    new BottomMargin() { Width = "0", Type = TableWidthUnitValues.Dxa },
                    new RightMargin() { Width = "100", Type = TableWidthUnitValues.Dxa }));

            var tblWidth = new TableWidth() { Width = "5000", Type = TableWidthUnitValues.Pct };
            tblProperties.Append( tblWidth);
            this.Append(tblProperties);
        }
        /// <summary>
        /// Makes sure the paragraph has properties, then sets its style id and replaces any
        /// existing one.
        /// </summary>
        void ApplyStyleToParagraph(string styleid, Paragraph p)
        {
            if (p.Elements<ParagraphProperties>().Count() == 0)
            {
                p.PrependChild<ParagraphProperties>(new ParagraphProperties());
            }

            ParagraphProperties pPr = p.Elements<ParagraphProperties>().First();
            pPr.ParagraphStyleId =
                new ParagraphStyleId() { Val = styleid };

        }



        /// <summary>
        /// inWidth and inHeight are multiplied by 9525 EMUs, the size of one pixel at 96 DPI, so
        /// 100 × 50 becomes 952500 × 476250 EMUs. relationshipId must name an image part already
        /// added to the document.
        /// </summary>
        internal static DocumentFormat.OpenXml.Wordprocessing.Drawing LoadImage(string relationshipId, string filename, string picturename, double inWidth, double inHeight, uint id = 1U)
        {
            // Define the reference of the image.
            double width = 9525 * inWidth;
            double height = 9525 * inHeight;

            // Builds an inline drawing whose extent and shape transform use the same size, so the
            // picture is stretched to fill exactly that frame.
            var element = new DocumentFormat.OpenXml.Wordprocessing.Drawing(
         new DW.Inline(
             new DW.Extent() { Cx = (long)width, Cy = (long)height },
             new DW.EffectExtent()
             {
                 LeftEdge = 0L,
                 TopEdge = 0L,
                 RightEdge = 0L,
                 BottomEdge = 0L
             },
             new DW.DocProperties()
             {
                 Id = (UInt32Value)id,
                 Name = picturename
             },
             new DW.NonVisualGraphicFrameDrawingProperties(
             new A.GraphicFrameLocks() { NoChangeAspect = true }),
             new A.Graphic(
                 new A.GraphicData(
                     new Pictures.Picture(
                     new Pictures.NonVisualPictureProperties(
                         new Pictures.NonVisualDrawingProperties()
                         {
                             Id = (UInt32Value)0U,
                             Name = filename
                         },
                         new Pictures.NonVisualPictureDrawingProperties()),
                     new Pictures.BlipFill(
                         new A.Blip(
                             new A.BlipExtensionList(
                                 new A.BlipExtension()
                                 {
                                     Uri = "{28A0092B-C50C-407E-A947-70E740481C1C}"
                                 }))
                         {
                             // Links the picture to the image data through the relationship id
                             // that the caller supplies.
                             Embed = relationshipId,
                             CompressionState =
                             A.BlipCompressionValues.Print
                         },
                         new A.Stretch(
                             new A.FillRectangle())),
                     new Pictures.ShapeProperties(
                         new A.Transform2D(
                             new A.Offset() { X = 0L, Y = 0L },
                             new A.Extents() { Cx = (long)width, Cy = (long)height }),
                         new A.PresetGeometry(
                             new A.AdjustValueList()
                         )
                         { Preset = A.ShapeTypeValues.Rectangle }))
                 )
                 { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })
         )
         {
             // Zero wrap distances place the inline image directly against the surrounding text.
             DistanceFromTop = (UInt32Value)0U,
             DistanceFromBottom = (UInt32Value)0U,
             DistanceFromLeft = (UInt32Value)0U,
             DistanceFromRight = (UInt32Value)0U,
             EditId = "50D07946"
         });
            // The drawing is returned without being attached, so the caller has to place it inside
            // a run.
            return element;
        }

    }
}
