#region Using


using QuareTix.Drawing.BasicTypes;

#endregion

namespace QuareTix.Drawing.SVG
{
  /// <summary>
  /// SVG Root element.
  /// </summary>
  public class SvgRootElement : SvgElement
  {
    #region Constants

    /// <summary>
    /// SVG XML Node name.
    /// </summary>
    public const string NodeName = "svg";

    #endregion Constants
    #region Properties

    /// <summary>
    /// Gets the name of the node.
    /// </summary>
    /// <value>The name of the node.</value>
    public override string GetNodeName()
    {
      // The root element has no case in SvgDrawing.Draw; it is held in SvgFile.RootElement, not in
      // a group.
      return NodeName;
    }

    private DrawingRect viewBox;
    /// <summary>
    /// Gets or sets the view box.
    /// </summary>
    /// <value>The view box.</value>
    public DrawingRect ViewBox
    {
      get { return viewBox; }
      set { viewBox = value; }
    }

    #endregion Properties

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="SvgRootElement"/> class.
    /// </summary>
    public SvgRootElement()
    {
      // The view box starts as an empty rectangle rather than null.
      ViewBox = new DrawingRect();
    }

    #endregion Constructors
  }
}
