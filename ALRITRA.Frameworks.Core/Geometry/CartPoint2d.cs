using System;
using System.Collections.Generic;
using System.Drawing;

namespace ALRITRA.Frameworks.Core.Geometry
{
	/// <remarks>
	/// This is a value type (a struct); see <see cref="object.Equals" />.
	/// </remarks>
	public struct CartPoint2d : ICartPoint2d, IEquatable<CartPoint2d>
	{
		private readonly double mX;
		private readonly double mY;
		/// <summary>
		/// The default value (0, 0); returned as the output point when an intersection is not
		/// found.
		/// </summary>
		public static readonly CartPoint2d Origin;

		public double X
		{
			get { return mX; }
		}

		public double Y
		{
			get { return mY; }
		}

		public CartPoint2d(double x, double y)
		{
			mX = x;
			mY = y;
		}

		public CartPoint2d(ICartPoint2d p)
			: this(p.X, p.Y)
		{
		}

		public static explicit operator CartPoint2d(CartVector2d p)
		{
			return p.ToCartPoint2d();
		}

		public static explicit operator CartPoint2d(Point value)
		{
			return new CartPoint2d(value.X, value.Y);
		}

		public static explicit operator CartPoint2d(PointF value)
		{
			return new CartPoint2d(value.X, value.Y);
		}

		/// <seealso cref="CartPoint2d.ToPointF"/> 
		public CartVector2d ToCartVector2d()
		{
			return new CartVector2d(mX, mY);
		}

		public PointF ToPointF()
		{
			// Narrows to float, so precision is lost and large values may become infinite.
			return new PointF((float)mX, (float)mY);
		}

		public override string ToString()
		{
			return ToString(this);
		}

		public static string ToString(ICartPoint2d p)
		{
			return string.Format("({0:r} {1:r})", p.X, p.Y);
		}

		/// <summary>
		/// Returns true if <c>a</c> and <c>b</c> have the same coordinates 
		/// or are both null.
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		public static bool Equals(ICartPoint2d a, ICartPoint2d b)
		{
			// Null-safe comparison of any two ICartPoint2d implementations by their coordinates.
			return (a == null || b == null)
				? a == null && b == null
				: a.X == b.X && a.Y == b.Y;
		}

		public static bool operator !=(CartPoint2d a, CartPoint2d b)
		{
			return a.mX != b.mX || a.mY != b.mY;
		}

		/// <summary>
		/// Returns true if <c>a</c> and <c>b</c> have the same coordinates.
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static bool operator ==(CartPoint2d a, CartPoint2d b)
		{
			return a.mX == b.mX && a.mY == b.mY;
		}

		public bool Equals(CartPoint2d p)
		{
			return mX == p.mX && mY == p.mY;
		}

		public override bool Equals(object obj)
		{
			return (obj is CartPoint2d) ? this == (CartPoint2d)obj : false;
		}

		public override int GetHashCode()
		{
			return HashingHelper.ComposeHashCodes(mX, mY);
		}

		public static double Distance2(ICartPoint2d a, ICartPoint2d b)
		{
			var dx = b.X - a.X;
			var dy = b.Y - a.Y;
			return dx * dx + dy * dy;
		}

		/// <summary>
		/// Returns <c>true</c> if the two points are no further apart than r
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <param name="r"></param>
		/// <returns></returns>
		public static bool AreInRadius(ICartPoint2d a, ICartPoint2d b, double r)
		{
			if (r < 0) throw new ArgumentOutOfRangeException("r");
			// Compares squared lengths to avoid a square root; equal distance counts as within.
			return Distance2(a, b) <= r * r;
		}

		public static CartVector2d operator -(CartPoint2d a, ICartPoint2d b)
		{
			return new CartVector2d(a.mX - b.X, a.mY - b.Y);
		}

		public static CartPoint2d operator -(CartPoint2d p, CartVector2d v)
		{
			return new CartPoint2d(p.mX - v.Dx, p.mY - v.Dy);
		}

