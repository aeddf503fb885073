/*
 * Builds the page layout of an OpenXML Word package: one section sized to A4 whose default, even
 * and first-page header and footer references point to parts created under fixed relationship ids.
 * CreateHeaderFooter drives everything. It first replaces the main document through
 * GeneratePartContent, then adds a settings part that turns on separate even-page headers. It then
 * fills the header and footer parts, with empty ones for the first page. Headers carry text and an
 * optional JPEG scaled to 50 pixels high. Footers carry a text line with today's date and a line
 * with "page/total" fields.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Drawing;
using System.IO;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

namespace QuareTix.LanleTo.Src.Report.DocxFiles
{
	public class DocxHeaderFooter
    {
		/// <summary>
		/// Package that every part is added to; it is set once in the constructor and must be open
		/// for editing.
		/// </summary>
		WordprocessingDocument _document;

		/// <summary>
		/// Grey hex RGB colour shared by the header's bottom border and the footer's top border, so
		/// both rules match.
		/// </summary>
		const string BORDERCOLOR = "a0a0a0";


		/// <summary>
		/// Create Header and Footer in OpenXML docx
		/// </summary>
		/// <param name="docuemt"></param>
		public DocxHeaderFooter(WordprocessingDocument docuemt)
        {
			_document = docuemt;
		}

		/// <summary>
		/// Generate Header and Footer
		/// </summary>
		/// <param name="headerImagepath"></param>
		/// <param name="headerText"></param>
		/// <param name="footertext1"></param>
		/// <param name="footertext2"></param>
		public void CreateHeaderFooter(string headerImagepath, string headerText, string footertext1, string footertext2,bool hasTitelpage)
        {
			MainDocumentPart mainPart = _document.MainDocumentPart;

            // Runs first and assigns a new Document, so any body content already in the main part
            // is replaced by one empty paragraph plus the section properties.
            GeneratePartContent(mainPart, hasTitelpage);


			// The settings carry EvenAndOddHeaders; without it Word would use the default header
			// and footer on even pages too, and the rId4/rId5 parts would never show.
			DocumentSettingsPart settingsPart = mainPart.AddNewPart<DocumentSettingsPart>("rId1");
			GenerateDocumentSettingsPart().Save(settingsPart);

			// A header part under rId8 gets the same text and image content as the even and
			// default headers.
			HeaderPart headerPart = mainPart.AddNewPart<HeaderPart>("rId8");
            GeneratePageHeaderPart(headerText, headerPart, headerImagepath);


            // The rId2 header and rId3 footer are left empty; they are the first-page references,
            // so a title page shows neither header nor footer.
            HeaderPart headerPart3 = mainPart.AddNewPart<HeaderPart>("rId2");
			Header header3 = new Header();
			header3.Save(headerPart3);

			FooterPart footerPart3 = mainPart.AddNewPart<FooterPart>("rId3");
			Footer footer3 = new Footer();
			footer3.Save(footerPart3);

			// The ids passed to AddNewPart must equal the Id strings written into the section
			// references in GeneratePartContent, or the references point at nothing.
			HeaderPart headerPart2 = mainPart.AddNewPart<HeaderPart>("rId4");
			GeneratePageHeaderPart(headerText, headerPart2, headerImagepath);


			// Even-page footer under rId5, while rId7 below is the default (odd-page) footer; both
			// get identical content.
			FooterPart footerPart = mainPart.AddNewPart<FooterPart>("rId5");
			Footer footer = GeneratePageFooterPart(footertext1, footertext2);
			footer.Save(footerPart);

			HeaderPart headerPart4 = mainPart.AddNewPart<HeaderPart>("rId6");
			GeneratePageHeaderPart(headerText, headerPart4, headerImagepath);

			FooterPart footerPart2 = mainPart.AddNewPart<FooterPart>("rId7");
			Footer footer2 = GeneratePageFooterPart(footertext1, footertext2);
			footer2.Save(footerPart2);
		}

		/// <summary>
		/// Generate Content of Documentdnde
		/// </summary>
		/// <param name="part"></param>
		private void GeneratePartContent(MainDocumentPart part, bool hasTitelpage)
        {
			Document document = new Document() { MCAttributes = new MarkupCompatibilityAttributes() };

			Body body = new Body();

			Paragraph paragraph1 = new Paragraph();

			SectionProperties sectionProperties = new SectionProperties() { RsidRPr = "00B42333", RsidR = "00104B5A" };
			// Each reference pairs a HeaderFooterValues type with a fixed relationship id: Even
			// uses rId4/rId5, Default uses rId6/rId7 and First uses rId2/rId3.
			HeaderReference headerReference4 = new HeaderReference() { Type = HeaderFooterValues.Even, Id = "rId4" };
			HeaderReference headerReference = new HeaderReference() { Type = HeaderFooterValues.Default, Id = "rId6" };
			FooterReference footerReference = new FooterReference() { Type = HeaderFooterValues.Even, Id = "rId5" };
			FooterReference footerReference1 = new FooterReference() { Type = HeaderFooterValues.Default, Id = "rId7" };
			FooterReference footerReference3 = new FooterReference() { Type = HeaderFooterValues.First, Id = "rId3" };
			HeaderReference headerReference3 = new HeaderReference() { Type = HeaderFooterValues.First, Id = "rId2" };

			// Sizes are in twentieths of a point, so 11906 by 16838 is 210 by 297 mm, an A4
			// portrait page.
			PageSize pageSize = new PageSize() { Width = (UInt32Value)11906U, Height = (UInt32Value)16838U };
			// 1417 twips is about 2.5 cm and 1134 about 2 cm; Header and Footer are the distances
			// from the page edge to the header and footer text.
			PageMargin pageMargin = new PageMargin() { Top = 1417, Right = (UInt32Value)1417U, Bottom = 1134, Left = (UInt32Value)1417U, Header = (UInt32Value)308U, Footer = (UInt32Value)208U, Gutter = (UInt32Value)0U };
			TitlePage titlePage1 = new TitlePage();
			sectionProperties.Append(headerReference4);
			sectionProperties.Append(headerReference);
			sectionProperties.Append(footerReference);
			sectionProperties.Append(footerReference1);
			sectionProperties.Append(headerReference3);
			sectionProperties.Append(footerReference3);
			// Page size and margin are appended after all references, and the title-page flag
			// after them, because the section schema fixes this child order.
			sectionProperties.Append(pageSize);
			sectionProperties.Append(pageMargin);
			// Without TitlePage, Word ignores the First references and shows the default header
			// and footer on page one as well.
			if (hasTitelpage)
			{
				sectionProperties.Append(titlePage1);
			}

			body.Append(paragraph1);
			// A body-level SectionProperties must be the body's last child, so it is appended
			// after the paragraph.
			body.Append(sectionProperties);

			document.Append(body);

			part.Document = document;
		}



		/// <summary>
		/// Generate Footer
		/// </summary>
		private Footer GeneratePageFooterPart(string footerText1, string footerText2)
		{


			// The first paragraph carries the top border and date, and the second carries the page
			// counter below it.
			Footer footer = new Footer();
			Paragraph paragraph1 = WriteFooterText(footerText1);
			Paragraph paragraph2 = WriteFooterText2( footerText2);


			footer.Append(paragraph1);
			footer.Append(paragraph2);

			return footer;
		}


		/// <summary>
		/// Generate Head
		/// </summary>
		private void GeneratePageHeaderPart(string HeaderText, HeaderPart headerPart, string imagepath="")
		{
			Header header = new Header();

			// Only the exact empty string counts as no image; it adds a blank paragraph above the
			// text line instead. Any other value, null included, goes into the image branch.
			if(imagepath == "")
            {
				Paragraph paragraph = new Paragraph();
				Run run1 = new Run(new Text(""));
				paragraph.Append(run1);
				header.Append(paragraph);
			}
		

			Paragraph paragraph2 = new Paragraph();
			Run run2 = new Run(new Text(HeaderText));
			paragraph2.Append(run2);

            if (imagepath != "")
            {
                System.Drawing.Size picSize;
                // The part is typed as JPEG whatever format the file at imagepath has.
                ImagePart imagePart = headerPart.AddImagePart(ImagePartType.Jpeg);
                // FileMode.Open throws if the file does not exist, before anything is added to the
                // header.
                using (FileStream stream = new FileStream(imagepath, FileMode.Open))
                {
                    imagePart.FeedData(stream);
                    // FeedData reads the stream to its end, so the position is rewound before
                    // Bitmap reads the same bytes to get the pixel size.
                    stream.Position = 0;
                    using (Bitmap bitmap = new Bitmap(stream))
                    {
                        picSize = bitmap.Size;
                    }
                }
                // The id is taken from this header part, because the blip's Embed in LoadImage
                // resolves only against relationships of the part that holds the drawing.
                string relationshipId = headerPart.GetIdOfPart(imagePart);

                Justification justification1 = new Justification() { Val = JustificationValues.Right };
                Run run4 = new Run();
                // A right-aligned positional tab relative to the margin pushes the image that
                // follows to the right margin, while the header text stays at the left.
                PositionalTab positionalTab1 = new PositionalTab() { Alignment = AbsolutePositionTabAlignmentValues.Right, RelativeTo = AbsolutePositionTabPositioningBaseValues.Margin, Leader = AbsolutePositionTabLeaderCharValues.None };
                run4.Append(positionalTab1);
                paragraph2.Append(run4);
                ParagraphProperties paragraphProperties1 = new ParagraphProperties(new ParagraphStyleId() { Val = "Header" });
                // Height is fixed at 50 pixels and width keeps the aspect ratio with integer
                // arithmetic: a 300 by 200 image gives 50*300/200 = 75 by 50.
                Run run3 = new Run(LoadImage(relationshipId, imagepath, "", 50 * picSize.Width / picSize.Height, 50));
                paragraph2.Append(run3);
                paragraphProperties1.Append(justification1);
            }

			ParagraphProperties paragraphProperties2 = new ParagraphProperties();
			ParagraphStyleId paragraphStyleId1 = new ParagraphStyleId() { Val = "Kopfzeile" };

			ParagraphBorders paragraphBorders = new ParagraphBorders();
			// Border Size is in eighths of a point (4 = half a point), and Space is the gap in
			// points between the text and the rule.
			BottomBorder bottomBorder1 = new BottomBorder() { Val = BorderValues.Single, Color = BORDERCOLOR, Size = (UInt32Value)4U, Space = (UInt32Value)1U };

			paragraphBorders.Append(bottomBorder1);

			paragraphProperties2.Append(paragraphStyleId1);
			paragraphProperties2.Append(paragraphBorders);
				

			// Prepended rather than appended because paragraph properties must be the first child
			// of a paragraph, and runs were already added.
			paragraph2.PrependChild(paragraphProperties2);

			header.Append(paragraph2);

			header.Save(headerPart);
		}

		/// <summary>
		/// Create Footer Text
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private Paragraph WriteFooterText(string str)
		{
			Paragraph paragraph = new Paragraph();

			ParagraphProperties paragraphProperties1 = new ParagraphProperties();
			// This style id is the footer counterpart of the "Kopfzeile" style used for header
			// paragraphs.
			ParagraphStyleId paragraphStyleId1 = new ParagraphStyleId() { Val = "Fuzeile" };

			ParagraphBorders paragraphBorders1 = new ParagraphBorders();
			TopBorder topBorder1 = new TopBorder() { Val = BorderValues.Single, Color = BORDERCOLOR, Size = (UInt32Value)4U, Space = (UInt32Value)1U };

			paragraphBorders1.Append(topBorder1);

			paragraphProperties1.Append(paragraphStyleId1);
			paragraphProperties1.Append(paragraphBorders1);




			Run run1 = new Run(new Text(str));
			Run run2 = new Run();
			PositionalTab positionalTab1 = new PositionalTab() { Alignment = AbsolutePositionTabAlignmentValues.Right, RelativeTo = AbsolutePositionTabPositioningBaseValues.Margin, Leader = AbsolutePositionTabLeaderCharValues.None };
			run2.Append(positionalTab1);
			// "d" formats the date at generation time as a short date in the current thread
			// culture, so the footer date does not update later.
			Run run3 = new Run(new Text(DateTime.Today.ToString("d")));

			paragraph.Append(paragraphProperties1);
			paragraph.Append(run1);
			paragraph.Append(run2);
			paragraph.Append(run3);

			return paragraph;
		}

		/// <summary>
		/// Create Footer Text
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private Paragraph WriteFooterText2(string str)
		{
			Paragraph paragraph = new Paragraph();



			Run run1 = new Run(new Text(str));
			Run run2 = new Run();
			PositionalTab positionalTab1 = new PositionalTab() { Alignment = AbsolutePositionTabAlignmentValues.Right, RelativeTo = AbsolutePositionTabPositioningBaseValues.Margin, Leader = AbsolutePositionTabLeaderCharValues.None };
			run2.Append(positionalTab1);
			// PAGE and NUMPAGES are simple fields that Word evaluates to the current page and
			// total page count, giving text such as "3/10" after the tab.
			SimpleField run3 = new SimpleField() { Instruction = "PAGE" };
			Run run4 = new Run(new Text("/"));
			SimpleField run5 = new SimpleField() { Instruction = "NUMPAGES" };

			paragraph.Append(run1);
			paragraph.Append(run2);
			paragraph.Append(run3);
			paragraph.Append(run4);
			paragraph.Append(run5);

			return paragraph;
		}


		/// <summary>
		/// Einstelungen der Seite
		/// </summary>
		/// <returns></returns>
		private Settings GenerateDocumentSettingsPart()
		{
			Settings settings1 = new Settings();
			// Turns on separate even-page headers and footers for the whole document.
			EvenAndOddHeaders evenAndOddHeaders1 = new EvenAndOddHeaders();

			settings1.Append(evenAndOddHeaders1);
			return settings1;
		}




		/// <summary>
		/// Add Image inside the document
		/// </summary>
		/// <param name="relationshipId"></param>
		/// <param name="filename"></param>
		/// <param name="picturename"></param>
		/// <param name="inWidth"></param>
		/// <param name="inHeight"></param>
		/// <returns></returns>
		private static Drawing LoadImage(string relationshipId, string filename, string picturename, double inWidth, double inHeight)
		{
			// Define the reference of the image.
			const double emusPerPixel = 9525d;

			// 9525 EMU per pixel is 914400 EMU per inch divided by 96 pixels per inch; a 75 by 50
			// pixel image becomes 714375 by 476250 EMU.
			double width = emusPerPixel * inWidth;
			double height = emusPerPixel * inHeight;
			var element=
				 new Drawing(
					new DW.Inline(
						 new DW.Extent()
						 {
							 Cx = (Int64)width,
							 Cy = (Int64)height
					  },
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
						 new DW.NonVisualGraphicFrameDrawingProperties(new A.GraphicFrameLocks() { NoChangeAspect = true }),
						 new A.Graphic(
							 new A.GraphicData(
								 new PIC.Picture(
									 new PIC.NonVisualPictureProperties(
										 new PIC.NonVisualDrawingProperties()
										 {
											 Id = (UInt32Value)0U,
											 Name = filename
										 },
										 new PIC.NonVisualPictureDrawingProperties()),
									 new PIC.BlipFill(
										 new A.Blip(
											 new A.BlipExtensionList(
												 new A.BlipExtension()
												 {
													 Uri = "{28A0092B-C50C-407E-A947-70E740481C1C}"
												 })
										 )
										 {
											 // Links the picture to the image part through the
											 // relationship id passed in by the caller; the extent
											 // set above and the Transform2D extents below use the
											 // same width and height.
											 Embed = relationshipId,
											 CompressionState = A.BlipCompressionValues.Print
										 },
										 new A.Stretch(new A.FillRectangle())),
									 new PIC.ShapeProperties(
										 new A.Transform2D(
											 new A.Offset() { X = 0L, Y = 0L },
											 new A.Extents() { Cx = (Int64)width, Cy = (Int64)height }),
										 new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle }))
							 ) { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })
					 )
					 {
						 DistanceFromTop = (UInt32Value)0U,
						 DistanceFromBottom = (UInt32Value)0U,
						 DistanceFromLeft = (UInt32Value)0U,
						 DistanceFromRight = (UInt32Value)0U,
						 EditId = "50D07946"
					 });


			// Append the reference to body, the element should be in a Run.
			return element;
		}

	}
}
