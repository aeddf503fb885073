/*
 * Holds the shared drawing settings of the diagram: a scale factor, a background colour, fixed
 * series colours, and pens and tick lengths whose sizes grow linearly with that factor. One
 * instance is passed to the constructor of every diagram part. Each part reads Skalierung for its
 * font and size calculations and draws with these Pen objects directly, so the same pens are used
 * by many parts.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using QuareTix.DiwaCalculations;

namespace QuareTix.Diwa
{
  /// <summary>
  /// Enthält diverse graphische Einstellungen (Schriftart, Linienart)
  /// </summary>
  internal class DiagramProperties
  {
    #region Member

    /// <summary>
    /// Multiplier applied to pen widths and tick lengths here, and to font sizes and margins in the
    /// diagram parts; 1 gives the unscaled sizes.
    /// </summary>
    internal float Skalierung { get; private set; }

    internal Color BackgroundColor { get; private set; }
    /// <summary>
    /// Pens are created once per instance and shared, so changing a property such as DashStyle on
    /// one affects every part that draws with it.
    /// </summary>
    internal Pen AxisPen { get; private set; }
    internal Pen GridPen { get; private set; }
    internal Pen BlackPen { get; private set; }
    internal Pen BlackThickPen { get; private set; }
    internal readonly Color DefaultTextColor = Color.FromArgb(unchecked(((int)0xFF000000)));

    /// <summary>
    /// The series pens below reuse these colours, so that pens of one kind share a colour, for
    /// example HeizenPen, NutzwaermePen and MarkierungHeizenPen.
    /// </summary>
    internal readonly Color BedarfColor = Color.FromArgb(unchecked((int)0xFF0000FF));
    internal readonly Color HeizenColor = Color.FromArgb(unchecked((int)0xFFE00000));
    internal readonly Color SpeicherColor = Color.FromArgb(unchecked(((int)0xFF008833)));
    internal readonly Color HeizenBereitschaftColor = Color.FromArgb(unchecked((int)0xFFFF4080));
    internal readonly Color HeizenVonVorwaermungColor = Color.FromArgb(unchecked((int)0xFFFF80C0));
    internal readonly Color HeizenVorwaermungColor = Color.FromArgb(unchecked((int)0xFFFF00FF));
    internal Pen BedarfPen { get; private set; }
    internal Pen BedarfMitVerlustenPen { get; private set; }
    internal Pen HeizenPen { get; private set; }
    internal Pen NutzwaermePen { get; private set; }
    internal Pen SpeicherPen { get; private set; }
    internal Pen TemperaturMittelBereitschaftPen { get; private set; }
    internal Pen TemperaturAustrittBereitschaftPen { get; private set; }
    internal Pen MarkierungHeizenPen { get; private set; }
    internal Pen MarkierungSpeicherPen { get; private set; }
    internal Pen HeizenBereitschaftPen { get; private set; }
    internal Pen HeizenVonVorwaermungPen { get; private set; }
    internal Pen HeizenVorwaermungPen { get; private set; }
    internal Pen TemperaturMittelVorwaermungPen { get; private set; }
    internal Pen TemperaturAustrittVorwaermungPen { get; private set; }

    internal int MainTickmarkLength { get; private set; }
    internal int SubTickmarkLength { get; private set; }

    #endregion Member

    #region public

    internal DiagramProperties(float skalierung)
    {
      Skalierung = skalierung;
      AxisPen = new Pen(Color.FromArgb(unchecked(((int)0xFF000000))), 1 * skalierung);
      GridPen = new Pen(Color.FromArgb(unchecked(((int)0xFFAAAAAA))), 1 * skalierung);
      BlackPen = new Pen(Color.FromArgb(unchecked(((int)0xFF000000))), 1 * skalierung);
      BlackThickPen = new Pen(Color.FromArgb(unchecked(((int)0xFF000000))), 2 * skalierung);
      BackgroundColor = Color.FromArgb(unchecked(((int)0xFFFFFFFF)));
      // Width is 2 × skalierung, so 3 px at skalierung 1.5. BedarfPen differs from
      // BedarfMitVerlustenPen only by the dash-dot style.
      BedarfPen = new Pen(BedarfColor, 2 * skalierung);
      BedarfPen.DashStyle = DashStyle.DashDot;

      BedarfMitVerlustenPen = new Pen(BedarfColor, 2 * skalierung);
      HeizenPen = new Pen(HeizenColor, 2 * skalierung);
      HeizenVonVorwaermungPen = new Pen(HeizenVonVorwaermungColor, 2 * skalierung);
      HeizenVorwaermungPen = new Pen(HeizenVorwaermungColor, 2 * skalierung);
      HeizenBereitschaftPen = new Pen(HeizenBereitschaftColor, 2 * skalierung);
      // Same colour and width as HeizenPen; only the dash-dot style set next tells the two apart.
      NutzwaermePen = new Pen(HeizenColor, 2 * skalierung);
      NutzwaermePen.DashStyle = DashStyle.DashDot;
      SpeicherPen = new Pen(SpeicherColor, 2 * skalierung);
      // The Temperatur pens come in pairs: the Mittel pen is solid and the Austritt pen is
      // dash-dot. The Vorwaermung pair uses a different colour from the Bereitschaft pair.
      TemperaturMittelBereitschaftPen = new Pen(Color.FromArgb(unchecked(((int)0xFF000000))), 1 * skalierung);
      TemperaturAustrittBereitschaftPen = new Pen(Color.FromArgb(unchecked(((int)0xFF000000))), 1 * skalierung);
      TemperaturAustrittBereitschaftPen.DashStyle = DashStyle.DashDot;
      TemperaturMittelVorwaermungPen = new Pen(Color.FromArgb(unchecked((int)0xFF666666)), 1 * skalierung);
      TemperaturAustrittVorwaermungPen = new Pen(Color.FromArgb(unchecked((int)0xFF666666)), 1 * skalierung);
      TemperaturAustrittVorwaermungPen.DashStyle = DashStyle.DashDot;
      MarkierungHeizenPen = new Pen(HeizenColor, 1 * skalierung);
      MarkierungSpeicherPen = new Pen(SpeicherColor, 1 * skalierung);
      // Tick lengths are rounded to whole pixels; for example, skalierung 1.2 gives 12 and 6.
      MainTickmarkLength = MathHelper.Round(10 * skalierung);
      SubTickmarkLength = MathHelper.Round(5 * skalierung);
    }

    /// <summary>
    /// Pens are released only when this object is collected, since the class offers no Dispose
    /// method. A part that keeps one of these pens must therefore not use it after this object is
    /// gone.
    /// </summary>
    ~DiagramProperties()
    {
      AxisPen.Dispose();
      GridPen.Dispose();
      BlackPen.Dispose();
      BlackThickPen.Dispose();
      BedarfPen.Dispose();
      BedarfMitVerlustenPen.Dispose();
      HeizenPen.Dispose();
      NutzwaermePen.Dispose();
      SpeicherPen.Dispose();
      TemperaturMittelBereitschaftPen.Dispose();
      TemperaturAustrittBereitschaftPen.Dispose();
      TemperaturMittelVorwaermungPen.Dispose();
      TemperaturAustrittVorwaermungPen.Dispose();
      MarkierungHeizenPen.Dispose();
      MarkierungSpeicherPen.Dispose();
    }

    #endregion public
  }
}
