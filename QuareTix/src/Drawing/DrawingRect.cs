/*
 * Geometry types for the drawing code: 3D points and sizes, rectangles, 2D sizes, and a 4x4 matrix
 * with homogeneous 4D vectors for transforming 3D points. They are mutable classes, not structs,
 * so assigning one shares the instance; the operators and Clone return new objects instead.
 * DrawingRect orders its corners through Normalize when constructed. Vector4D turns a 3D point
 * into homogeneous form with W = 1 so that Matrix4D can transform it.
 */
using System;
using System.Drawing;

namespace QuareTix.Drawing
{
	public class DrawingPoint3D
	{
		public double X;
		public double Y;
		public double Z;

		public DrawingPoint3D()
		{
			X = 0;
			Y = 0;
			Z = 0;
		}

		public DrawingPoint3D(DrawingPoint3D pos)
		{
			X = pos.X;
			Y = pos.Y;
			Z = pos.Z;
		}

		public DrawingPoint3D(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public DrawingPoint3D Clone()
		{
			return new DrawingPoint3D(this);
		}

		public DrawingPoint IgnoreZ { get { return new DrawingPoint(X, Y); } }

		public double Length { get { return Math.Sqrt(X * X + Y * Y + Z * Z); } }

		/// <summary>
		/// Scales to unit length, so (3, 0, 4) becomes (0.6, 0, 0.8). A zero-length vector is left
		/// as it is instead of being divided by zero.
		/// </summary>
		public void Normalize()
		{
			var l = Length;
			if (l > 0)
			{
				X /= l;
				Y /= l;
				Z /= l;
			}
		}

		public double DistanceTo(DrawingPoint3D other)
		{
			return (other - this).Length;
		}

		/// <summary>
		/// Right-handed cross product: (1, 0, 0) crossed with (0, 1, 0) gives (0, 0, 1).
		/// </summary>
		public DrawingPoint3D Cross(DrawingPoint3D other)
		{
			return new DrawingPoint3D(
				Y * other.Z - Z * other.Y,
				Z * other.X - X * other.Z,
				X * other.Y - Y * other.X);
		}

		/// <summary>
		/// Multiplies component by component, unlike the point-by-point * further down, which
		/// returns the dot product as a double.
		/// </summary>
		public static DrawingPoint3D operator *(DrawingPoint3D p, DrawingSize3D s)
		{
			return new DrawingPoint3D(p.X * s.CX, p.Y * s.CY, p.Z * s.CZ);
		}

		public static DrawingPoint3D operator *(DrawingPoint3D p, double factor)
		{
			return new DrawingPoint3D(p.X * factor, p.Y * factor, p.Z * factor);
		}

		public static DrawingPoint3D operator /(DrawingPoint3D p, double factor)
		{
			return new DrawingPoint3D(p.X / factor, p.Y / factor, p.Z / factor);
		}

		public static DrawingPoint3D operator +(DrawingPoint3D p, DrawingSize3D s)
		{
			return new DrawingPoint3D(p.X + s.CX, p.Y + s.CY, p.Z + s.CZ);
		}

		public static DrawingPoint3D operator +(DrawingPoint3D p1, DrawingPoint3D p2)
		{
			return new DrawingPoint3D(p1.X + p2.X, p1.Y + p2.Y, p1.Z + p2.Z);
		}

		public static double operator *(DrawingPoint3D p1, DrawingPoint3D p2)
		{
			return p1.X * p2.X + p1.Y * p2.Y + p1.Z * p2.Z;
		}

		public static DrawingPoint3D operator -(DrawingPoint3D p, DrawingSize3D s)
		{
			return new DrawingPoint3D(p.X - s.CX, p.Y - s.CY, p.Z - s.CZ);
		}

		public static DrawingPoint3D operator -(DrawingPoint3D p1, DrawingPoint3D p2)
		{
			return new DrawingPoint3D(p1.X - p2.X, p1.Y - p2.Y, p1.Z - p2.Z);
		}


		/// <summary>
		/// False when any coordinate is NaN or infinite, which a division by W = 0 in
		/// Vector4D.ToDrawingPoint3D can produce.
		/// </summary>
		public bool IsValid
		{
			get
			{
				return !(
					Double.IsNaN(X)
					|| Double.IsNaN(Y)
					|| Double.IsNaN(Z)
					|| Double.IsNegativeInfinity(X)
					|| Double.IsNegativeInfinity(Y)
					|| Double.IsNegativeInfinity(Z)
					|| Double.IsPositiveInfinity(X)
					|| Double.IsPositiveInfinity(Y)
					|| Double.IsPositiveInfinity(Z)
				);
			}
		}
	}

