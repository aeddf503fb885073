/*
 * Draws the right value axis of the diagram, which shows temperature, as the mirror image of the
 * left one. The bracket runs along the left edge, the rotated title sits near the right edge, and
 * the numbers are placed to the right of each main tick.
 */
using QuareTix.DiwaCalculations;
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using QuareTix.Common.UnitConversion;

namespace QuareTix.Diwa
{
    internal class YAchseRechts : YAchse
    {
        #region construction
        internal YAchseRechts( DiagramProperties props, Projekt p, Unit einheit )
            : base( props, p, einheit )
        {
        }
        #endregion
        #region overrides
        protected override void DrawInternal()
        {
            // Short top tick, vertical axis line at pixel column zero, short bottom tick.
            _graphics.DrawLine( _properties.AxisPen, _properties.MainTickmarkLength, 0, 0, 0 );
            _graphics.DrawLine( _properties.AxisPen, 0, 0, 0, Height - 1 );
            _graphics.DrawLine( _properties.AxisPen, 0, Height - 1, _properties.MainTickmarkLength, Height - 1 );

            String text = DiwaCalculations.Properties.Resources.rs_Temperatur + " (" + _einheit.Symbol + ")";
            // The title is placed twice the text height in from the right edge and offset
            // downwards by the text width before the rotation by -90 degrees.
            PointF titlePoint = new PointF( Width - 2 * TextExtent( text, false ).Height, TextExtent( text, false ).Width );
            DrawTextRotated( titlePoint, text, -90 );

            // Same rule as the left axis: a last tick above 10 in the user unit means whole
            // numbers, otherwise one decimal.
            String formatHinweis = MainTickmarks.Count > 0 && UnitConvert.ToUserValue( MainTickmarks.Last(), _einheit ) > 10 ? "{0:F0}" : "{0:F1}";
            foreach( Double wert in MainTickmarks )
            {
                PointF tst = new PointF( _properties.MainTickmarkLength, (float)GetY( wert ) );
                PointF tse = new PointF( 0, tst.Y );
                _graphics.DrawLine( _properties.AxisPen, tst, tse );

                Double usrValue = UnitConvert.ToUserValue( wert, _einheit );
                text = String.Format( formatHinweis, usrValue );
                SizeF tsi = TextExtent( text, false );
                // Left-aligned two pixels right of the tick and vertically centred on it.
                titlePoint = new PointF( _properties.MainTickmarkLength + 2, tst.Y - tsi.Height / 2 );
                // Only the bottom edge is checked, so a label near the top may extend above it.
                if( tst.Y + tsi.Height / 2 < Height )
                {
                    DrawText( titlePoint, text, false );
                }
            }
        }
        #endregion
    }
}