		public static CartPoint2d operator -(CartPoint2d p, PolarVector2d v)
		{
			return new CartPoint2d(p.mX - v.DX(), p.mY - v.DY());
		}

		public static CartPoint2d operator +(CartPoint2d p, CartVector2d v)
		{
			return new CartPoint2d(p.mX + v.Dx, p.mY + v.Dy);
		}

		public static CartPoint2d operator +(CartPoint2d p, PolarVector2d v)
		{
			return new CartPoint2d(p.mX + v.DX(), p.mY + v.DY());
		}

		public static CartPoint2d operator *(CartPoint2d p, double s)
		{
			return new CartPoint2d(p.mX * s, p.mY * s);
		}

		public static CartPoint2d operator /(CartPoint2d p, double s)
		{
			if (s == 0)
				throw new ArgumentOutOfRangeException("s");
			return new CartPoint2d(p.mX / s, p.mY / s);
		}

		public static CartPoint2d operator *(CartPoint2d a, CartVector2d b)
		{
			return new CartPoint2d(a.mX * b.Dx, a.mY * b.Dy);
		}

		public static CartPoint2d operator /(CartPoint2d a, CartVector2d b)
		{
			if (b.Dx == 0)
				throw new ArgumentOutOfRangeException("b.Dx");

			if (b.Dy == 0)
				throw new ArgumentOutOfRangeException("b.Dy");

			return new CartPoint2d(a.mX / b.Dx, a.mY / b.Dy);
		}

		/// <summary>
		/// Interpolate on segment (a, b)
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <param name="t"></param>
		/// <returns></returns>
		public static CartPoint2d Interpolate(ICartPoint2d a, ICartPoint2d b, double t)
		{
			return new CartPoint2d(
				a.X + t * (b.X - a.X),
				a.Y + t * (b.Y - a.Y)
			);
		}

		/// <summary>
		/// Returns the squared height times the squared base length, that is four times the squared
		/// triangle area.
		/// </summary>
		public static double Area2(ICartPoint2d a, ICartPoint2d b, ICartPoint2d c)
		{
			var projection = CartPoint2d.Projection(a, b, c);
			var dy = new CartVector2d(projection, c);
			var dx = new CartVector2d(a, b);
			return dy.Length2() * dx.Length2();
		}

		/// <summary>
		/// Squared distance from segment (a, b) to point c
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <param name="c"></param>
		/// <returns></returns>
		public static double Distance2(ICartPoint2d a, ICartPoint2d b, ICartPoint2d c)
		{
			var t = ProjectedT(a, b, c);
			// Clamping t to 0..1 measures to the segment, so beyond an end it is the distance to
			// that end.
			var p = Interpolate(a, b, MathHelper.Clamp(t, 0, 1));
			var u = new CartVector2d(p, c);
			return u.Length2();
		}

		/// <summary>
		/// Determines if the distance from segment (a, b) to point c is no more than radius r
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <param name="c"></param>
		/// <param name="r"></param>
		/// <returns></returns>
		public static bool AreInRadius(ICartPoint2d a, ICartPoint2d b, ICartPoint2d c, double r)
		{
			if (r < 0) throw new ArgumentOutOfRangeException("r");
			return Distance2(a, b, c) <= r * r;
		}

		/// <summary>
		/// Projects <c>b</c> onto the line through <c>a</c> in the direction of <c>angle</c>
		/// </summary>
		/// <param name="a"></param>
		/// <param name="angle">in degrees</param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static CartPoint2d Projection(ICartPoint2d a, double angle, ICartPoint2d b)
		{
			var bv = new CartVector2d(a, b);
			// Uses the cosine of the angle between them as the signed length along the direction;
			// a point behind a gives a negative length.
			var angDiff = bv.Angle() - angle;
			var proj = new PolarVector2d(
				angle,
				bv.Length() * Math.Cos(angDiff * Math.PI / 180)
			);
			return new CartPoint2d(
				a.X + proj.DX(),
				a.Y + proj.DY()
			);
		}


