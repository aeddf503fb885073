namespace QuareTix.Common.Drawing
{
  /// <summary>
  /// Specifies the location of the anchor on the DrawingBounding box rectangle
  /// Top means the top of the element, e.g. the insert point of a text element
  /// is the bottom of the text not the top. (opposite to AutoCad)
  /// </summary>
  public enum ModelDrawingAnchor
  {
    /// <summary>
    /// The values are a 3 x 3 grid: value / 3 is the row (top, middle, bottom) and value % 3 the
    /// column.
    /// </summary>
    TopLeft = 0,
    TopCenter = 1,
    TopRight = 2,
    MiddleLeft = 3,
    MiddleCenter = 4,
    MiddleRight = 5,
    BottomLeft = 6,
    BottomCenter = 7,
    BottomRight = 8
  }
}
