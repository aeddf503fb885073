#region Using

using System;
using System.Drawing.Drawing2D;

using QuareTix.Drawing.SVG;

using QuareTix.Common.Drawing;

#endregion

namespace QuareTix.Drawing.BasicTypes
{
  public class DrawingHelper
  {
    /// <summary>
    /// baryzentrische Interpolationsberechnung
    /// </summary>
    /// <param name="v">Punktkoordinate (Suchpunkt)</param>
    /// <param name="v1">Eckpunkt 1</param>
    /// <param name="v2">Eckpunkt 2</param>
    /// <param name="v3">Eckpunkt 3</param>
    /// <returns>interpolierter Z-Wert</returns>
    public static double InterpolationDreieck(DrawingPoint3D v, DrawingPoint3D v1, DrawingPoint3D v2, DrawingPoint3D v3)
    {
      // Twice the signed triangle area in XY; it is zero for collinear corners, making u and w
      // infinite or NaN.
      double sp = (v2.X - v1.X) * (v3.Y - v2.Y) - (v2.Y - v1.Y) * (v3.X - v2.X);
      double u = ((v2.X - v.X) * (v3.Y - v.Y) - (v3.X - v.X) * (v2.Y - v.Y)) / sp;
      double  w = ((v3.X - v.X) * (v1.Y - v.Y) - (v1.X - v.X) * (v3.Y - v.Y)) / sp;
      // The three barycentric weights always sum to 1; Z is ignored when computing them.
      double  u1 = 1.0 - u - w;
      return u * v1.Z + w * v2.Z + u1 * v3.Z;
    }

    /// <summary>
    /// lineare Interpolations/Extrapolationsberechnung
    /// </summary>
    /// <param name="v">Punktkoordinate (Suchpunkt)</param>
    /// <param name="v1">bekannter Punkt 1</param>
    /// <param name="v2">bekannter Punkt 2</param>
    /// <param name="mitExtrapolation">werden Punkte außerhalb der bekannten Punkte extrapoliert</param>
    /// <returns>Wert und ob der Punkt zwischen den bekannten Punkten liegt</returns>
    public static (double z, bool inside) InterpolationLinie
      (DrawingPoint3D v, DrawingPoint3D v1, DrawingPoint3D v2, bool mitExtrapolation)
    {
      DrawingPoint d12 = v2.IgnoreZ - v1.IgnoreZ;
      DrawingPoint d12s = v.IgnoreZ - v1.IgnoreZ;

      // The dot product sign tells whether v lies ahead of v1 towards v2; only the XY distance is
      // used.
      bool inRichtungV2 = d12s * d12 > 0;
      // Example: v1 at 0, v2 at 10, v 4 units towards v2 gives l1 = 0.6, l2 = 0.4; 4 units away
      // gives l1 = 1.4.
      double l1 = 1.0 - (inRichtungV2 ? 1 : -1) * d12s.Length / d12.Length;
      double l2 = 1.0 - l1;
      if (mitExtrapolation)
        return (l1 * v1.Z + l2 * v2.Z, l1 > 0&& l2 > 0);
      else
      {
        // Without extrapolation the result is clamped to the nearer end value and inside is false.
        if (l1 <= 0)
          return (v2.Z, false);
        if (l2 <= 0)
          return (v1.Z, false);
        return (l1 * v1.Z + l2 * v2.Z, true);
      }
    }

    /// <summary>
    /// Analysiert ob ein Punkt innerhalb eines Dreiecks liegt.
    /// </summary>
    /// <param name="v">der zu prüfende Punkt</param>
    /// <param name="v1">Vektor für Kante  v1 -> v2</param>
    /// <param name="v2">Vektor für Kante  v2 -> v3</param>
    /// <param name="v3">Vektor für Kante  v3 -> v1</param>
    /// <returns>true, wenn der Punkt im Dreieck oder auf dessen Rand liegt</returns>
    public static bool PunktImDreieck(DrawingPoint3D v, DrawingPoint3D v1, DrawingPoint3D v2, DrawingPoint3D v3)
    {
      int d1 = Math.Sign(v1.X * (v2.Y - v.Y) + v2.X * (v.Y - v1.Y) 
        + v.X * (v1.Y - v2.Y));
      int d2 = Math.Sign(v2.X * (v3.Y - v.Y) + v3.X * (v.Y - v2.Y) 
        + v.X * (v2.Y - v3.Y));
      int d3 = Math.Sign(v3.X * (v1.Y - v.Y) + v1.X * (v.Y - v3.Y) 
        + v.X * (v3.Y - v1.Y));


      // Zero signs count as neither side, so points on an edge are reported as inside.
      bool hasPos = d1 == 1 || d2 == 1 || d3 == 1;
      bool hasNeg = d1 == -1 || d2 == -1 || d3 == -1;
      return !(hasPos && hasNeg);
    }

    /// <summary>
    /// testet, ob die 3 angegebenen Punkte auf einer Linie (2D: Z der Vektoren spielt keine Rolle) liegen
    /// </summary>
    /// <param name="v1">Punktkoordinate 1</param>
    /// <param name="v2">Punktkoordinate 2</param>
    /// <param name="v3">Punktkoordinate 3</param>
    /// <returns>true, wenn die Punkte auf einer Linie liegen</returns>
    public static bool InEinerLinie2D(DrawingPoint3D v1, DrawingPoint3D v2, DrawingPoint3D v3)
    {
      double dx1 = v2.X - v1.X;
      double dx = v3.X - v1.X;
      double dy1 = v2.Y - v1.Y;
      double dy = v3.Y - v1.Y;
      // Both offsets nearly vertical or nearly horizontal, within 0.001, count as one line.
      if (Math.Abs(dx1) + Math.Abs(dx) < 0.001 || Math.Abs(dy1) + Math.Abs(dy) < 0.001)
        return true;
      // A point coinciding with v1 always makes the three points collinear.
      if (Math.Abs(dx1) + Math.Abs(dy1) < 0.001 || Math.Abs(dx) + Math.Abs(dy) < 0.001)
        return true;
      if (Math.Abs(dx1) < 0.001 || Math.Abs(dy1) < 0.001 || Math.Abs(dx) < 0.001 || Math.Abs(dy) < 0.001)
        return false;
      // Slopes are compared only after near-zero axis offsets have been excluded above, avoiding
      // division by zero.
      return Math.Abs(dy1 / dx1 - dy / dx) < 0.001;
    }
  }
}
