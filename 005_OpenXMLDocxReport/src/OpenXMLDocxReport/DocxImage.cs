using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using Pictures = DocumentFormat.OpenXml.Drawing.Pictures;

namespace OpenXMLDocxReport
{
    public class DocxImage
    {
        private WordprocessingDocument _document;
        private uint _imageId = 0;

        public DocxImage(WordprocessingDocument document)
        {
            _document = document;
        }

        /// <summary>
        /// Adds the picture file in a new paragraph, scaled down into maxPx with its aspect ratio kept.
        /// </summary>
        public void InsertAPicture(string path, Size maxPx)
        {
            Size imagePx;
            using (Image img = Image.FromFile(path))
            {
                imagePx = img.Size;
            }

            ImagePart imagePart = _document.MainDocumentPart.AddImagePart(GetImagePartType(path));
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                imagePart.FeedData(stream);
            }
            AppendPicture(_document.MainDocumentPart.GetIdOfPart(imagePart), Path.GetFileName(path), imagePx, maxPx);
        }

        /// <summary>
        /// Adds the bitmap as PNG in a new paragraph, scaled down into maxPx with its aspect ratio kept.
        /// </summary>
        public void InsertAPicture(Bitmap bitmap, Size maxPx)
        {
            ImagePart imagePart = _document.MainDocumentPart.AddImagePart(ImagePartType.Png);
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                imagePart.FeedData(stream);
            }
            AppendPicture(_document.MainDocumentPart.GetIdOfPart(imagePart), "Bitmap.png", bitmap.Size, maxPx);
        }

        internal static ImagePartType GetImagePartType(string path)
        {
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg":
                    return ImagePartType.Jpeg;
                case ".gif":
                    return ImagePartType.Gif;
                case ".bmp":
                    return ImagePartType.Bmp;
                case ".tif":
                case ".tiff":
                    return ImagePartType.Tiff;
                default:
                    return ImagePartType.Png;
            }
        }

        private void AppendPicture(string relationshipId, string filename, Size imagePx, Size maxPx)
        {
            // Only shrinks; 1 px = 9525 EMU.
            double scale = Math.Min(1.0, Math.Min((double)maxPx.Width / imagePx.Width, (double)maxPx.Height / imagePx.Height));
            long cx = (long)(imagePx.Width * scale * 9525);
            long cy = (long)(imagePx.Height * scale * 9525);
            _imageId++;

            var drawing = new Drawing(
                new DW.Inline(
                    new DW.Extent() { Cx = cx, Cy = cy },
                    new DW.EffectExtent() { LeftEdge = 0L, TopEdge = 0L, RightEdge = 0L, BottomEdge = 0L },
                    new DW.DocProperties() { Id = (UInt32Value)(1000U + _imageId), Name = "Picture " + _imageId },
                    new DW.NonVisualGraphicFrameDrawingProperties(
                        new A.GraphicFrameLocks() { NoChangeAspect = true }),
                    new A.Graphic(
                        new A.GraphicData(
                            new Pictures.Picture(
                                new Pictures.NonVisualPictureProperties(
                                    new Pictures.NonVisualDrawingProperties() { Id = (UInt32Value)0U, Name = filename },
                                    new Pictures.NonVisualPictureDrawingProperties()),
                                new Pictures.BlipFill(
                                    new A.Blip() { Embed = relationshipId },
                                    new A.Stretch(new A.FillRectangle())),
                                new Pictures.ShapeProperties(
                                    new A.Transform2D(
                                        new A.Offset() { X = 0L, Y = 0L },
                                        new A.Extents() { Cx = cx, Cy = cy }),
                                    new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle }))
                        )
                        { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })
                )
                {
                    DistanceFromTop = (UInt32Value)0U,
                    DistanceFromBottom = (UInt32Value)0U,
                    DistanceFromLeft = (UInt32Value)0U,
                    DistanceFromRight = (UInt32Value)0U
                });

            _document.MainDocumentPart.Document.Body.AppendChild(new Paragraph(new Run(drawing)));
        }
    }
}
