/*
 * Adds page headers and footers to an open Word package through the Open XML SDK.
 * CreateHeaderFooter drives the work. GeneratePartContent first writes header and footer
 * references with fixed relationship ids into the body's last section properties. Parts are then
 * created under exactly those ids, with header content from GeneratePageHeaderPart and footer
 * content from GeneratePageFooterPart. Each header is a borderless one-row table with two text
 * lines on the left and an optional PNG on the right, which LoadImage wraps as an inline drawing.
 * A settings part turns on separate even and odd headers.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using D = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

namespace OpenXMLDocxReport
{
    /// <summary>
    /// Writes header, footer and settings parts into the main document part of the held document,
    /// which must already have a main part with a Document and a Body.
    /// </summary>
    public class DocxHeaderFooter
    {
        private WordprocessingDocument _document = null;
        /// <summary>
        /// Hex RGB color, without a leading '#', for the thin rule drawn above the first footer
        /// line.
        /// </summary>
        private const string BORDERCOLOR = "a0a0a0";
        /// <summary>
        /// Paragraph style ids set on the header and footer lines. They are public so code outside
        /// can use the same ids; this class only refers to the styles and does not create them.
        /// </summary>
        public const string HEADER_STYLE_ROW1 = "HeaderStyleRow1";
        public const string HEADER_STYLE_ROW2 = "HeaderStyleRow2";
        public const string FOOTER_STYLE_ROW1 = "FooterStyleRow1";
        public const string FOOTER_STYLE_ROW2 = "FooterStyleRow2";

        public DocxHeaderFooter(WordprocessingDocument docuemt)
        {
            // The document is kept for every later call and is not disposed here.
            _document = docuemt;
        }

        /// <summary>
        /// Builds the whole header and footer setup. hasTitelpage decides whether the first page
        /// gets the empty First header and footer. headerBackgroundColor is a hex fill used for
        /// both header cells. Each header part rebuilds the same content, so when headerImagepath
        /// is set, every header reads the image file again.
        /// </summary>
        public void CreateHeaderFooter(string headerImagepath, string headerTextRow1, string headerTextRow2, string footertext1, string footertext2, bool hasTitelpage, string headerBackgroundColor = "FFFFFF")
        {
            MainDocumentPart mainPart = _document.MainDocumentPart;
            // References go in first and name rId2 to rId7 before those parts exist, so the ids
            // given to AddNewPart below must stay in step with that list. The call also ensures a
            // SectionProperties exists, which GeneratePageHeaderPart later reads for the page
            // margins.
            GeneratePartContent(mainPart, hasTitelpage);

            // The settings hold EvenAndOddHeaders, so even pages use the Even pair (rId4, rId5)
            // and odd pages the Default pair (rId6, rId7).
            DocumentSettingsPart dsPart = mainPart.AddNewPart<DocumentSettingsPart>("rId1");
            GenerateDocumentSettingsPart().Save(dsPart);

            HeaderPart headerPart = mainPart.AddNewPart<HeaderPart>("rId8");
            GeneratePageHeaderPart(headerTextRow1, headerTextRow2, headerPart, headerImagepath, headerBackgroundColor);

            // Empty header and footer for the First type; with a title page they leave the first
            // page without header or footer content.
            HeaderPart headerPartTitel = mainPart.AddNewPart<HeaderPart>("rId2");
            Header emptyHeader = new Header();
            emptyHeader.Save(headerPartTitel);

            FooterPart footerPartTitel = mainPart.AddNewPart<FooterPart>("rId3");
            Footer emptyFooter = new Footer();
            emptyFooter.Save(footerPartTitel);

            // Relationship ids are scoped to a part, so each header needs its own call, and each
            // call embeds its own copy of the image.
            HeaderPart headerPartEven = mainPart.AddNewPart<HeaderPart>("rId4");
            GeneratePageHeaderPart(headerTextRow1, headerTextRow2, headerPartEven, headerImagepath, headerBackgroundColor);

            FooterPart footerPartEven = mainPart.AddNewPart<FooterPart>("rId5");
            Footer pageFooterEven = GeneratePageFooterPart(footertext1, footertext2);
            pageFooterEven.Save(footerPartEven);

            HeaderPart headerPartDefault = mainPart.AddNewPart<HeaderPart>("rId6");
            GeneratePageHeaderPart(headerTextRow1, headerTextRow2, headerPartDefault, headerImagepath, headerBackgroundColor);

            FooterPart footerPartDefault = mainPart.AddNewPart<FooterPart>("rId7");
            Footer pageFooterDefault = GeneratePageFooterPart(footertext1, footertext2);
            pageFooterDefault.Save(footerPartDefault);
        }

        /// <summary>
        /// generates header and footer reference part
        /// </summary>
        /// <param name="part"></param>
        private void GeneratePartContent(MainDocumentPart part, bool hasTitelpage)
        {
            // The last SectionProperties directly in the body governs the final section. When none
            // exists, one is created at the end of the body.
            Body body = _document.MainDocumentPart.Document.Body;
            SectionProperties sectionProperties = body.Elements<SectionProperties>().LastOrDefault();
            if (sectionProperties == null)
            {
                sectionProperties = new SectionProperties();
                body.Append(sectionProperties);
            }

            // Existing references are cleared so that a repeated call does not stack duplicate
            // references.
            sectionProperties.RemoveAllChildren<HeaderReference>();
            sectionProperties.RemoveAllChildren<FooterReference>();
            // Reversing the list and then prepending each element leaves the six references at the
            // front of the section properties, in the listed order with headers before footers.
            // They come ahead of any child already present, such as page size or margins.
            foreach (OpenXmlElement reference in Enumerable.Reverse(new OpenXmlElement[] {
            new HeaderReference() { Type = HeaderFooterValues.Even, Id = "rId4" },
            new HeaderReference() { Type = HeaderFooterValues.Default, Id = "rId6" },
            new HeaderReference() { Type = HeaderFooterValues.First, Id = "rId2" },
            new FooterReference() { Type = HeaderFooterValues.Even, Id = "rId5" },
            new FooterReference() { Type = HeaderFooterValues.Default, Id = "rId7" },
            new FooterReference() { Type = HeaderFooterValues.First, Id = "rId3" }
            }))
                sectionProperties.PrependChild(reference);
            // TitlePage switches on the First header and footer. Without it, rId2 and rId3 stay
            // referenced but the first page uses the Default pair.
            if (hasTitelpage)
                sectionProperties.Append(new TitlePage() );
        }

        /// <summary>
        /// generates the footer content part
        /// </summary>
        /// <param name="footerText1"></param>
        /// <param name="footerText2"></param>
        /// <returns></returns>
        private Footer GeneratePageFooterPart(string footerText1, string footerText2)
        {
            // Two paragraphs: the first holds text under a top border line, the second holds text
            // followed by a page counter pushed to the right margin.
            Footer f = new Footer();
            ParagraphProperties footerProperties = new ParagraphProperties(
                    new ParagraphStyleId() { Val = FOOTER_STYLE_ROW1 }
                    );
            // Border Size is in eighths of a point and Space in points, so this draws a half-point
            // gray line one point above the text.
            footerProperties.Append(new ParagraphBorders(
                        new TopBorder()
                        {
                            Val = BorderValues.Single,
                            Color = BORDERCOLOR,
                            Size = 4U,
                            Space = 1U,

                        }
                        ));
            Paragraph p = new Paragraph(footerProperties);
            p.Append(new Run(new Text(footerText1)));
            // Positional tab measured against the right margin; in this first paragraph nothing
            // follows it.
            p.Append(new Run(new PositionalTab()
            {
                Alignment = AbsolutePositionTabAlignmentValues.Right,
                RelativeTo = AbsolutePositionTabPositioningBaseValues.Margin,
                Leader = AbsolutePositionTabLeaderCharValues.None
            }));
            f.Append(p);

            Paragraph p1 = new Paragraph(
                new ParagraphProperties(
                    new ParagraphStyleId() { Val = FOOTER_STYLE_ROW2 }
                    ));
            p1.Append(new Run(new Text(footerText2)));
            // Here the tab carries the page counter that follows to the right margin.
            p1.Append(new Run(new PositionalTab()
            {
                Alignment = AbsolutePositionTabAlignmentValues.Right,
                RelativeTo = AbsolutePositionTabPositioningBaseValues.Margin,
                Leader = AbsolutePositionTabLeaderCharValues.None
            }));
            // The PAGE and NUMPAGES fields, with a literal slash between them, show for example
            // 3/10 on page 3 of 10; Word fills in the values when it updates fields.
            p1.Append(new SimpleField() { Instruction = "PAGE" });
            p1.Append(new Run(new Text("/")));
            p1.Append(new SimpleField() { Instruction = "NUMPAGES" });
            f.Append(p1);

            return f;
        }

        /// <summary>
        /// generates header content part
        /// </summary>
        /// <param name="headerTextLine1"></param>
        /// <param name="headerTextLine2"></param>
        /// <param name="headerPart"></param>
        /// <param name="imagepath"></param>
        /// <param name="backgroundColor"></param>
        private void GeneratePageHeaderPart(string headerTextLine1, string headerTextLine2, HeaderPart headerPart, string imagepath = "",string backgroundColor="3C3C3C")
        {
            // A single-row table lets the text and the image sit side by side on one shaded band.
            Header header = new Header();

            // Create a table with two columns.
            Table table = new Table();

            // 11906 twips is the width of an A4 page (210 mm). The table spans that width minus
            // the left and right margins of the last section. With margins of 1417 on each side it
            // is 11906 - 2834 = 9072 twips wide. With no PageMargin nothing is subtracted and it
            // stays 11906.
            long pageWidthTwips = 11906;
            long tableWidthTwips = pageWidthTwips - (uint)(_document.MainDocumentPart.Document.Body.Elements<SectionProperties>().LastOrDefault()?.GetFirstChild<PageMargin>()?.Left ??0);
            tableWidthTwips -= (uint)(_document.MainDocumentPart.Document.Body.Elements<SectionProperties>().LastOrDefault()?.GetFirstChild<PageMargin>()?.Right ?? 0);

            // Create the table properties.
            TableProperties tableProperties = new TableProperties(
                new TableWidth() { Width = tableWidthTwips.ToString(), Type = TableWidthUnitValues.Dxa }, // Table width in twips
                new TableLayout() { Type = TableLayoutValues.Fixed }, // Fixed layout - crucial for controlling column widths
                new TableBorders(
                    new TopBorder { Val = BorderValues.None },
                    new BottomBorder { Val = BorderValues.None },
                    new LeftBorder { Val = BorderValues.None },
                    new RightBorder { Val = BorderValues.None },
                    new InsideHorizontalBorder { Val = BorderValues.None },
                    new InsideVerticalBorder { Val = BorderValues.None }
                )
            );
            table.AppendChild(tableProperties);

            // Row height in twips, fixed with Exact so the row does not grow with its content; the
            // image height below is derived from the same value.
            uint imageheight = 1200;
            TableRow tr = new TableRow(new TableRowProperties(new TableRowHeight() { Val = imageheight, HeightType=HeightRuleValues.Exact}));
            // Left cell with two text lines, the first with 200 twentieths of a point (10 pt) of
            // space above it. Pct widths are in fiftieths of a percent, so 4000 gives this cell
            // 80% and the image cell's 1000 gives 20%.
            TableCell tc = new TableCell(
                new Paragraph(new Run(new Text(headerTextLine1)))
                {
                    ParagraphProperties = new ParagraphProperties(
                        new ParagraphStyleId() { Val = HEADER_STYLE_ROW1 },
                        new SpacingBetweenLines() { Before ="200"},
                        new Justification() { Val = JustificationValues.Left }
                        )
                },
                new Paragraph(new Run(new Text(headerTextLine2)))
                {
                    ParagraphProperties = new ParagraphProperties(
                        new ParagraphStyleId() { Val = HEADER_STYLE_ROW2 },
                        new Justification() { Val = JustificationValues.Left }
                        )
                },
                new TableCellProperties(new TableCellWidth() { Type = TableWidthUnitValues.Pct, Width = "4000" }
                ,new Shading() { Fill = backgroundColor, Color = "auto", Val = ShadingPatternValues.Clear })
            );
            tr.Append(tc);

            tc = new TableCell();
            // Right cell paragraph, right-aligned and indented 300 twips from the cell's right
            // edge. It holds the image, or stays empty when the path is null or empty.
            Paragraph headerP = new Paragraph(new ParagraphProperties(new Justification() { Val = JustificationValues.Right },new Indentation() {Right="300" }));
            if (!string.IsNullOrEmpty(imagepath))
            {
                // The image part belongs to this header part, and its relationship id is what the
                // drawing's Blip embeds.
                ImagePart drawingImagePart = headerPart.AddImagePart(ImagePartType.Png);
                using (FileStream tempImageFile = new FileStream(imagepath, FileMode.Open, FileAccess.Read))
                {
                    // FeedData copies the stream into the part and leaves the position at the end,
                    // so the position is reset before Bitmap reads the same stream for its pixel
                    // dimensions.
                    drawingImagePart.FeedData(tempImageFile);
                    tempImageFile.Position = 0;
                    Bitmap img = new Bitmap(tempImageFile);
                    // Height is 1200 * 634 = 760800 EMU. Width follows the pixel aspect ratio: a
                    // 400x200 PNG gives 2.0 and a width of 1521600 EMU.
                    double imageHeightEmu = imageheight * 634; //EMU: Englisch metric units
                    double aspectRatio = (double)img.Width / (double)img.Height;
                    double imageWidthEmu = imageHeightEmu * aspectRatio;
                    // Sizes are divided by 9525 (EMU per pixel at 96 dpi) and LoadImage multiplies
                    // them by 9525 again. The extent therefore ends at about the EMU values above,
                    // cut to whole numbers by the long casts.
                    Drawing drawing = LoadImage(headerPart.GetIdOfPart(drawingImagePart), imagepath, "HeaderImage",imageWidthEmu/9525, imageHeightEmu / 9525);
                    headerP.Append(new Run(drawing));
                }
            }
            // Both cells get the same shading, so the whole band shows backgroundColor.
            tc.Append(headerP, new TableCellProperties(
                        new TableCellWidth() { Type = TableWidthUnitValues.Pct, Width = "1000" },
                        new Shading() { Fill = backgroundColor, Color = "auto", Val = ShadingPatternValues.Clear }));
            tr.Append(tc);

            table.Append(tr);
            header.Append(table);
            // Save writes the header as the root element of the given part.
            header.Save(headerPart);
        }

        /// <summary>
        /// generates the settings for documents
        /// </summary>
        /// <returns></returns>
        private Settings GenerateDocumentSettingsPart()
        {
            // Holds only EvenAndOddHeaders; once saved into the part, this is the entire content
            // of the settings part.
            return new Settings(new EvenAndOddHeaders());
        }

        /// <summary>
        /// loads image into open xml drawing object
        /// </summary>
        /// <param name="relationshipId"></param>
        /// <param name="filename"></param>
        /// <param name="picturename"></param>
        /// <param name="inWidth"></param>
        /// <param name="inHeight"></param>
        /// <returns></returns>
        static Drawing LoadImage(string relationshipId, string filename, string picturename,double inWidth,double inHeight)
        {
            // Inputs are pixel sizes at 96 dpi and become EMU here. The same extent goes to the
            // inline frame and to the picture transform, and Stretch with FillRectangle draws the
            // picture at that frame size.
            double widthEmu = 9525 * inWidth;
            double heightEmu = 9525 * inHeight;


            // An inline picture, placed in the paragraph like a character, with zero distance to
            // the surrounding text on every side. NoChangeAspect keeps the aspect ratio when the
            // picture is resized in Word. The non-visual name stores the file path that was passed
            // in.
            var element =
                 new Drawing(
                     new DW.Inline(
                         new DW.Extent() { Cx = (long)widthEmu, Cy = (long)heightEmu },
                         new DW.EffectExtent()
                         {
                             LeftEdge = 0L,
                             TopEdge = 0L,
                             RightEdge = 0L,
                             BottomEdge = 0L
                         },
                         new DW.DocProperties()
                         {
                             Id = (UInt32Value)1U,
                             Name = picturename
                         },
                         new DW.NonVisualGraphicFrameDrawingProperties(
                             new D.GraphicFrameLocks() { NoChangeAspect = true }),
                         new D.Graphic(
                             new D.GraphicData(
                                 new PIC.Picture(
                                     new PIC.NonVisualPictureProperties(
                                         new PIC.NonVisualDrawingProperties()
                                         {
                                             Id = (UInt32Value)0U,
                                             Name = filename
                                         },
                                         new PIC.NonVisualPictureDrawingProperties()),
                                     new PIC.BlipFill(
                                         new D.Blip(
                                             new D.BlipExtensionList(
                                                 new D.BlipExtension()
                                                 {
                                                     Uri =
                                                        "{28A0092B-C50C-407E-A947-70E740481C1C}"
                                                 })
                                         )
                                         {
                                             // Embed links the picture to its image data through
                                             // the relationship id taken from the owning header
                                             // part; an id taken from another part would not
                                             // resolve here.
                                             Embed = relationshipId,
                                             CompressionState =
                                             D.BlipCompressionValues.Print
                                         },
                                         new D.Stretch(
                                             new D.FillRectangle())),
                                     new PIC.ShapeProperties(
                                         new D.Transform2D(
                                             new D.Offset() { X = 0L, Y = 0L },
                                             new D.Extents() { Cx = (long)widthEmu, Cy = (long)heightEmu }),
                                         new D.PresetGeometry(
                                             new D.AdjustValueList()
                                         )
                                         { Preset = D.ShapeTypeValues.Rectangle }))
                             )
                             { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })
                     )
                     {
                         DistanceFromTop = (UInt32Value)0U,
                         DistanceFromBottom = (UInt32Value)0U,
                         DistanceFromLeft = (UInt32Value)0U,
                         DistanceFromRight = (UInt32Value)0U,
                         EditId = "50D07946"
                     }
                     );
            return element;
        }
    }
}
