/*
 * Paints the plot area between the axes. DrawInternal draws grid lines at the main ticks of the X
 * axis and the left Y axis and a frame, then each active data series as a line, then the storage
 * messages and minimum capacity markers on top. Series points are mapped through the shared XAchse
 * and the Y axis that each DiagramData carries. The XAchse property must be assigned before
 * drawing, and nothing at all is drawn while the calculation step is NichtDefiniert.
 */
using QuareTix.DiwaCalculations;
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using QuareTix.Common.UnitConversion;

namespace QuareTix.Diwa
{
    internal class Zeichenflaeche : AbstractDataDiagramEntity
    {
        #region properties
        /// <summary>
        /// Write-only from outside; DrawInternal reads it for tick positions, index range and x
        /// mapping.
        /// </summary>
        internal XAchse XAchse { private get; set; }
        #endregion
        #region construction
        internal Zeichenflaeche( DiagramProperties props, Projekt p )
            : base( props, p )
        {
        }
        #endregion
        #region private functions
        private void DrawGitterlinien()
        {
            Point p1 = new Point( 0, 0 );
            Point p2 = new Point( 0, Height );
            foreach( Int32 xwert in XAchse.MainTickmarks )
            {
                // X ticks are pixel positions that include the axis' left margin, so it is
                // subtracted: a tick at 120 with a margin of 50 lands at 70.
                p1.X = xwert - XAchse.LeftMargin;
                p2.X = p1.X;
                _graphics.DrawLine( _properties.GridPen, p1, p2 );
            }
            p1.X = 0; p2.X = Width;
            foreach( Double wert in YAchseLinks.MainTickmarks )
            {
                // Y grows downwards, so the line is measured up from the bottom: height 300, value
                // 100 and 2 pixels per value give y = 100.
                p1.Y = this.Height - MathHelper.Round( wert * YAchseLinks.PixelProWert );
                p2.Y = p1.Y;
                _graphics.DrawLine( _properties.GridPen, p1, p2 );
            }
            // Umrandung
            _graphics.DrawRectangle( _properties.GridPen, new Rectangle( 0, 0, Width - 1, Height - 1 ) );
        }
        private void DrawChart( DiagramData data )
        {
            // Hidden series are skipped entirely.
            if( !data.Dataseries.Visible ) return;

            Dataseries ds = data.Dataseries;
            Pen p = data.Pen;
            YAchse yAchse = data.YAchse;

            GraphicsPath path = new GraphicsPath();
            Int32 start = XAchse.StartIndex;
            Int32 stopp = XAchse.StoppIndex;
            // The first visible sample seeds the previous point; the loop increments before use,
            // so StoppIndex itself is included.
            Int32 lastY = yAchse.GetY( ds.Data[start] );
            Int32 lastX = XAchse.GetX( start );
            Boolean lastDsHasValue = !Double.IsNaN( ds.Data[start] );
            while( start < stopp )
            {
                start++;
                Int32 newX = XAchse.GetX( start );
                // Samples that fall on the same pixel column as the previous one are skipped, so
                // only the first sample of each column is used; if indices 5 and 6 both map to x =
                // 40, index 6 is ignored.
                if( newX != lastX )
                {
                    Int32 newY = yAchse.GetY( ds.Data[start] );
                    Boolean newDsHasValue = !Double.IsNaN( ds.Data[start] );
                    // NaN marks a missing value: a segment is added only when both ends have
                    // values, but the previous point still moves on.
                    if( lastDsHasValue && newDsHasValue ) path.AddLine( lastX, lastY, newX, newY );
                    lastX = newX;
                    lastY = newY;
                    lastDsHasValue = newDsHasValue;
                }
            }
            // All segments are drawn in one call, then the path is disposed.
            _graphics.DrawPath( p, path );
            path.Dispose();
        }
        private void DrawMeldungen()
        {
            Model model = _projekt.Model;

            if( model.Heizen.Systemtyp == Systemtyp.Speichersystem )
            {
                Func<Berechnungsschritt, Boolean> istHeizenOderSpeicher = b => ( b == Berechnungsschritt.Heizen || b == Berechnungsschritt.Speicher );
                if( istHeizenOderSpeicher( _profile.Berechnungsschritt ) )
                {
                    // Daily standby losses are divided by the seconds per day, giving a per-second
                    // figure compared with the charging power below.
                    Double stbv = Speicher.StandardStandbyVerluste( model.Heizen.Bereitschaft.Volumen.SIValue, model.Heizen.Bereitschaft.SpeicherTemperatur.SIValue ) / DiwaKonstanten.SekundenProTag;
                    Double leistung = model.Heizen.Bereitschaft.Leistung.SIValue;
                    // 172800 seconds are 48 hours, the same 48 that fills the message text further
                    // down.
                    Boolean istStopp = _profile.Heizlinie.BedarfMitVerlusten.StopTime >= 172800;

                    // Only the first matching case shows its message, and each one returns, so no
                    // minimum capacity markers are drawn while a message is shown.
                    if( model.Heizen.Bereitschaft.IterationAbgebrochen && leistung == 0 && !model.Heizen.LeistungFix )
                    {
                        DrawLabel( new PointF( 100, 100 ), DiwaCalculations.Properties.Resources.rs_KeineLeistungGefundenErklaerung, true );
                        return;
                    }
                    else if( stbv >= leistung )
                    {
                        DrawLabel( new PointF( 100, 100 ), DiwaCalculations.Properties.Resources.rs_SpeicherKannMitDieserLeistungNieDurchgeladenWerten, true );
                        return;
                    }
                    else if( istStopp )
                    {
                        DrawLabel( new PointF( 100, 100 ), string.Format( DiwaCalculations.Properties.Resources.rs_SpeicherKannMitDieserLeistungNachXStundenNieDurchgeladenWerten, 48 ), true );
                        return;
                    }
                }
            }

            if( model.Heizen.Systemtyp == Systemtyp.Speichersystem )
            {
                Func<Berechnungsschritt, Boolean> istHeizenOderSpeicher = b => ( b == Berechnungsschritt.Heizen || b == Berechnungsschritt.Speicher );
                if( istHeizenOderSpeicher( _profile.Berechnungsschritt ) && _profile.Heizlinie.Minimalkapazitaet.IstWert > 0 )
                {
                    // The marker is in the heating colour when the minimum is undercut, black
                    // otherwise, and black as well when the minimum is judged not relevant.
                    Color minKapColor = _profile.Heizlinie.Minimalkapazitaet.Unterschritten ? _properties.HeizenColor : Color.Black;
                    Minimalkapazitaet mk = _profile.Heizlinie.Minimalkapazitaet;
                    String mkTxt = UnitConvert.ToUserValueAndUnitWithDecimalPlaces( mk.Wert, Quantity.ThermischeEnergie, 1 ); // nicht ToUserValue, da das eine Zeitangabe fuer die Kapazitaet zurueckgibt
                    String txt = "minQ = " + mkTxt;
                    if( ModelHelper.MinKapNichtRelevant( _projekt ) )
                    {
                        txt += Environment.NewLine + TextHelper.KK( DiwaCalculations.Properties.Resources.rs_nichtRelevant );
                        minKapColor = Color.Black;
                    }
                    // The marker is a vertical line at the sample's x position from the demand
                    // value up to demand plus capacity, with 5-pixel caps across both ends.
                    Int32 iX = XAchse.GetX( mk.Index );
                    Int32 iY1 = YAchseLinks.GetY( mk.IstBedarf );
                    Int32 iY2 = YAchseLinks.GetY( mk.IstBedarf + mk.Wert );
                    Pen mm = new Pen( minKapColor, _properties.HeizenPen.Width );
                    _graphics.DrawLine( mm, iX, iY1, iX, iY2 );

                    PointF rst = new PointF( iX - 5, iY1 );
                    PointF ren = new PointF( iX + 5, iY1 );
                    _graphics.DrawLine( mm, rst, ren );
                    rst = new PointF( iX - 5, iY2 );
                    ren = new PointF( iX + 5, iY2 );
                    _graphics.DrawLine( mm, rst, ren );
                    SizeF textSize = TextExtent( txt, true );
                    // The text starts 10 pixels right of the marker but is pulled back to stay 3
                    // pixels inside the right edge; width 400, text width 80, marker at 350 gives
                    // min(360, 317) = 317.
                    Single tx = Math.Max( 3, Math.Min( iX + 10, Width - textSize.Width - 3 ) );
                    // The text sits above the upper cap but never above the top edge.
                    Single ty = Math.Max( 0, iY2 - textSize.Height );
                    // The text colour is reset right after drawing so later text keeps the default
                    // colour.
                    TextColor = minKapColor;
                    DrawText( new PointF( tx, ty ), txt, true );
                    TextColor = _properties.DefaultTextColor;
                }
            }

            // A second marker for the storage line, drawn only in the Speicher step, in a lighter
            // shade of the storage colour and with its text at the lower cap.
            if( model.Heizen.Systemtyp == Systemtyp.Speichersystem && _profile.Berechnungsschritt == Berechnungsschritt.Speicher && _profile.HeizlinieSpeicher.Minimalkapazitaet.IstWert > 0 )
            {
                Minimalkapazitaet mk = _profile.HeizlinieSpeicher.Minimalkapazitaet;
                Int32 iX = XAchse.GetX( mk.Index );
                Int32 iY1 = YAchseLinks.GetY( mk.IstBedarf );
                Int32 iY2 = YAchseLinks.GetY( mk.IstBedarf + mk.Wert );
                Pen mm = new Pen( GuiHelper.ColorTwoThirds( _properties.SpeicherColor ), _properties.SpeicherPen.Width );
                _graphics.DrawLine( mm, iX, iY1, iX, iY2 );

                PointF rst = new PointF( iX - 5, iY1 );
                PointF ren = new PointF( iX + 5, iY1 );
                _graphics.DrawLine( mm, rst, ren );
                rst = new PointF( iX - 5, iY2 );
                ren = new PointF( iX + 5, iY2 );
                _graphics.DrawLine( mm, rst, ren );
                String mkTxt = UnitConvert.ToUserValueAndUnitWithDecimalPlaces( mk.Wert, Quantity.ThermischeEnergie, 1 ); // nicht ToUserValue, da das eine Zeitangabe fuer die Kapazitaet zurueckgibt
                String txt = "minQ = " + mkTxt;
                SizeF textSize = TextExtent( txt, true );
                Single tx = Math.Max( 3, Math.Min( iX + 10, Width - textSize.Width - 3 ) );
                Int32 ty = iY1;
                TextColor = _properties.SpeicherColor;
                DrawText( new PointF( tx, ty ), txt, true );
                TextColor = _properties.DefaultTextColor;
            }
        }

        #endregion
        #region overrides
        protected override void DrawInternal()
        {
            // Without a defined calculation step not even the grid is drawn.
            if( _profile.Berechnungsschritt == Berechnungsschritt.NichtDefiniert ) return;
            DrawGitterlinien();

            // Grid first and messages last, so series lie over the grid and markers over the
            // series.
            foreach( DiagramData data in AktiveDatenreihen )
            {
                DrawChart( data );
            }
            DrawMeldungen();
        }
        #endregion
    }
}
