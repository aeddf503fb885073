#region Using

using System.Drawing;

#endregion

namespace QuareTix.Drawing.SVG
{
  /// <summary>
  /// Style of SVG element defined from CSS.
  /// </summary>
  public class SvgStyle
  {
    #region Properties
    
    /// <summary>
    /// Gets or sets the color.
    /// </summary>
    /// <value>The color.</value>
    public Color Color { get; set; }

    /// <summary>
    /// FillColor is used only when IsFilled is true; Color is used for pens, brushes and text.
    /// </summary>
    private Color fillColor;
    /// <summary>
    /// Gets or sets the color of the fill.
    /// </summary>
    /// <value>The color of the fill.</value>
    public Color FillColor
    {
      get { return fillColor; }
      set { fillColor = value; }
    }

    /// <summary>
    /// Stroke width in drawing units, converted to float for the pen.
    /// </summary>
    private double width;
    /// <summary>
    /// Gets or sets the width.
    /// </summary>
    /// <value>The width.</value>
    public double Width
    {
      get { return width; }
      set { width = value; }
    }

    /// <summary>
    /// When false, rectangles are outlined only; the fill colour is ignored.
    /// </summary>
    private bool isFilled;
    /// <summary>
    /// Gets or sets a value indicating whether this instance is filled.
    /// </summary>
    /// <value><c>true</c> if this instance is filled; otherwise, <c>false</c>.</value>
    public bool IsFilled
    {
      get { return isFilled; }
      set { isFilled = value; }
    }
    
    /// <summary>
    /// Gets or sets the size of the font.
    /// </summary>
    /// <value>The size of the font.</value>
    public double FontSize { get; set; }

    /// <summary>
    /// Gets or sets the font family.
    /// </summary>
    /// <value>The font family.</value>
    public string FontFamily { get; set; }

    #endregion Properties
  }
}
