/*
 * Maps a window of the demand profile's time range onto pixels and draws the horizontal time axis
 * with labelled ticks. The window starts at StartTime and spans _rangeStufe tenths of the whole
 * data range. The Move methods and SetRange change the window, and CheckRange clamps it to the
 * data; MoveBack, MoveFastBack and InitDrawInternal run CheckRange. InitDrawInternal must run
 * before StartIndex, StoppIndex, GetX or GetTime is used, since it sets the sample interval, the
 * pixels per time unit and the tick positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using QuareTix.DiwaCalculations;
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations.Properties;

namespace QuareTix.Diwa
{
  #region XAchse

  internal class XAchse : AbstractDiagramEntity
  {
    #region member

    public List<int> MainTickmarks { get; private set; }
    public int StartTime { get; private set; }

    public int LeftMargin { get; set; }
    public int RightMargin { get; set; }

    private int _mainTickInterval;
    private double _pixelProZeit;
    private int _intervall;
    private int _rangeStufe;
    private int _stopTime;

    public int PixelRange
    {
      get
      {
        return Width - LeftMargin - RightMargin;
      }
    }

    #endregion member
    #region public

    public XAchse(DiagramProperties props, Projekt p)
      : base(props, p)
    {
      Height = GuiHelper.ScaleDpi(MathHelper.Round(50 * _properties.Skalierung), null);
      ResetScaling();
      _mainTickInterval = 0;
      MainTickmarks = new List<int>();
    }

    private void CheckRange()
    {
      // A start past the data end is pulled back by one window length, and the clamp that follows
      // keeps it at or after the data start. For example, data from 0 to 86400 with a window of
      // 43200 and a start of 90000 ends up at 43200 to 86400.
      if (StartTime > _stoppzeitDatenreihen)
      {
        StartTime = _stoppzeitDatenreihen - GetRange();
      }
      StartTime = Math.Max(StartTime, _startzeitDatenreihen);
      _stopTime = StartTime + GetRange();
    }

    public int NavigationFastStepSize
    {
      get
      {
        return _mainTickInterval;
      }
    }

    public int GetRange()
    {
      // Window length is one tenth of the data span per range step, at least 1; for example, a
      // span of 86400 at step 5 gives 43200.
      return Math.Max(1, MathHelper.Round((_stoppzeitDatenreihen - _startzeitDatenreihen) * _rangeStufe / 10.0));
    }

    public int StartIndex
    {
      get
      {
        // Integer division by the simulation interval, which is zero until InitDrawInternal has
        // read it.
        return (StartTime - _startzeitDatenreihen) / _intervall;
      }
    }

    public int StoppIndex
    {
      get
      {
        // Capped at the last demand sample, so a window running past the data end still yields a
        // valid index.
        return Math.Min(_profile.Bedarf.Count - 1, StartIndex + (_stopTime - StartTime) / _intervall);
      }
    }

    private int _startzeitDatenreihen
    {
      get
      {
        if (_profile.Bedarf.Count == 0)
          return 0;
        else
          return _profile.Bedarf.StartTime;
      }
    }

    private int _stoppzeitDatenreihen
    {
      get
      {
        if (_profile.Bedarf.Count == 0)
          return 0;
        else
          return _profile.Bedarf.StopTime;
      }
    }

    internal int GetTime(int sx)
    {
      // sx is a pixel offset from the start of the window; no margin is subtracted here.
      return StartTime + MathHelper.Round(sx / _pixelProZeit);
    }

    internal int GetX(int idx)
    {
      // Pixel offset of the middle of sample idx within the window. For example, 0.02 px per time
      // unit and interval 300 give 6 px per sample, so idx = StartIndex + 2 maps to 15.
      return MathHelper.Round((idx - StartIndex + 0.5) * _pixelProZeit * _intervall);
    }

    protected override void InitDrawInternal()
    {
      int[] tickmarkvalues = { 1, 2, 5, 10, 15, 30, 60, 120, 240, 480 };
      double[] maxMinuten = { 1.2, 2, 6, 12, 18, 36, 72, 144, 288 };
      _intervall = CalculationPreferences.SimParameters.SimIntervall;
      CheckRange();
      _pixelProZeit = (double)(Width - LeftMargin - RightMargin) / (_stopTime - StartTime);

      // Min 10 Striche, aufgerundet in Min 1-2-5-10-15-30-60-120-240-480

      int diff = (int)((_stopTime - StartTime) / 10.0);

      int i = 0;
      // Picks the first step whose maxMinuten limit times 60 is at least a tenth of the window.
      // For example, a window of 43200 gives 4320, which first fits 72 × 60, so ticks fall every
      // 3600. maxMinuten is one entry shorter than tickmarkvalues, so larger windows fall through
      // to 480.
      while ((i < tickmarkvalues.Length - 1) && (diff > maxMinuten[i] * 60))
      {
        i++;
      }
      _mainTickInterval = tickmarkvalues[i] * 60;

      MainTickmarks.Clear();

      // The list is cleared before this check, so an empty or zero-width window draws no ticks.
      if (StartTime == _stopTime || _pixelProZeit <= 0)
        return;

      double currentX = LeftMargin;
      MainTickmarks.Add(MathHelper.Round(currentX));
      currentX += _mainTickInterval * _pixelProZeit;
      // Ticks advance from LeftMargin by one interval each and stop once less than a tenth of an
      // interval remains before the right end.
      while (currentX <= Width - RightMargin - _mainTickInterval * _pixelProZeit / 10)
      {
        MainTickmarks.Add(MathHelper.Round(currentX));
        currentX += _mainTickInterval * _pixelProZeit;
      }
    }

    internal void MoveFastBack()
    {
      StartTime -= NavigationFastStepSize;
      CheckRange();
    }

    internal void MoveFastForward()
    {
      int tStepSize = NavigationFastStepSize;
      // Forward steps only check that the new start stays before the data end; the window clamp
      // follows at the next InitDrawInternal.
      if (StartTime + tStepSize < _stoppzeitDatenreihen)
      {
        StartTime += tStepSize;
      }
    }

    internal void MoveBack()
    {
      StartTime -= 60;
      CheckRange();
    }

    internal void MoveForward()
    {
      int tStepSize = 60;
      if (StartTime + tStepSize < _stoppzeitDatenreihen)
      {
        StartTime += tStepSize;
      }
    }

    protected override void DrawInternal()
    {
      // The axis line runs along the top edge of the bitmap; ticks hang down from it and labels
      // sit below them.
      _graphics.DrawLine(_properties.AxisPen, new Point(LeftMargin, 0), new Point(Width - RightMargin, 0));
      Point startPoint = new Point(0, 0);
      Point endPoint = new Point(0, 0);
      SizeF tSize = new SizeF();
      for (int i = 0; i < MainTickmarks.Count; i++)
      {
        startPoint.X = MainTickmarks[i];
        endPoint.X = startPoint.X;
        endPoint.Y = _properties.MainTickmarkLength;

        _graphics.DrawLine(_properties.AxisPen, startPoint, endPoint);
        // Labels count from StartTime itself rather than from rounded clock times, matching tick
        // pixels laid out from LeftMargin.
        string tLabel = MathHelper.FormatTime(StartTime + i * _mainTickInterval, false);
        tSize = TextExtent(tLabel);
        var tPoint = new Point(MathHelper.Round(startPoint.X - tSize.Width / 2), _properties.MainTickmarkLength);
         DrawText(tPoint, tLabel);
      }

      string tZeitString = Resources.rs_Zeit + " (hh:mm)";
      SizeF tStringSize = TextExtent(tZeitString);
      // The axis title goes below the labels using the last label's measured height; with no ticks
      // that height is zero.
      Point tLabelPos = new Point(MathHelper.Round(LeftMargin + (PixelRange - tStringSize.Width) / 2), MathHelper.Round(tSize.Height + _properties.MainTickmarkLength + 2));
       DrawText(tLabelPos, tZeitString);
    }

    internal void ResetScaling()
    {
      // Resets to the full data range from its start; CheckRange recomputes _stopTime.
      StartTime = _startzeitDatenreihen;
      _stopTime = 0;
      _rangeStufe = 10;
    }

    internal void SetRange(int stufe)
    {
      // The value is only stored; the new range takes effect at the next InitDrawInternal.
      _rangeStufe = stufe;
    }

    #endregion public
  }
  #endregion XAchse
}
