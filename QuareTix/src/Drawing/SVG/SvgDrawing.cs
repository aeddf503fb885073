/*
 * Renders an SvgFile onto a GDI+ Graphics surface and measures text using the same font rules.
 * Draw walks each group's element list and dispatches on the element's node name to a per-shape
 * routine; any other name throws. Each routine creates its own pen, brush, font or path and
 * disposes of it before returning. Rotated text changes g's transform and then resets it, so g is
 * left with the identity transform afterwards.
 */
#region Using

using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using QuareTix.Drawing.BasicTypes;

#endregion

namespace QuareTix.Drawing.SVG
{
  /// <summary>
  /// Represents an SVG Drawing
  /// </summary>
  public class SvgDrawing
  {
    #region Draw

    /// <summary>
    /// Draws the specified graphics.
    /// </summary>
    /// <param name="g">The g.</param>
    /// <param name="svg">The SVG file to draw.</param>
    public void Draw(Graphics g, SvgFile svg)
    {
      // Within a group, elements are drawn in list order, so later elements paint over earlier
      // ones.
      foreach (var group in svg.Groups)
        foreach (var element in group.Value.Elements)
        {
          switch (element.GetNodeName())
          {
            case SvgRectangle.NodeName:
              DrawRectangle(g, element as SvgRectangle);
              break;

           case SvgLine.NodeName:
              DrawLine(g, element as SvgLine);
              break;

            case SvgText.NodeName:
              DrawText(g, element as SvgText);
              break;

            case SvgCircle.NodeName:
              DrawCircle(g, element as SvgCircle);
              break;

            default:
              // A node name with no case here, such as the root "svg", aborts the loop; elements
              // already drawn stay on g.
              throw (new Exception("Unknown SVG element: " + element.GetNodeName()));
          }
      }
    }

    #endregion Draw

    #region DrawText

    private void DrawText(Graphics g, SvgText svgText)
    {
      // Bold is chosen only when the family name contains "Bold" (case-sensitive). The full family
      // string is still passed to Font unchanged, and TextExtent applies the same rule.
      FontStyle fs = svgText.Style.FontFamily.Contains("Bold") ? FontStyle.Bold : FontStyle.Regular;
      using (Font font = new Font(svgText.Style.FontFamily, (float)svgText.Style.FontSize, fs))
      {
        if (svgText.Rotation != 0)
        {
          // The origin is shifted by the measured size so the rotated text box starts at Position.
          // At -90 or 270 the text runs upward, so a 40-wide string at (10,100) starts at (10,140)
          // and ends at y 100. At 90 it runs downward and its height extends to the left, hence
          // the x shift. Other angles get no correction.
          SizeF size = g.MeasureString(svgText.Text, font);
          if (svgText.Rotation == -90 || svgText.Rotation == 270)
            g.TranslateTransform((float)svgText.Position.X, (float)svgText.Position.Y + size.Width);
          else if (svgText.Rotation == 90)
            g.TranslateTransform((float)svgText.Position.X + size.Height, (float)svgText.Position.Y);
          else
            g.TranslateTransform((float)svgText.Position.X, (float)svgText.Position.Y);
          // The rotation is in degrees; because y points down, a positive angle turns clockwise on
          // screen.
          g.RotateTransform(svgText.Rotation);
          using (SolidBrush brush = CreateSolidBrush(svgText.Style))
            g.DrawString(svgText.Text, font, brush, 0, 0);
          // Undoes both the translate and the rotate so that the next element is drawn
          // untransformed.
          g.ResetTransform();
        }
        else
        {
          // Unrotated text goes through TextRenderer instead. Position is rounded to whole pixels,
          // and white is passed as the back colour.
          System.Windows.Forms.TextRenderer.DrawText(g, svgText.Text, font,
            new Point(Convert.ToInt32(svgText.Position.X), Convert.ToInt32(svgText.Position.Y)),
            svgText.Style.Color, Color.White);
        }
      }
    }

    #endregion DrawText

    #region DrawLine

    private void DrawLine(Graphics g, SvgLine element)
    {
      using (Pen pen = CreatePen(element.Style))
        g.DrawLine(pen, (float)element.StartPoint.X, (float)element.StartPoint.Y, (float)element.EndPoint.X, (float)element.EndPoint.Y);
    }

    #endregion DrawLine

    #region DrawRectangle

