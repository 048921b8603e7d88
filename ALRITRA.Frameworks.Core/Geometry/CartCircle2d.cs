using System.Collections.Generic;

namespace ALRITRA.Frameworks.Core.Geometry
{
	/// <summary>
	/// default(CartCircle2d) is a zero-radius circle at the origin, and GenerateSec starts from it.
	/// </summary>
	public struct CartCircle2d : System.IEquatable<CartCircle2d>
	{
		readonly CartPoint2d mCenter;
		readonly double mRadius;

		public CartPoint2d Center
		{
			get { return this.mCenter; }
		}

		public double Radius
		{
			get { return this.mRadius; }
		}

		public CartCircle2d(ICartPoint2d center, double radius)
		{
			if (radius < 0)
				throw new System.ArgumentOutOfRangeException("radius");

			mCenter = new CartPoint2d(center);
			mRadius = radius;
		}

		public override string ToString()
		{
			return string.Format("({0} {1:r})", mCenter, mRadius);
		}


		public CartCircle2d(CartPoint2d p)
		{
			this.mCenter = p;
			this.mRadius = 0;
		}


		/// <summary>
		/// The circle has p1 and p2 as the ends of a diameter.
		/// </summary>
		public CartCircle2d(ICartPoint2d p1, ICartPoint2d p2)
		{
			this.mCenter = new CartPoint2d((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2);
			this.mRadius = new CartVector2d(mCenter, p1).Length();
		}


		/// <summary>
		/// Circumcircle; z is twice the signed triangle area, so collinear or repeated points throw
		/// instead of dividing by zero.
		/// </summary>
		public CartCircle2d(CartPoint2d p1, CartPoint2d p2, CartPoint2d p3)
		{
			double z = 2 * (p1.X * (p2.Y - p3.Y) +
						p2.X * (p3.Y - p1.Y) +
						p3.X * (p1.Y - p2.Y));

			if (z == 0)
			{
				throw new System.ArgumentException("Triangle p1, p2, p3 is degenerate");
			}

			double p1SqLen = (p1.X * p1.X) + (p1.Y * p1.Y);
			double p2SqLen = (p2.X * p2.X) + (p2.Y * p2.Y);
			double p3SqLen = (p3.X * p3.X) + (p3.Y * p3.Y);
			this.mCenter = new CartPoint2d(p1SqLen * (p2.Y - p3.Y) + p2SqLen * (p3.Y - p1.Y) + p3SqLen * (p1.Y - p2.Y),
										p1SqLen * (p3.X - p2.X) + p2SqLen * (p1.X - p3.X) + p3SqLen * (p2.X - p1.X)) / z;
			this.mRadius = new CartVector2d(this.mCenter, p1).Length();
		}


		/// <summary>
		/// Points on the circle count as inside; floating-point error can still leave a defining
		/// point just outside.
		/// </summary>
		public bool Contains(CartPoint2d p)
		{
			return CartPoint2d.AreInRadius(mCenter, p, mRadius);
		}

		public static bool operator !=(CartCircle2d a, CartCircle2d b)
		{
			return a.mCenter != b.mCenter || a.mRadius != b.mRadius;
		}
		public static bool operator ==(CartCircle2d a, CartCircle2d b)
		{
			return a.mCenter == b.mCenter && a.mRadius == b.mRadius;
		}
		public bool Equals(CartCircle2d c)
		{
			return mCenter == c.mCenter && mRadius == c.mRadius;
		}
		public override bool Equals(object obj)
		{
			return obj is CartCircle2d ? this == (CartCircle2d)obj : false;
		}
		public override int GetHashCode()
		{
			return HashingHelper.ComposeHashCodes(mCenter, mRadius);
		}



		/// <summary>
		/// Generates the smallest enclosing circle (SEC) of the given set of points.
		/// </summary>
		/// <remarks>
		/// Given n points in the plane, finds the smallest circle that contains all of the given points.
		/// </remarks>
		/// <param name="points">A list of points for computing the SEC.</param>
		/// <param name="pointRadius">Each point will be treated as a circle of radius pointRadius. Using a value of 0 gives an exact 
		/// result by treating each point as a point with no area.</param>
		/// <returns>The smallest enclosing circle for the given set of points</returns>
		public static CartCircle2d GenerateSec(IList<CartPoint2d> points, double pointRadius)
		{
			if (points == null) throw new System.ArgumentNullException("points");
			if (pointRadius < 0)
				throw new System.ArgumentOutOfRangeException("pointRadius");

			// Starting at the origin with radius 0 means the first point that is not the origin
			// always replaces it.
			var sec = new CartCircle2d();

			// Incremental Welzl-style loops: when point i lies outside, the circle is rebuilt with
			// i on its boundary from earlier points only, so it encloses points 0..i after each
			// pass.
			for (int i = 0; i < points.Count; i++)
			{
				var p1 = points[i];
				if (!sec.Contains(p1))
				{
					sec = new CartCircle2d(p1);
					for (var j = 0; j < i; j++)
					{
						var p2 = points[j];
						// Only exact duplicates of p1 are skipped; the circles of radius
						// pointRadius are covered by padding the circle of the points at the end.
						if (!sec.Contains(p2) && !CartPoint2d.AreInRadius(p1, p2, 0))
						{
							sec = new CartCircle2d(p1, p2);
							for (var k = 0; k < j; k++)
							{
								var p3 = points[k];
								if (!sec.Contains(p3)
									&& !CartPoint2d.AreInRadius(p1, p3, 0)
									&& !CartPoint2d.AreInRadius(p2, p3, 0)
								)
								{
									sec = new CartCircle2d(p1, p2, p3);
								}
							}
						}
					}
				}
			}
			// An empty list returns the default circle at the origin, of radius pointRadius.
			return new CartCircle2d(sec.Center, sec.Radius + pointRadius);
		}
	}
}
