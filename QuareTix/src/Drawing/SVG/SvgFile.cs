#region Using

using System.Collections.Generic;

using QuareTix.Drawing.BasicTypes;

#endregion

namespace QuareTix.Drawing.SVG
{
  /// <summary>
  /// Holds the elements of a drawing, grouped by id.
  /// </summary>
  public class SvgFile
  {
    public Dictionary<string, SvgGroup> Groups;

    /// <summary>
    /// Gets or sets the root element.
    /// </summary>
    /// <value>The root element.</value>
    public SvgRootElement RootElement { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="SvgFile"/> class.
    /// </summary>
    public SvgFile()
    {
      RootElement = new SvgRootElement();
      Groups = new Dictionary<string, SvgGroup>();
    }

    /// <summary>
    /// The group for a new id is created on first use; elements keep their insertion order within a
    /// group.
    /// </summary>
    public void AddElement(SvgElement element, string groupId)
    {
      if (!Groups.ContainsKey(groupId))
      Groups.Add(groupId, new SvgGroup());
      Groups[groupId].Add(element);
    }
  }
}