	public class DrawingRect
	{
		public DrawingPoint TopLeft;
		public DrawingPoint BottomRight;

		public DrawingRect()
		{
			TopLeft = new DrawingPoint();
			BottomRight = new DrawingPoint();
		}

		/// <summary>
		/// Normalize replaces both corners with new points, so the rectangle does not keep the
		/// caller's point object. A negative size still ends with Left &lt;= Right and Top &lt;=
		/// Bottom.
		/// </summary>
		public DrawingRect(DrawingPoint topLeft, DrawingSize size)
		{
			TopLeft = topLeft;
			BottomRight = topLeft + size;
			Normalize();
		}

		public DrawingRect(DrawingPoint p1, DrawingPoint p2)
		{
			TopLeft = p1;
			BottomRight = p2;
			Normalize();
		}

		public DrawingRect(double x1, double y1, double x2, double y2)
		{
			TopLeft = new DrawingPoint(x1, y1);
			BottomRight = new DrawingPoint(x2, y2);
			Normalize();
		}

		/// <summary>
		/// Orders the corners: (10, 5) and (2, 8) become TopLeft (2, 5) and BottomRight (10, 8).
		/// </summary>
		public void Normalize()
		{
			var left = Math.Min(TopLeft.X, BottomRight.X);
			var right = Math.Max(TopLeft.X, BottomRight.X);
			var top = Math.Min(TopLeft.Y, BottomRight.Y);
			var bottom = Math.Max(TopLeft.Y, BottomRight.Y);
			TopLeft = new DrawingPoint(left, top);
			BottomRight = new DrawingPoint(right, bottom);
		}

		/// <summary>
		/// These setters change one corner without calling Normalize, so a rectangle can end up
		/// with Left greater than Right. Width and Height use absolute values and stay
		/// non-negative.
		/// </summary>
		public double Left { get { return TopLeft.X; } set { TopLeft.X = value; } }
		public double Right { get { return BottomRight.X; } set { BottomRight.X = value; } }
		public double Top { get { return TopLeft.Y; } set { TopLeft.Y = value; } }
		public double Bottom { get { return BottomRight.Y; } set { BottomRight.Y = value; } }

		public double Width { get { return Math.Abs(Right - Left); } }
		public double Height { get { return Math.Abs(Bottom - Top); } }

		/// <summary>
		/// These points are derived from Size, so they agree with Right and Bottom only while the
		/// corners are ordered.
		/// </summary>
		public DrawingPoint TopRight { get { return new DrawingPoint(TopLeft.X + Size.CX, TopLeft.Y); } }
		public DrawingPoint BottomLeft { get { return new DrawingPoint(TopLeft.X, BottomRight.Y); } }
		public DrawingPoint CenterTop { get { return new DrawingPoint(Left + Size.CX / 2, Top); } }
		public DrawingPoint CenterBottom { get { return new DrawingPoint(Left + Size.CX / 2, Bottom); } }
		public DrawingPoint CenterLeft { get { return new DrawingPoint(Left, Top + Size.CY / 2); } }
		public DrawingPoint CenterRight { get { return new DrawingPoint(Right, Top + Size.CY / 2); } }
		public DrawingPoint Center { get { return new DrawingPoint(TopLeft.X + Size.CX / 2, TopLeft.Y + Size.CY / 2); } }

		public DrawingSize Size
		{
			get { return new DrawingSize(Width, Height); }
		}

		/// <summary>
		/// Edges count as inside.
		/// </summary>
		public bool Contains(DrawingPoint p)
		{
			return p.X >= Left && p.X <= Right && p.Y >= Top && p.Y <= Bottom;
		}
	}

	public class DrawingSize
	{
		public double CX;
		public double CY;

		public DrawingSize()
		{
			CX = 0;
			CY = 0;
		}