		/// <summary>
		/// Orthogonal projection of point c onto the line through (a, b)
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <param name="c"></param>
		/// <returns></returns>
		public static CartPoint2d Projection(ICartPoint2d a, ICartPoint2d b, ICartPoint2d c)
		{
			return Interpolate(a, b, ProjectedT(a, b, c));
		}

		public static double ProjectedT(ICartPoint2d a, ICartPoint2d b, ICartPoint2d c)
		{
			var dx = new CartVector2d(a, b);
			var dy = new CartVector2d(a, c);
			var len2 = dx.Length2();
			// A zero-length segment gives t = 0, so projection onto it returns a.
			return len2 == 0 ? 0 : dy.Dot(dx) / len2;
		}

		/// <summary>
		/// Returns positive if point <c>c</c> is left of line (<c>a</c>, <c>b</c>), 
		/// negative if right of line, and zero if on the line.
		/// </summary>
		/// <param name="a">line segment point p1</param>
		/// <param name="b">line segment point p2</param>
		/// <param name="c">The point p3</param>
		/// <returns></returns>
		public static double Side(ICartPoint2d a, ICartPoint2d b, ICartPoint2d c)
		{
			// This is the cross product of (b - a) and (c - a); with a (0,0), b (1,0), c (0,1) it
			// gives 1, left.
			return ((a.Y - b.Y) * (c.X - a.X)) + ((b.X - a.X) * (c.Y - a.Y));
		}

		/// <summary>
		/// Computes the value t (0..1) where segment (a, b) intersects segment (c, d); in other words
		/// <see cref="CartPoint2d.Interpolate"/>(a, b, t)
		/// is the point of intersection of the two segments.
		/// 
		/// Returns true if the segments intersect; otherwise returns false and sets t = 0.
		/// Parallel (including collinear) segments are treated as not intersecting.
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <param name="c"></param>
		/// <param name="d"></param>
		/// <param name="t"></param>
		/// <returns></returns>
		public static bool SegmentIntersectionT(ICartPoint2d a, ICartPoint2d b, ICartPoint2d c, ICartPoint2d d, out double t)
		{
			if (a == null) throw new ArgumentNullException("a");
			if (b == null) throw new ArgumentNullException("b");
			if (c == null) throw new ArgumentNullException("c");
			if (d == null) throw new ArgumentNullException("d");

			var u = new CartVector2d(a, b);
			// v runs from d to c, reversed, which sets the sign conventions for numer and p below.
			var v = new CartVector2d(d, c);

			double abMinX;
			double abMaxX;
			// Bounding-box rejection on x and then on y before the cross products, so distant
			// segments are discarded cheaply.
			if (u.Dx < 0)
			{
				abMinX = b.X;
				abMaxX = a.X;
			}
			else
			{
				abMinX = a.X;
				abMaxX = b.X;
			}
			if (v.Dx > 0)
			{
				if (abMaxX < d.X || c.X < abMinX)
				{
					t = 0;
					return false;
				}
			}
			else
			{
				if (abMaxX < c.X || d.X < abMinX)
				{
					t = 0;
					return false;
				}
			}

			double abMinY;
			double abMaxY;
			if (u.Dy < 0)
			{
				abMinY = b.Y;
				abMaxY = a.Y;
			}
			else
			{
				abMinY = a.Y;
				abMaxY = b.Y;
			}

			if (v.Dy > 0)
			{
				if (abMaxY < d.Y || c.Y < abMinY)
				{
					t = 0;
					return false;
				}
			}
			else
			{
				if (abMaxY < c.Y || d.Y < abMinY)
				{
					t = 0;
					return false;
				}
			}

			var w = new CartVector2d(c, a);
			var numer = v.Dy * w.Dx - v.Dx * w.Dy;

			// p is the denominator shared by both parameters; its sign decides the direction of
			// the range checks so that both ratios must lie in 0..1.
			var p = u.Dy * v.Dx - u.Dx * v.Dy;
			if(p > 0)
			{
				if(numer < 0 || numer > p)
				{
					t = 0;
					return false;
				}
			}
			else
			{
				if(numer > 0 || numer < p)
				{
					t = 0;
					return false;
				}
			}

			var q = u.Dx * w.Dy - u.Dy * w.Dx;
			if (p > 0)
			{
				if (q < 0 || q > p)
				{
					t = 0;
					return false;
				}
			}
			else
			{
				if (q > 0 || q < p)
				{
					t = 0;
					return false;
				}
			}

			// Parallel segments that reach here are rejected, and this check must stay before the
			// division.
			if(p == 0)
			{
				t = 0;
				return false;
			}

			// t runs along a to b; t 0.5 is the midpoint of ab.
			t = numer / p;
			return true;
		}

