#region Using

using System.Drawing;

using QuareTix.Drawing.BasicTypes;

#endregion

namespace QuareTix.Drawing.SVG
{
  /// <summary>
  /// SVG implementation of a GDI+ rectangle.
  /// </summary>
  public class SvgRectangle : SvgElement
  {
    #region Constants

    /// <summary>
    /// XML Node name.
    /// </summary>
    public const string NodeName = "rect";

    #endregion Constants
    #region Properties

    /// <summary>
    /// Gets or sets the rectangle.
    /// </summary>
    /// <value>The rectangle.</value>
    public DrawingRect Rectangle { get; set; }

    /// <summary>
    /// Corner radii of a rounded rectangle: CX is horizontal and CY vertical; zero on both axes
    /// means square corners.
    /// </summary>
    public DrawingSize RadiusEdge { get; set; }

    #endregion Properties

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="SvgRectangle"/> class.
    /// </summary>
    public SvgRectangle()
    {
      // Both values start non-null so DrawRectangle can read them without checks.
      Rectangle = new DrawingRect();
      this.RadiusEdge = new DrawingSize();
    }

    #endregion Constructors

    #region SvgElement

    public override string GetNodeName()
    {
      return NodeName;
    }

    #endregion SvgElement
  }
}