		public DrawingSize(double cx, double cy)
		{
			CX = cx;
			CY = cy;
		}

		public DrawingSize(Size size)
		{
			CX = size.Width;
			CY = size.Height;
		}

		/// <summary>
		/// Convert.ToInt32 rounds halves to even (2.5 to 2, 3.5 to 4) and throws OverflowException
		/// outside the int range.
		/// </summary>
		public Size ToSize()
		{
			return new Size(Convert.ToInt32(CX), Convert.ToInt32(CY));
		}

		/// <summary>
		/// Component-wise product, for scaling a size by separate x and y factors.
		/// </summary>
		public static DrawingSize operator *(DrawingSize s1, DrawingSize s2)
		{
			return new DrawingSize(s1.CX * s2.CX, s1.CY * s2.CY);
		}

		public static DrawingSize operator *(DrawingSize s, double f)
		{
			return new DrawingSize(s.CX * f, s.CY * f);
		}
	}

	public class DrawingSize3D
	{
		public double CX;
		public double CY;
		public double CZ;

		public DrawingSize3D()
		{
			CX = 0;
			CY = 0;
			CZ = 0;
		}

		public DrawingSize3D(double cx, double cy, double cz)
		{
			CX = cx;
			CY = cy;
			CZ = cz;
		}

		public static DrawingSize3D operator *(DrawingSize3D s1, DrawingSize3D s2)
		{
			return new DrawingSize3D(s1.CX * s2.CX, s1.CY * s2.CY, s1.CZ * s2.CZ);
		}

		public static DrawingSize3D operator *(DrawingSize3D s, double f)
		{
			return new DrawingSize3D(s.CX * f, s.CY * f, s.CZ * f);
		}
	}

	public class Matrix4D
	{
		private double[,] _values = new double[4, 4];

		/// <summary>
		/// Keeps the caller's array rather than a copy, so later writes to it change the matrix.
		/// Row expects at least 4 x 4 and throws IndexOutOfRangeException otherwise.
		/// </summary>
		public Matrix4D(double[,] values)
		{
			_values = values;
		}

		private Vector4D Row(int i)
		{
			return new Vector4D(_values[i, 0], _values[i, 1], _values[i, 2], _values[i, 3]);
		}

		/// <summary>
		/// Each result component is the dot product of one matrix row with the vector, so the
		/// matrix acts on column vectors as M times v.
		/// </summary>
		public static Vector4D operator *(Matrix4D matrix, Vector4D p)
		{
			return new Vector4D(p * matrix.Row(0), p * matrix.Row(1), p * matrix.Row(2), p * matrix.Row(3));
		}
	}

	public class Vector4D
	{
		private double[] _values = new double[4];

		public double X { get { return _values[0]; } set { _values[0] = value; } }
		public double Y { get { return _values[1]; } set { _values[1] = value; } }
		public double Z { get { return _values[2]; } set { _values[2] = value; } }
		public double W { get { return _values[3]; } set { _values[3] = value; } }

		public Vector4D(double x0, double x1, double x2, double x3)
		{
			_values[0] = x0;
			_values[1] = x1;
			_values[2] = x2;
			_values[3] = x3;
		}

		/// <summary>
		/// Homogeneous form with W = 1, ready for Matrix4D.
		/// </summary>
		public Vector4D(DrawingPoint3D p)
		{
			_values[0] = p.X;
			_values[1] = p.Y;
			_values[2] = p.Z;
			_values[3] = 1;
		}

		/// <summary>
		/// Divides by W to return to 3D; W = 0 yields infinite or NaN coordinates.
		/// </summary>
		public DrawingPoint3D ToDrawingPoint3D()
		{
			return new DrawingPoint3D(X / W, Y / W, Z / W);
		}

		/// <summary>
		/// W must be reset last, because each division before it reads W as the divisor.
		/// </summary>
		public void Normalize()
		{
			_values[0] /= W;
			_values[1] /= W;
			_values[2] /= W;
			_values[3] = 1;
		}

		public static double operator *(Vector4D v1, Vector4D v2)
		{
			return v1.X * v2.X + v1.Y * v2.Y + v1.Z * v2.Z + v1.W * v2.W;
		}
	}
}
