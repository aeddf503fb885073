#region Using


using QuareTix.Drawing.BasicTypes;

#endregion

namespace QuareTix.Drawing.SVG
{
  /// <summary>
  /// Base class of an SVG element.
  /// </summary>
  public abstract class SvgElement
  {
    /// <summary>
    /// SVG Element node name.
    /// </summary>
    /// <returns>The XML node name.</returns>
    public abstract string GetNodeName();

    #region Properties

    /// <summary>
    /// Gets or sets the style.
    /// </summary>
    /// <value>The style.</value>
    public SvgStyle Style { get; set; }

    #endregion Properties
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="SvgElement"/> class.
    /// </summary>
    public SvgElement()
    {
      // Every element starts with a non-null style, so drawing code can read Style without a null
      // check.
      Style = new SvgStyle();
    }

    #endregion Constructors
  }
}