		/// <summary>
		/// Generates the intersection point of the segments ab and cd.
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <param name="c"></param>
		/// <param name="d"></param>
		/// <param name="p"></param>
		/// <returns></returns>
		public static bool SegmentIntersection(ICartPoint2d a, ICartPoint2d b, ICartPoint2d c, ICartPoint2d d, out CartPoint2d p)
		{
			double t;
			if (!SegmentIntersectionT(a, b, c, d, out t))
			{
				p = Origin;
				return false;
			}
			p = Interpolate(a, b, t);
			return true;
		}


		/// <summary>
		/// Gets the intersection of two lines defined by pairs of points.
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <param name="c"></param>
		/// <param name="d"></param>
		/// <param name="p"></param>
		/// <returns></returns>
		public static bool LineIntersection(ICartPoint2d a, ICartPoint2d b, ICartPoint2d c, ICartPoint2d d, out CartPoint2d p)
		{
			if (a == null) throw new ArgumentNullException("a");
			if (b == null) throw new ArgumentNullException("b");
			if (c == null) throw new ArgumentNullException("c");
			if (d == null) throw new ArgumentNullException("d");

			var u = new CartVector2d(a, b);
			var v = new CartVector2d(d, c);
			var w = new CartVector2d(c, a);
			var numer = v.Dy * w.Dx - v.Dx * w.Dy;
			// A zero cross product means parallel or coincident lines, which return false with
			// Origin.
			var denom = u.Dy * v.Dx - u.Dx * v.Dy;

			if (denom == 0)
			{
				p = Origin;
				return false;
			}

			// Unlike SegmentIntersectionT, the ratio is not range-checked, so the point may lie
			// beyond either segment.
			var diff = u * (numer / denom);
			p = new CartPoint2d(a.X + diff.Dx, a.Y + diff.Dy);
			return true;
		}


		/// <summary>
		/// Returns true if points <c>c</c> and <c>d</c> are on opposite sides 
		/// of the line passing through <c>a</c> and <c>b</c>
		/// </summary>
		/// <param name="a">line point one</param>
		/// <param name="b">line point two</param>
		/// <param name="c">point one</param>
		/// <param name="d">point two</param>
		/// <returns></returns>
		public static bool OppositeSides(ICartPoint2d a, ICartPoint2d b, ICartPoint2d c, ICartPoint2d d)
		{
			// A point on the line gives zero Side, so touching does not count as opposite.
			return ((Side(a, b, c) * Side(a, b, d)) < 0);
		}


		public static List<CartPoint2d> Transform(List<CartPoint2d> points, CartVector2d v, double s)
		{
			var transformedPoints = new List<CartPoint2d>(points.Count);
			foreach (var p in points)
			{
				// Translate then scale: (1, 2) with v (1, 0) and s 2 gives (4, 4).
				transformedPoints.Add((p + v) * s);
			}
			return transformedPoints;
		}
	}
}