    private void DrawRectangle(Graphics g, SvgRectangle element)
    {
      using (Pen pen = CreatePen(element.Style))
      using (GraphicsPath path = new GraphicsPath())
      {
        // A zero radius on one axis takes the other axis's value: CX 0 and CY 5 give 5 by 5
        // corners, while both zero give square corners.
        double r_x = element.RadiusEdge.CX;
        double r_y = element.RadiusEdge.CY;
        if (element.RadiusEdge.CX == 0)
          r_x = element.RadiusEdge.CY;
        if (element.RadiusEdge.CY == 0)
          r_y = element.RadiusEdge.CX;
        // Corner arcs are added only when both radii are positive; otherwise the four edge lines
        // alone form a square-cornered outline. Edges and arcs follow in drawing order, clockwise
        // from the top edge, so the outline runs once round.
        bool rounded = r_x > 0 && r_y > 0;
        // Each edge is inset by the radius at both ends so that it meets the adjacent arc. Each
        // arc's box is 2r wide in the corner, starting at 270° (top) and sweeping 90° clockwise.
        path.AddLine((float)(element.Rectangle.Left + r_x), (float)(element.Rectangle.Top), (float)(element.Rectangle.Right - r_x), (float)(element.Rectangle.Top));
        if (rounded)
          path.AddArc((float)(element.Rectangle.Right - r_x * 2), (float)(element.Rectangle.Top), (float)(r_x * 2), (float)(r_y * 2), 270, 90);
        path.AddLine((float)(element.Rectangle.Right), (float)(element.Rectangle.Top + r_y), (float)(element.Rectangle.Right), (float)(element.Rectangle.Bottom - r_y));
        if (rounded)
          path.AddArc((float)(element.Rectangle.Right - r_x * 2), (float)(element.Rectangle.Bottom - r_y * 2), (float)(r_x * 2), (float)(r_y * 2), 0, 90);
        path.AddLine((float)(element.Rectangle.Right - r_x), (float)(element.Rectangle.Bottom), (float)(element.Rectangle.Left + r_x), (float)(element.Rectangle.Bottom));
        if (rounded)
          path.AddArc((float)(element.Rectangle.Left), (float)(element.Rectangle.Bottom - r_y * 2), (float)(r_x * 2), (float)(r_y * 2), 90, 90);
        path.AddLine((float)(element.Rectangle.Left), (float)(element.Rectangle.Bottom - r_y), (float)(element.Rectangle.Left), (float)(element.Rectangle.Top + r_y));
        if (rounded)
          path.AddArc((float)(element.Rectangle.Left), (float)(element.Rectangle.Top), (float)(r_x * 2), (float)(r_y * 2), 180, 90);
        path.CloseFigure();

        // The fill is painted before the outline, so the pen stroke stays fully visible on top of
        // it.
        if (element.Style.IsFilled)
        {
          using (SolidBrush brush = new SolidBrush(element.Style.FillColor))
            g.FillPath(brush, path);
        }
        g.DrawPath(pen, path);
      }
    }

    #endregion DrawRectangle

    #region DrawCircle

    private void DrawCircle(Graphics g, SvgCircle element)
    {
      using (Pen pen = CreatePen(element.Style))
      {
        // This is the bounding square of side 2·Radius centred on Position: Position (50,50) with
        // Radius 10 gives a box at (40,40) sized 20×20. Only the outline is drawn, and IsFilled is
        // not read.
        var rectangle = new RectangleF(new PointF((float)(element.Position.X - element.Radius), (float)(element.Position.Y - element.Radius)), new SizeF((float)(element.Radius * 2), (float)(element.Radius * 2)));
        g.DrawEllipse(pen, rectangle);
      }
    }

    #endregion DrawCircle
    
    #region CreatePen

    private Pen CreatePen(SvgStyle style)
    {
      // Width is used directly as the pen width in g's current units.
      return new Pen(style.Color, (float)style.Width);
    }

    #endregion CreatePen

    #region CreateSolidBrush

    private SolidBrush CreateSolidBrush(SvgStyle style)
    {
      // The brush uses the stroke Color, not FillColor; it serves for rotated text.
      return new SolidBrush(style.Color);
    }

    #endregion CreateSolidBrush

    #region TextExtent

    /// <summary>
    /// Calculates the text extent, basically returns the size of the text rendered in this context.
    /// </summary>
    /// <param name="txt">The text to measure.</param>
    /// <param name="style">The style giving font family and size.</param>
    /// <returns>The size of the rendered text.</returns>
    public DrawingSize TextExtent(string txt, SvgStyle style)
    {
      FontStyle fs = style.FontFamily.Contains("Bold") ? FontStyle.Bold : FontStyle.Regular;
      using (Font font = new Font(style.FontFamily, (float)style.FontSize, fs))
      {
        // TextRenderer measures in whole pixels, and that integer size is returned as a
        // DrawingSize.
        Size s = System.Windows.Forms.TextRenderer.MeasureText(txt, font);
        return new DrawingSize(s.Width, s.Height);
      }
    }

    #endregion TextExtent    
  }
}
