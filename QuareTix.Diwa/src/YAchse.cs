/*
 * Abstract vertical value axis that maps values held in SI units to pixel rows, with larger values
 * higher up. SetRange picks a 1-2-5 tick step from the span in the current display unit, converts
 * it back to SI and lists the tick values from the minimum. GetY and GetValue then convert between
 * values and rows, so SetRange has to follow any change of Height or unit.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations;
using QuareTix.Common;

namespace QuareTix.Diwa
{
  internal abstract class YAchse : AbstractDiagramEntity
  {
    #region member

    protected Unit _einheit;
    private double _minValue;
    private double _maxValue;
    private double _mainTickInterval;

    internal List<double> MainTickmarks { get; private set; }
    internal double PixelProWert { get; private set; }

    #endregion member
    #region public

    protected YAchse(DiagramProperties props, Projekt p, Unit einheit)
      : base(props, p)
    {
      _einheit = einheit;
      Width = GuiHelper.ScaleDpi(MathHelper.Round(70 * _properties.Skalierung), null);
      MainTickmarks = new List<double>();
    }

    internal void SetEinheit(Unit einheit)
    {
      _einheit = einheit;
    }

    /// <summary>
    /// Bestimmung des Wertes aus der Zeile des Punktes
    /// </summary>
    /// <param name="sy"></param>
    /// <returns></returns>
    internal double GetValue(int sy)
    {
      // With a zero span PixelProWert is 0, and every row reads as 0.
      if (PixelProWert > 0)
        return (Height - sy) / PixelProWert + _minValue;
      else
        return 0.0;
    }

    internal int GetY(double wert)
    {
      return Height - MathHelper.Round((wert - _minValue) * PixelProWert);
    }

    internal void SetRange(double minValue, double maxValue)
    {
      _minValue = minValue;
      _maxValue = maxValue;
      double v_Min = UnitConvert.ToUserValue(_minValue, _einheit);
      double v_diff = (UnitConvert.ToUserValue(_maxValue, _einheit) - v_Min) / 10;
      // Zahl von 0 bis 10 berechnen, die über v_diff liegt
      double SkalenEinheit = Math.Pow(10, Math.Round(Math.Log10(v_diff)));
      // Starting from the nearest power of ten, the step becomes 2×, 5× or 10× that value until it
      // covers a tenth of the span. For example, a span of 26 gives 2.6, a start value of 1, and 5
      // as the first step that passes.
      while (SkalenEinheit < v_diff)
      {
        if (2 * SkalenEinheit >= v_diff)
        {
          SkalenEinheit = 2 * SkalenEinheit;
          break;
        }
        if (5 * SkalenEinheit > v_diff)
        {
          SkalenEinheit = 5 * SkalenEinheit;
          break;
        }
        SkalenEinheit = 10 * SkalenEinheit;
      }
      // Converting both the step and zero and subtracting the results cancels any offset in the
      // unit conversion, leaving a pure SI difference.
      _mainTickInterval = UnitConvert.ToSIvalue(SkalenEinheit, _einheit) - UnitConvert.ToSIvalue(0, _einheit);
      MainTickmarks.Clear();
      double currentValue = _minValue;
      while (currentValue < maxValue)
      {
        MainTickmarks.Add(currentValue);
        currentValue += _mainTickInterval;
      }

      if (!MathHelper.Equal(_minValue,  _maxValue))
      {
        // For example, Height 200 for values from 0 to 100 gives 2 px per unit; GetY(75) is then
        // 50, and GetValue(50) is 75.
        PixelProWert = Height / (_maxValue - _minValue);
      }
      else
      {
        PixelProWert = 0;
      }
    }
    #endregion public
  }
}
