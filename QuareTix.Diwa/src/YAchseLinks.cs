/*
 * Draws the left value axis of the diagram, which shows capacity. A bracket runs along the right
 * edge with short ticks at top and bottom, the title is drawn rotated, and each main tick gets a
 * short line and a number aligned to the left of it.
 */
using QuareTix.DiwaCalculations;
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using QuareTix.Common.UnitConversion;

namespace QuareTix.Diwa
{
    internal class YAchseLinks : YAchse
    {
        #region construction
        internal YAchseLinks( DiagramProperties props, Projekt p, Unit einheit )
            : base( props, p, einheit )
        {
        }
        #endregion
        #region overrides
        protected override void DrawInternal()
        {
            // Short top tick, vertical axis line at the rightmost pixel column, short bottom tick.
            _graphics.DrawLine( _properties.AxisPen, Width - _properties.MainTickmarkLength, 0, Width - 1, 0 );
            _graphics.DrawLine( _properties.AxisPen, Width - 1, 0, Width - 1, Height - 1 );
            _graphics.DrawLine( _properties.AxisPen, Width - 1, Height - 1, Width - _properties.MainTickmarkLength, Height - 1 );

            String text = DiwaCalculations.Properties.Resources.rs_Kapazitaet + " (" + _einheit.Symbol + ")";
            PointF titlePoint = new PointF( 0, TextExtent( text, false ).Width );
            DrawTextRotated( titlePoint, text, -90 );

            // If the last tick, in the user unit, is above 10, labels get no decimals, otherwise
            // one; a last tick of 25 gives labels like 5, a last tick of 2.5 gives 0.5.
            String formatHinweis = MainTickmarks.Count > 0 && UnitConvert.ToUserValue( MainTickmarks.Last(), _einheit ) > 10 ? "{0:F0}" : "{0:F1}";
            foreach( Double wert in MainTickmarks )
            {
                PointF tst = new PointF( Width - _properties.MainTickmarkLength, (float)GetY( wert ) );
                PointF tse = new PointF( Width - 1, tst.Y );
                _graphics.DrawLine( _properties.AxisPen, tst, tse );

                Double usrValue = UnitConvert.ToUserValue( wert, _einheit );
                text = String.Format( formatHinweis, usrValue );
                SizeF tsi = TextExtent( text, false );
                // Right-aligned two pixels left of the tick and vertically centred on it.
                titlePoint = new PointF( Width - _properties.MainTickmarkLength - 2 - tsi.Width, tst.Y - tsi.Height / 2 );
                // Labels are drawn only if they fit completely between the top and bottom edges.
                if( tst.Y + tsi.Height / 2 < Height && tst.Y - tsi.Height / 2 > 0 )
                {
                    DrawText( titlePoint, text, false );
                }
            }
        }
        #endregion
    }
}
