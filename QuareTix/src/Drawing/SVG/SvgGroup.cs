/*
 * Keeps one group's elements in insertion order; SvgFile creates groups on demand, and Draw
 * iterates them.
 */
using System.Collections.Generic;
using QuareTix.Drawing.BasicTypes;

namespace QuareTix.Drawing.SVG
{
  public class SvgGroup
  {
    public List<SvgElement> Elements;

    public SvgGroup()
    {
      this.Elements = new List<SvgElement>();
    }

    public void Add(SvgElement element)
    {
      Elements.Add(element);
    }
  }
}
