/*
 * Draws the diagram heading centred across the full width at 1.5 times the default font size. When
 * the project uses the Normalverteilung variant, the heading also shows the Bedarfskennzahl with
 * two decimals. While DataValid is false, a red bold line below the heading asks for a refresh.
 */
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using QuareTix.DiwaCalculations;
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations.Properties;

namespace QuareTix.Diwa
{
  #region Titel

  /// <summary>
  /// Bild ist x-Breit und durch die Schriftskalierung skFactor-hoch
  /// </summary>
  internal class Titel : AbstractDiagramEntity
  {
    #region member

    internal XAchse XAchse { private get; set; }
    internal bool DataValid { private get; set; }

    #endregion member
    #region public

    internal Titel(DiagramProperties props, Projekt p)
      : base(props, p)
    {
      Height = GuiHelper.ScaleDpi(MathHelper.Round(50 * _properties.Skalierung), null);
    }

    protected override void DrawInternal()
    {
      StringBuilder sb = new StringBuilder(Resources.rs_Kapazitaetenschaubild);
       
      // TextColor persists between draws and is set to red for the warning line, so it is reset
      // here first.
      TextColor = Color.Black;

      if (_projekt.Model.Berechnungsvariante == Berechnungsvariante.Normalverteilung)
      {
        double bedarfskennzahl = (_projekt.Berechnungen as Berechnungen_Normalverteilung).Bedarfskennzahl;
        sb.Append(string.Format(" (N = {0:F2})",bedarfskennzahl));
      }

      SizeF tSize = TextExtent(sb.ToString(), Preferences.Configuration.DefaultFontsize * 1.5f);
       // The heading is centred by starting it half the spare width in from the left edge.
       DrawText(new PointF((Width - tSize.Width) / 2, 0), sb.ToString(), Diwa.Preferences.Configuration.DefaultFontsize * 1.5f);

      if (!DataValid)
      {
        sb.Clear();
        sb.Append(Resources.rs_DatenGeaendertBitteAktualisieren);
        tSize = TextExtent(sb.ToString(), (float)Diwa.Preferences.Configuration.DefaultFontsize, true);
        TextColor = Color.Red;
         // Placed at 1.5 × FontLineHeight, just below the heading, which uses a 1.5 times larger
         // font.
         DrawText(new PointF((Width - tSize.Width) / 2, FontLineHeight * 1.5f), sb.ToString(), (float)Preferences.Configuration.DefaultFontsize, true);
      }
    }

    #endregion public
  }

  #endregion Titel
}
