/*
 * Embeds pictures in the main part of a Word document and appends each one as its own paragraph at
 * the end of the body. Both public overloads first store the image bytes as an image part. They
 * then pass the part's relationship id and the pixel size to AppendPicture, which shrinks the size
 * to fit and has DocxTable.LoadImage build the drawing. A file's part type follows its extension,
 * while a bitmap is always stored as PNG. The counter _imageId is shared by all calls on one
 * instance, so pictures from that instance get distinct names and ids.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace OpenXMLDocxReport
{
    public class DocxImage
    {
        private WordprocessingDocument _document;
        /// <summary>
        /// AppendPicture raises this before using it, so the first picture is named "Picture 1" and
        /// gets drawing id 1001.
        /// </summary>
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
            // The image is opened only to read its pixel size and is disposed at once;
            // AddImagePart reads the bytes from the file again.
            using (Image img = Image.FromFile(path))
            {
                imagePx = img.Size;
            }

            AppendPicture(AddImagePart(_document.MainDocumentPart, path), Path.GetFileName(path), imagePx, maxPx);
        }

        /// <summary>
        /// Adds the picture file as an image part and returns its relationship id.
        /// </summary>
        internal static string AddImagePart(MainDocumentPart mainPart, string path)
        {
            // The part type comes from the extension alone, not from the file's content.
            ImagePart imagePart = mainPart.AddImagePart(GetImagePartType(path));
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                imagePart.FeedData(stream);
            }
            // The drawing built by LoadImage refers to the stored bytes through this relationship
            // id.
            return mainPart.GetIdOfPart(imagePart);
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
                // Saving leaves the stream position at the end, so without rewinding FeedData
                // would read nothing.
                stream.Position = 0;
                imagePart.FeedData(stream);
            }
            // A bitmap has no file name, so every bitmap picture is named "Bitmap.png".
            AppendPicture(_document.MainDocumentPart.GetIdOfPart(imagePart), "Bitmap.png", bitmap.Size, maxPx);
        }

        private static ImagePartType GetImagePartType(string path)
        {
            // The extension is compared in lower case, so "logo.JPG" gives Jpeg; an unknown or
            // empty extension falls back to Png.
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
            // Only shrinks.
            double scale = Math.Min(1.0, Math.Min((double)maxPx.Width / imagePx.Width, (double)maxPx.Height / imagePx.Height));
            _imageId++;

            // Example: a 400×200 image with maxPx 200×200 gets scale min(1, min(0.5, 1.0)) = 0.5
            // and is drawn at 200×100, while a 100×50 image keeps scale 1.
            Drawing drawing = DocxTable.LoadImage(relationshipId, filename, "Picture " + _imageId, imagePx.Width * scale, imagePx.Height * scale, 1000U + _imageId);

            _document.MainDocumentPart.Document.Body.AppendChild(new Paragraph(new Run(drawing)));
        }
    }
}
