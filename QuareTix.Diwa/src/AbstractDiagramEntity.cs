/*
 * Each diagram part paints itself into its own offscreen bitmap, which is then copied onto a
 * parent surface. Callers run InitDraw first, where subclasses compute layout such as Width,
 * Height or tick lists in InitDrawInternal. Draw then rebuilds the bitmap at the current size,
 * lets DrawInternal paint through the protected _graphics, and draws the result at Position. The
 * text helpers share one font rule: the configured font name, a size multiplied by the shared
 * Skalierung, and an optional bold style. Text extents are measured without _graphics, so they
 * work before any bitmap exists.
 */
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using QuareTix.DiwaCalculations;
using System.Runtime.InteropServices;

namespace QuareTix.Diwa
{
  #region AbstractDiagramEntity

  internal abstract class AbstractDiagramEntity
  {
    #region member

    /// <summary>
    /// Recreated on every Draw call, so its size follows the Width and Height current at that
    /// moment.
    /// </summary>
    private Bitmap _bitmap;
    /// <summary>
    /// Drawing surface for DrawInternal. It targets _bitmap after CreateBitmap, but LegendeEintrag
    /// replaces it with the legend's surface so that the inherited text helpers paint there.
    /// </summary>
    protected Graphics _graphics;
    /// <summary>
    /// Top-left corner in the parent's coordinates. It is the target point of Draw and the origin
    /// of the Contains hit test.
    /// </summary>
    internal Point Position { get; set; }
    internal int Width { get; set; }
    internal int Height { get; set; }
    internal Color TextColor { get; set; }

    protected Projekt _projekt;
    protected Profile _profile;


    #endregion member

    #region public

    internal AbstractDiagramEntity(DiagramProperties props, Projekt p)
    {
      _properties = props;
      _projekt = p;
      _profile = p.Profile;
      TextColor = Color.Black;

      // Loaded from the configured image folder for every instance, legend entries included, and
      // used by DrawAchtung.
      _achtung = new Bitmap(System.IO.Path.Combine(Preferences.ImageFolder, "Achtung.png"));
    }


    ~AbstractDiagramEntity()
    {
      DisposeBitmap();
      if (_achtung != null)
      {
        _achtung.Dispose();
      }
    }

    private void DisposeBitmap()
    {
      if (_graphics != null)
      {
        _graphics.Dispose();
      }
      if (_bitmap != null)
      {
        _bitmap.Dispose();
      }
    }

    [DllImport("gdi32.dll")]
    static extern bool BitBlt(IntPtr hdcDest, int xDest, int yDest, int w, int h, IntPtr hdcSrc, int xSrc, int ySrc, uint raster);

    private void CreateBitmap()
    {
      // The previous bitmap and its Graphics are released first, since each Draw allocates fresh
      // ones.
      DisposeBitmap();
      // A zero or negative size, for example before a subclass sets Height, falls back to a 1x1
      // bitmap because Bitmap rejects such dimensions.
      if (Width <= 0 || Height <= 0)
      {
        _bitmap = new Bitmap(1, 1);
      }
      else
      {
        _bitmap = new Bitmap(Width, Height);
      }
      _graphics = Graphics.FromImage(_bitmap);
      _graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
      _graphics.SmoothingMode = SmoothingMode.AntiAlias;
      _graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
      _graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
      // Clearing to the shared background colour gives every part the same fill wherever it draws
      // nothing.
      _graphics.Clear(_properties.BackgroundColor);
    }

    protected virtual void InitDrawInternal()
    {
    }

    /// <summary>
    /// Zeichnung aktualisieren
    /// </summary>
    protected virtual void DrawInternal()
    {
    }

    #region Spezialisierungen für das DiagramDraw

    /// <summary>
    /// Line height at the default font size with Skalierung applied, measured on a sample
    /// containing a capital and a descender. Legende and Titel use it for row spacing.
    /// </summary>
    protected float FontLineHeight
    {
      get
      {
        return TextExtent("Wq", false).Height;
      }
    }

    protected void DrawText(PointF position, string text, bool fett = false)
    {
      DrawText(position, text, (float)Preferences.Configuration.DefaultFontsize, fett);
    }

    protected void DrawLabel(PointF position, string text, bool fett = false)
    {
      // Like DrawText, but with a fixed PapayaWhip fill and a gray one-pixel frame around the
      // measured text box, at the default font size.
      StringFormat sf = new StringFormat();
      SolidBrush brush = new SolidBrush(TextColor);
      SolidBrush backgroundbrush = new SolidBrush(Color.PapayaWhip);
      Font drawFont = GetFont(Preferences.Configuration.DefaultFontsize, fett);
      SizeF textSize = _graphics.MeasureString(text, drawFont, position, sf);
      RectangleF textBackgroundRect = new RectangleF(position, textSize);
      Pen p = new Pen(Color.Gray, 1);

      _graphics.FillRectangle(backgroundbrush, textBackgroundRect);
      _graphics.DrawString(text, drawFont, brush, position);
      _graphics.DrawRectangle(p, textBackgroundRect.Left, textBackgroundRect.Top, textBackgroundRect.Width, textBackgroundRect.Height);

      p.Dispose();
      drawFont.Dispose();
      brush.Dispose();
      sf.Dispose();
      backgroundbrush.Dispose();
    }
    private Font GetFont(float fontsize, bool fett = false)
    {
      if (fett)
        return new Font(Preferences.Configuration.DefaultFontname, fontsize * _properties.Skalierung, FontStyle.Bold);
      else
        return new Font(Preferences.Configuration.DefaultFontname, fontsize * _properties.Skalierung, FontStyle.Regular);
    }

