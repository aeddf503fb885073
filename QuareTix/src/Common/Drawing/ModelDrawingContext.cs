/*
 * Collects shapes and text into one in-memory SVG document and renders that document to a bitmap.
 * Each Draw method looks up its style by Guid in the shared style dictionary, builds an SVG
 * element and appends it to one fixed layer. GetBitmap uses the view box set through ViewBox to
 * size the bitmap and to place the drawing. TextExtent lets callers measure text with the same
 * renderer before they lay it out.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using QuareTix.Drawing;
using QuareTix.Drawing.SVG;

namespace QuareTix.Common.Drawing
{
    public class ModelDrawingContext
    {
        private SvgFile _svg;
        private SvgDrawing _svgDrawing;
        private SvgStyleDictionary _styles;
        /// <summary>
        /// Every element goes into this one layer, which is set in the constructor and never
        /// changes.
        /// </summary>
        readonly string _currentLayerName;

        public ModelDrawingContext(SvgStyleDictionary styles)
        {
            _svg = new SvgFile();
            _svgDrawing = new SvgDrawing();
            _styles = styles;
            _currentLayerName = "Systemansicht";
        }

        /// <summary>
        /// Write-only: the value is stored on the SVG root element, and GetBitmap reads its size
        /// and origin from there.
        /// </summary>
        public DrawingRect ViewBox { set { _svg.RootElement.ViewBox = value; } }

        /// <summary>
        /// The bitmap is the view box scaled, plus one pixel each way. A 200 x 100 view box at
        /// scale 1.5 gives 301 x 151 pixels after Convert.ToInt32 rounding.
        /// </summary>
        public Bitmap GetBitmap(double scale)
        {
            var bitmap = new Bitmap(
                Convert.ToInt32(scale * _svg.RootElement.ViewBox.Width + 1),
                Convert.ToInt32(scale * _svg.RootElement.ViewBox.Height + 1));
            var g = Graphics.FromImage(bitmap);

            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint =
                System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            g.PageUnit = GraphicsUnit.Pixel;
            g.TextContrast = 0;

            // The background is filled before drawing, because a new bitmap starts out
            // transparent.
            g.Clear(Color.White);
            // The drawing is scaled like the bitmap and moved so the view box's origin is its
            // top-left corner.
            g.ScaleTransform((float)scale, (float)scale);
            // GDI+ prepends the translation by default, so it applies to drawing coordinates
            // before the scale. With Left 10, Top 20 and scale 2, the point (15, 20) becomes (5,
            // 0) and then (10, 0).
            g.TranslateTransform(-(float)_svg.RootElement.ViewBox.Left, -(float)_svg.RootElement.ViewBox.Top);
            _svgDrawing.Draw(g, _svg);

            return bitmap;
        }

        /// <summary>
        /// Measures with the same renderer that draws, using the style looked up by Guid. An
        /// unknown Guid makes the dictionary indexer throw KeyNotFoundException.
        /// </summary>
        public DrawingSize TextExtent(string txt, Guid style)
        {
            return _svgDrawing.TextExtent(txt, _styles[style]);
        }

        /// <summary>
        /// Moves pos so that the chosen anchor point of the text's box lands on it, treating the
        /// stored position as the box's top-left corner. Returns the measured size so callers can
        /// lay out around the text.
        /// </summary>
        public DrawingSize DrawText(DrawingPoint pos, string txt, ModelDrawingAnchor attachment, Guid style, float rotate = 0.0F)
        {
            var extent = TextExtent(txt, style);
            DrawingPoint drawingPos;

            switch (attachment)
            {
                case ModelDrawingAnchor.TopLeft:
                    drawingPos = new DrawingPoint(pos);
                    break;
                case ModelDrawingAnchor.TopCenter:
                    drawingPos = new DrawingPoint(pos.X - extent.CX / 2, pos.Y);
                    break;
                case ModelDrawingAnchor.TopRight:
                    drawingPos = new DrawingPoint(pos.X - extent.CX, pos.Y);
                    break;
                case ModelDrawingAnchor.MiddleLeft:
                    drawingPos = new DrawingPoint(pos.X, pos.Y - extent.CY / 2);
                    break;
                case ModelDrawingAnchor.MiddleCenter:
                    // With an extent of 40 x 12, MiddleCenter at (100, 50) stores (80, 44).
                    drawingPos = new DrawingPoint(pos.X - extent.CX / 2, pos.Y - extent.CY / 2);
                    break;
                case ModelDrawingAnchor.MiddleRight:
                    drawingPos = new DrawingPoint(pos.X - extent.CX, pos.Y - extent.CY / 2);
                    break;
                case ModelDrawingAnchor.BottomLeft:
                    drawingPos = new DrawingPoint(pos.X, pos.Y - extent.CY);
                    break;
                case ModelDrawingAnchor.BottomCenter:
                    drawingPos = new DrawingPoint(pos.X - extent.CX / 2, pos.Y - extent.CY);
                    break;
                case ModelDrawingAnchor.BottomRight:
                    drawingPos = new DrawingPoint(pos.X - extent.CX, pos.Y - extent.CY);
                    break;
                // Reached by values not handled above, such as an integer cast to the enum.
                default:
                    throw new Exception("Undefined ModelDrawingAnchor");
            }

            var svgText = new SvgText();
            svgText.Text = txt;
            svgText.Position = drawingPos;
            svgText.Style = _styles[style];
            // The offset above comes from the unrotated extent, and "start" matches the top-left
            // position computed there.
            svgText.TextAnchor = "start";
            svgText.Rotation = rotate;
            _svg.AddElement(svgText, _currentLayerName);

            return extent;
        }

        

        /// <summary>
        /// The style object is shared through the dictionary, so the rectangle gets its own copy
        /// with the fill flag, and other elements of this style keep theirs.
        /// </summary>
        public void DrawRectangle(DrawingPoint pos, DrawingSize size, Guid style, Boolean isFilled)
        {
            var svgRectangle = new SvgRectangle();
            svgRectangle.Rectangle = new DrawingRect(pos, size);
            svgRectangle.RadiusEdge = new DrawingSize(0.0F, 0.0F);
            var sharedStyle = _styles[style];
            svgRectangle.Style = new SvgStyle { Color = sharedStyle.Color, FillColor = sharedStyle.FillColor, Width = sharedStyle.Width,
                IsFilled = isFilled, FontSize = sharedStyle.FontSize, FontFamily = sharedStyle.FontFamily };
            _svg.AddElement(svgRectangle, _currentLayerName);
        }

        public void DrawLine(double x1, double y1, double x2, double y2, Guid style)
        {
            DrawLine(new DrawingPoint(x1, y1), new DrawingPoint(x2, y2), style);
        }

        public void DrawLine(DrawingPoint p1, DrawingPoint p2, Guid style)
        {
            var svgLine = new SvgLine();
            svgLine.StartPoint = p1;
            svgLine.EndPoint = p2;
            // Lines and circles hold the dictionary's style object itself rather than a copy,
            // unlike DrawRectangle.
            svgLine.Style = _styles[style];
            _svg.AddElement(svgLine, _currentLayerName);
        }

        public void DrawCircle(DrawingPoint position, double radius, Guid style)
        {
            var circle = new SvgCircle();
            circle.Position = position;
            circle.Radius = radius;
            circle.Style = _styles[style];
            _svg.AddElement(circle, _currentLayerName);
        }
    }
}
