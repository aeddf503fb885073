/*
 * A mutable 2D point with double coordinates that also serves as a vector. It converts to and from
 * the integer System.Drawing.Point and gives its length, the distance to another point and the dot
 * product with one. Its operators add, subtract or scale componentwise against another point or a
 * DrawingSize, each returning a new instance.
 */
using System;
using System.Windows;

namespace QuareTix.Drawing
{
    public class DrawingPoint
    {
        public double X;
        public double Y;

        public DrawingPoint()
        {
            this.X = 0;
            this.Y = 0;
        }

        public DrawingPoint(System.Drawing.Point pos)
        {
            this.X = pos.X;
            this.Y = pos.Y;
        }

        public DrawingPoint(DrawingPoint pos)
        {
            this.X = pos.X;
            this.Y = pos.Y;
        }

        public DrawingPoint(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }

        public System.Drawing.Point AsPoint
        {
            // Convert.ToInt32 rounds to the nearest integer with halves going to even, so 2.5
            // becomes 2 and 3.5 becomes 4; NaN or out-of-range coordinates throw
            // OverflowException.
            get { return new System.Drawing.Point(Convert.ToInt32(X), Convert.ToInt32(Y)); }
        }

        public double Length
        {
            get { return Math.Sqrt(X * X + Y * Y); }
        }

        public double DistanceTo(DrawingPoint other)
        {
            // The distance is the length of the difference vector, e.g. from (1,1) to (4,5) gives
            // (3,4), so 5.
            return (other - this).Length;
        }

        public static double operator *(DrawingPoint p1, DrawingPoint p2)
        {
            // This is the dot product, a scalar, not a componentwise product: (1,2)*(3,4) gives
            // 11.
            return p1.X * p2.X + p1.Y * p2.Y;
        }

        public static DrawingPoint operator *(DrawingPoint p, DrawingSize s)
        {
            // Scales each axis separately by the size's CX and CY.
            return new DrawingPoint(p.X * s.CX, p.Y * s.CY);
        }

        public static DrawingPoint operator +(DrawingPoint p, DrawingSize s)
        {
            return new DrawingPoint(p.X + s.CX, p.Y + s.CY);
        }

        public static DrawingPoint operator +(DrawingPoint p1, DrawingPoint p2)
        {
            return new DrawingPoint(p1.X + p2.X, p1.Y + p2.Y);
        }

        public static DrawingPoint operator -(DrawingPoint p, DrawingSize s)
        {
            return new DrawingPoint(p.X - s.CX, p.Y - s.CY);
        }

        public static DrawingPoint operator -(DrawingPoint p1, DrawingPoint p2)
        {
            return new DrawingPoint(p1.X - p2.X, p1.Y - p2.Y);
        }

        public bool IsValid
        {
            get
            {
                // True only when both coordinates are finite; NaN or either infinity on either
                // axis fails.
                return (!double.IsNaN(this.X) && !double.IsNaN(this.Y) && !double.IsNegativeInfinity(this.X) && !double.IsNegativeInfinity(this.Y) && !double.IsPositiveInfinity(this.X) && !double.IsPositiveInfinity(this.Y));
            }
        }

    }
}