    protected void DrawText(PointF position, string text, float fontsize, bool fett = false)
    {
      StringFormat sf = new StringFormat();
      SolidBrush brush = new SolidBrush(TextColor);
      SolidBrush backgroundbrush = new SolidBrush(Color.FromArgb(unchecked((int)0xFFFFFFFF)));
      Font drawFont = GetFont(fontsize, fett);
      // The text box is measured at the draw position and filled before the string is drawn, so
      // the text stays readable over lines already drawn beneath it.
      SizeF textSize = _graphics.MeasureString(text, drawFont, position, sf);
      RectangleF textBackgroundRect = new RectangleF(position, textSize);

      _graphics.FillRectangle(backgroundbrush, textBackgroundRect);
      _graphics.DrawString(text, drawFont, brush, position);

      drawFont.Dispose();
      brush.Dispose();
      sf.Dispose();
      backgroundbrush.Dispose();
    }


    protected void DrawTextRightAligned(PointF position, string text, bool fett = false)
    {
      DrawTextRightAligned(position, text, (float)Preferences.Configuration.DefaultFontsize, fett);
    }
    protected void DrawTextRightAligned(PointF position, string text, float fontsize, bool fett = false)
    {
      StringFormat sf = new StringFormat();
      sf.Alignment = StringAlignment.Far;
      SolidBrush brush = new SolidBrush(TextColor);
      SolidBrush backgroundbrush = new SolidBrush(Color.FromArgb(unchecked((int)0xFFFFFFFF)));
      Font drawFont;
      if (fett)
        drawFont = new Font(Preferences.Configuration.DefaultFontname, fontsize * _properties.Skalierung, FontStyle.Bold);
      else
        drawFont = new Font(Preferences.Configuration.DefaultFontname, fontsize * _properties.Skalierung, FontStyle.Regular);

      SizeF textSize = _graphics.MeasureString(text, drawFont, position, sf);
      RectangleF textBackgroundRect = new RectangleF(position, textSize);
      // Shifting the box left by its own width makes the filled area end at position.X. For
      // example, 40 px wide text at x = 100 gets a box from 60 to 100.
      textBackgroundRect.X -= textBackgroundRect.Width;

      _graphics.FillRectangle(backgroundbrush, textBackgroundRect);
      _graphics.DrawString(text, drawFont, brush, position);

      drawFont.Dispose();
      brush.Dispose();
      sf.Dispose();
      backgroundbrush.Dispose();
    }

    protected void DrawTextRotated(PointF position, string text, float winkel)
    {
      // Translating, rotating and translating back turns the drawing by winkel degrees around
      // position itself rather than around the bitmap origin.
      _graphics.TranslateTransform(position.X, position.Y);
      _graphics.RotateTransform(winkel);
      _graphics.TranslateTransform(-position.X, -position.Y);
      DrawText(position, text, false);
      // ResetTransform clears every transform on _graphics, including any that a caller set before
      // this call.
      _graphics.ResetTransform();
    }

    protected System.Drawing.SizeF TextExtent(string text, bool fett = false)
    {
      return TextExtent(text, (float)Preferences.Configuration.DefaultFontsize, fett);
    }
    protected SizeF TextExtent(string text, float fontsize, bool fett = false)
    {
      PointF point = new PointF(0.0f, 0.0f);
      StringFormat sf = new StringFormat();
      Font drawFont;
      if (fett)
        drawFont = new Font(Preferences.Configuration.DefaultFontname, fontsize * _properties.Skalierung, FontStyle.Bold);
      else
        drawFont = new Font(Preferences.Configuration.DefaultFontname, fontsize * _properties.Skalierung, FontStyle.Regular);

      // Measuring on a throwaway bitmap lets layout code such as Legende.InitDrawInternal get
      // sizes before CreateBitmap has created _graphics.
      Bitmap tBitmap = new Bitmap(100, 100);
      Graphics tGraphics = Graphics.FromImage(tBitmap);
      SizeF textSize = tGraphics.MeasureString(text, drawFont, point, sf);
      RectangleF textBounds = new RectangleF(point, textSize);
      tGraphics.Dispose();
      tBitmap.Dispose();

      sf.Dispose();

      return new SizeF(textBounds.Width, textBounds.Height);
    }

    private readonly Bitmap _achtung;
    protected void DrawAchtung(PointF p)
    {
      // The image is a square of side AchtungZeileHeight, with its left edge at p.X and centred
      // vertically on p.Y.
      _graphics.DrawImage(_achtung, p.X, p.Y - AchtungZeileHeight / 2, AchtungZeileHeight, AchtungZeileHeight);
    }
    protected float AchtungZeileHeight
    {
      get
      {
        return 1.5f * FontLineHeight * _properties.Skalierung;
      }
    }
    #endregion

    #endregion public

    #region internal

    /// <summary>
    /// Inclusive pixel test against the entity's rectangle in parent coordinates. With Position.X
    /// 10 and Width 5, columns 10 to 14 hit and column 15 does not.
    /// </summary>
    internal bool Contains(int sx, int sy)
    {
      if (sx < Position.X) return false;
      if (sx > Position.X + Width - 1) return false;
      if (sy < Position.Y) return false;
      if (sy > Position.Y + Height - 1) return false;
      return true;
    }

    internal void InitDraw()
    {
      InitDrawInternal();
    }
    internal void Draw(Graphics parentGraphics)
    {
      CreateBitmap();
      DrawInternal();
      // The bitmap is copied at Position, so DrawInternal works in local coordinates with (0, 0)
      // at the entity's top-left corner.
      parentGraphics.DrawImage(_bitmap, Position);
    }

    protected DiagramProperties _properties;
    #endregion internal
  }
  #endregion AbstractDiagramEntity
}
