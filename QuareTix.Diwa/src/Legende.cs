/*
 * Draws the diagram legend as one framed box with a row per active data series. Each row shows the
 * series' line sample, a check box and its text. InitDrawInternal rebuilds the entry list from
 * AktiveDatenreihen and derives Height from the entry count, so it has to run before Draw. Entries
 * remember where they were last drawn, and a click is mapped into legend coordinates and offered
 * to them in order, so hit testing uses the positions from the last drawing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using QuareTix.DiwaCalculations;
using QuareTix.Common.UnitConversion;

namespace QuareTix.Diwa
{
  #region Legende

  /// <summary>
  /// Die Legende wird durch drei Eigenschaften definiert: Legendentext, Farbe und linienart
  /// </summary>
  internal class Legende : AbstractDataDiagramEntity
  {
    #region member

    /// <summary>
    /// Row pitch as a multiple of FontLineHeight, used both for the height calculation and for the
    /// row step in DrawInternal.
    /// </summary>
    private const float ZEILEN_ABSTAND = 1.15f;
    private readonly List<LegendeEintrag> _eintraege = new List<LegendeEintrag>();

    #endregion member

    #region public

    internal Legende(DiagramProperties props, Projekt p)
      : base(props, p)
    {
      // Only the width is fixed here; Height depends on the number of entries and is set in
      // InitDrawInternal.
      Width = GuiHelper.ScaleDpi(300, null);
    }

    internal bool ChangeDatenreiheVisible(int sx, int sy)
    {
      // sx and sy are in the parent's coordinates. Subtracting Position gives coordinates in the
      // legend bitmap, which is where the entries drew their check boxes.
      if (!Contains(sx, sy)) return false;
      PointF relPos = new PointF(sx - Position.X, sy - Position.Y);
      foreach (LegendeEintrag eintrag in _eintraege)
      {
        // The first entry whose check box contains the point toggles its series and ends the
        // search, so at most one series changes per click.
        if (eintrag.Toggle(relPos))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// 5 px times Skalierung, recomputed on each access. It sets both the frame's inset from the
    /// bitmap edge and the content's inset inside the frame.
    /// </summary>
    private int _margin
    {
      get
      {
        return MathHelper.Round(5 * _properties.Skalierung);
      }
    }

    protected override void InitDrawInternal()
    {
      ClearEintraege();
      foreach (DiagramData diagramdata in AktiveDatenreihen)
      {
        _eintraege.Add(new LegendeEintrag(diagramdata.Dataseries, diagramdata.Text, diagramdata.Pen, _properties, _projekt));
      };
      // Rows plus 0.45 of a row as padding. For example, 3 entries with FontLineHeight 16 give
      // round(3.45 × 16 × 1.15) = 63, plus 2 × 5 margin, so Height is 73.
      Height = 2 * _margin + MathHelper.Round((_eintraege.Count + 0.45f) * FontLineHeight * ZEILEN_ABSTAND);
    }
    protected override void DrawInternal()
    {
      Rectangle border = new Rectangle(
        _margin,
        _margin,
        Width - 2 * _margin,
        Height - 2 * _margin);
      _graphics.DrawRectangle(_properties.AxisPen, border);

      // The start point is the vertical middle of the first row, because an entry draws its line
      // at that y and places its text half a line higher.
      PointF tPosition = new PointF(border.X + _margin, border.Y + _margin + FontLineHeight / 2);
      foreach (LegendeEintrag eintrag in _eintraege)
      {
        eintrag.Draw(_graphics, tPosition);
        tPosition.Y += ZEILEN_ABSTAND * FontLineHeight;
      }
    }

    #endregion public
    #region private

    private void ClearEintraege()
    {
      _eintraege.Clear();
    }

    #endregion private
  }

  #endregion Legende

  #region LegendeEintrag

  /// <summary>
  /// One legend row. It has no bitmap of its own: Draw takes the legend's Graphics and paints
  /// straight onto it.
  /// </summary>
  internal class LegendeEintrag : AbstractDiagramEntity
  {
    #region member

    string _text;
    Pen _pen;
    QuareTix.DiwaCalculations.Dataseries _datenreihe;

    /// <summary>
    /// Left end of the line sample, set in Draw. The line, the check box and the Toggle hit test
    /// are all derived from it, so Toggle works on the position of the last Draw.
    /// </summary>
    PointF _position;
    #endregion member

    #region constructor

    internal LegendeEintrag(QuareTix.DiwaCalculations.Dataseries datenreihe, string text, Pen pen, DiagramProperties props, Projekt p)
      : base(props, p)
    {
      _text = text;
      _pen = pen;
      _datenreihe = datenreihe;
    }
    #endregion constructor

    #region private

    private PointF LineStart
    {
      get
      {
        return _position;
      }
    }

    private PointF LineEnd
    {
      get
      {
        int lineLength = GuiHelper.ScaleDpi(MathHelper.Round((float)30 * _properties.Skalierung), null);
        return new PointF(_position.X + lineLength, _position.Y);
      }
    }
    private RectangleF CheckboxRect
    {
      get
      {
        // The check box is a square of 14 px × Skalierung, placed 5 px × Skalierung right of the
        // line end and centred on the line's y.
        int checkboxWidth = GuiHelper.ScaleDpi(MathHelper.Round((float)14 * _properties.Skalierung), null);
        return new RectangleF(LineEnd.X + 5 * _properties.Skalierung,
                                LineEnd.Y - checkboxWidth / 2f,
                                checkboxWidth,
                                checkboxWidth);
      }
    }
    #endregion private

    #region internal

    internal void Draw(Graphics g, PointF pos)
    {
      _graphics = g;
      _position = pos;
      _graphics.DrawLine(_pen, LineStart, LineEnd);
      RectangleF tmpCheckboxRect = CheckboxRect;
      _graphics.DrawRectangle(_properties.BlackPen, tmpCheckboxRect.X, tmpCheckboxRect.Y, tmpCheckboxRect.Width, tmpCheckboxRect.Height);
      if (_datenreihe.Visible)
      {
        // The check mark is two thick strokes through points at fixed fractions of the box, drawn
        // only while the series is visible.
        PointF tP1 = new PointF(tmpCheckboxRect.X + 0.2f * tmpCheckboxRect.Width, tmpCheckboxRect.Y + 0.4f * tmpCheckboxRect.Height);
        PointF tP2 = new PointF(tmpCheckboxRect.X + 0.4f * tmpCheckboxRect.Width, tmpCheckboxRect.Y + 0.8f * tmpCheckboxRect.Height);
        PointF tP3 = new PointF(tmpCheckboxRect.X + 0.8f * tmpCheckboxRect.Width, tmpCheckboxRect.Y + 0.2f * tmpCheckboxRect.Height);
        _graphics.DrawLine(_properties.BlackThickPen, tP1, tP2);
        _graphics.DrawLine(_properties.BlackThickPen, tP2, tP3);
      }
      // Text starts 5 px right of the box and half a line above the line's y, so the line runs
      // through the middle of the text.
      PointF tPosition = new PointF(tmpCheckboxRect.Right + 5, _position.Y - FontLineHeight / 2);
      DrawText(tPosition, _text, false);
    }

    internal bool Toggle(PointF relPos)
    {
      RectangleF tmpCheckboxRect = CheckboxRect;
      // Edges are inclusive in the same way as Contains, so a 14 px box at x 40 accepts x from 40
      // to 53.
      bool result = relPos.X >= tmpCheckboxRect.X && relPos.X <= tmpCheckboxRect.X + tmpCheckboxRect.Width - 1 &&
          relPos.Y >= tmpCheckboxRect.Y && relPos.Y <= tmpCheckboxRect.Y + tmpCheckboxRect.Height - 1;
      if (result)
      {
        _datenreihe.Visible = !_datenreihe.Visible;
        // Both the new Visible value and VisibilityChanged stay on the data series; nothing here
        // resets the flag.
        _datenreihe.VisibilityChanged = true;
      }
      return result;
    }
    #endregion internal
  }
  #endregion LegendeEintrag
}
