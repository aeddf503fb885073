/*
 * A dictionary of SVG styles keyed by Guid. AddStyle builds each style from its stroke, fill,
 * width, fill flag and font values before adding it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using QuareTix.Drawing.SVG;

namespace QuareTix.Common.Drawing
{
    public class SvgStyleDictionary : Dictionary<Guid, QuareTix.Drawing.SVG.SvgStyle>
    {
        public void AddStyle(Guid style, Color color, Color fillColor, double width, Boolean isFilled, double fontSize = 0, string fontFamily = "")
        {
            var svgStyle = new QuareTix.Drawing.SVG.SvgStyle();
            svgStyle.Color = color;
            svgStyle.FillColor = fillColor;
            svgStyle.Width = width;
            svgStyle.IsFilled = isFilled;
            svgStyle.FontSize = fontSize;
            svgStyle.FontFamily = fontFamily;
            // Add throws ArgumentException if the Guid is already present.
            Add(style, svgStyle);
        }
    }
}
