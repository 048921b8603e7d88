/*
 * Represents an axis-aligned rectangle as left, bottom, right and top edges plus a validity flag;
 * the default value is invalid and acts as an empty box. Add, CalcUnion, CalcIntersection and Grow
 * treat an invalid box as empty, and the constructors are the only places that set the flag.
 * CalcIntersections clips a segment to the box: CalcOutCode classifies each endpoint against the
 * edges, and ClipOnOutCode slides one endpoint onto an edge line until it lies inside.
 * CalcScaleToTouch and CalcScaleToFit compute how far the box must be scaled about its center to
 * reach a point or another box.
 */
using System;

namespace ALRITRA.Frameworks.Core.Geometry
{
	/// <remarks>
	/// This is a value type (a struct); see <see cref="object.Equals" />.
	/// </remarks>
	public struct CartBox2d : IEquatable<CartBox2d>
	{
		/// <summary>
		/// Only the constructors set this to true, so default(CartBox2d) and Invalid are both
		/// invalid.
		/// </summary>
		readonly bool mIsValid;
		/// <summary>
		/// Never assigned, so it holds the default value: invalid, with all edges at their default.
		/// </summary>
		public readonly static CartBox2d Invalid;
		readonly double mLeft;
		readonly double mBottom;
		readonly double mRight;
		readonly double mTop;

		public bool IsValid
		{
			get { return mIsValid; }
		}

		public double Left
		{
			get { return mLeft; }
		}

		public double Bottom
		{
			get { return mBottom; }
		}

		public double Right
		{
			get { return mRight; }
		}

		public double Top
		{
			get { return mTop; }
		}

		public double Width
		{
			get { return mRight - mLeft; }
		}

		public double Height
		{
			get { return mTop - mBottom; }
		}

		public CartPoint2d BottomLeft
		{
			get { return new CartPoint2d(mLeft, mBottom); }
		}

		public CartPoint2d BottomRight
		{
			get { return new CartPoint2d(mRight, mBottom); }
		}

		public CartPoint2d TopLeft
		{
			get { return new CartPoint2d(mLeft, mTop); }
		}

		public CartPoint2d TopRight
		{
			get { return new CartPoint2d(mRight, mTop); }
		}

		public CartPoint2d Center
		{
			// Midpoint of the edges; for example, box (0, 0, 4, 2) gives (2, 1).
			get { return new CartPoint2d((mRight + mLeft) * 0.5, (mTop + mBottom) * 0.5); }
		}

		public CartVector2d Size
		{
			get { return new CartVector2d(mRight - mLeft, mTop - mBottom); }
		}

		public CartBox2d(double left, double bottom, double right, double top)
		{
			// Equal edges pass these checks, so a zero-width or zero-height box is still valid.
			if (left > right)
				throw new ArgumentOutOfRangeException("right");
			if (bottom > top)
				throw new ArgumentOutOfRangeException("top");

			mLeft = left;
			mBottom = bottom;
			mRight = right;
			mTop = top;
			mIsValid = true;
		}

		public CartBox2d(ICartPoint2d p, double width, double height)
		{
			if (p == null)
				throw new ArgumentNullException("p");
			if (width < 0.0)
				throw new ArgumentOutOfRangeException("width");
			if (height < 0.0)
				throw new ArgumentOutOfRangeException("height");

			// Centers the box on p; for example, p (1, 1) with width 4 and height 2 gives (-1, 0,
			// 3, 2).
			mLeft = p.X - width * 0.5;
			mBottom = p.Y - height * 0.5;
			mRight = p.X + width * 0.5;
			mTop = p.Y + height * 0.5;
			mIsValid = true;
		}

		public override string ToString()
		{
			// The "r" round-trip format prints each double so it parses back to the same value.
			return mIsValid ? string.Format("(({0:r} {1:r}) ({2:r} {3:r}))", mLeft, mBottom, mRight, mTop) : "(invalid)";
		}

		public static bool operator !=(CartBox2d a, CartBox2d b)
		{
			return !(a.mIsValid == b.mIsValid && a.mLeft == b.mLeft && a.mBottom == b.mBottom && a.mRight == b.mRight) || !(a.mTop == b.mTop);
		}
		public static bool operator ==(CartBox2d a, CartBox2d b)
		{
			return a.mIsValid == b.mIsValid && a.mLeft == b.mLeft && a.mBottom == b.mBottom && a.mRight == b.mRight && a.mTop == b.mTop;
		}
		public bool Equals(CartBox2d b)
		{
			return mIsValid == b.mIsValid && mLeft == b.mLeft && mBottom == b.mBottom && mRight == b.mRight && mTop == b.mTop;
		}
		public override bool Equals(object obj)
		{
			return (obj is CartBox2d) ? this == (CartBox2d)obj : false;
		}
		public override int GetHashCode()
		{
			// Validity is hashed along with the edges, which matches Equals, where the flag also
			// takes part.
			return HashingHelper.ComposeHashCodes(mIsValid, mLeft, mBottom, mRight, mTop);
		}

		public bool Contains(double x, double y)
		{
			// Edges count as inside, and an invalid box contains no point.
			return mIsValid && x >= mLeft && x <= mRight && y >= mBottom && y <= mTop;
		}

		public bool Contains(ICartPoint2d p)
		{
			if (p == null) throw new ArgumentNullException("p");
			return Contains(p.X, p.Y);
		}

		public bool Contains(double x, double y, double epsilon)
		{
			if (epsilon < 0) throw new ArgumentOutOfRangeException("epsilon");
			// These comparisons are strict on the widened edges, so with epsilon 0 the edges
			// themselves are outside, unlike the two-argument overload; for example, box (0, 0, 1,
			// 1) with x = 1 and epsilon 0 returns false.
			return mIsValid && x > mLeft - epsilon && x < mRight + epsilon && y > mBottom - epsilon && y < mTop + epsilon;
		}

		public bool Contains(ICartPoint2d p, double epsilon)
		{
			if (p == null) throw new ArgumentNullException("p");
			return Contains(p.X, p.Y, epsilon);
		}

		public CartBox2d Add(ICartPoint2d p)
		{
			if (p == null) throw new ArgumentNullException("p");
			// An invalid box becomes a zero-size box at p; a valid one is widened only on the
			// sides p lies beyond, so (0, 0, 1, 1) plus (3, -1) gives (0, -1, 3, 1).
			return mIsValid
				? new CartBox2d(p.X < mLeft ? p.X : mLeft, p.Y < mBottom ? p.Y : mBottom, p.X > mRight ? p.X : mRight, p.Y > mTop ? p.Y : mTop)
				: new CartBox2d(p.X, p.Y, p.X, p.Y);
		}

		public CartBox2d CalcUnion(CartBox2d b)
		{
			// An invalid operand is the identity, so the union of two invalid boxes is this
			// invalid box.
			return !b.mIsValid
				? this
				: !mIsValid
				? b
				: new CartBox2d(Math.Min(mLeft, b.mLeft), Math.Min(mBottom, b.mBottom), Math.Max(mRight, b.mRight), Math.Max(mTop, b.mTop));
		}

		public bool Intersects(CartBox2d b)
		{
			// Uses <=, so boxes that only share an edge or a corner count as intersecting.
			return mIsValid && b.mIsValid
				? Math.Max(mLeft, b.mLeft) <= Math.Min(mRight, b.mRight) && Math.Max(mBottom, b.mBottom) <= Math.Min(mTop, b.mTop)
				: false;
		}

		/// <summary>
		/// Returns the intersection between this box and the specified box.
		/// </summary>
		/// <param name="b"></param>
		/// <returns></returns>
		/// <seealso cref="CartBox2d.Invalid"/>
		public CartBox2d CalcIntersection(CartBox2d b)
		{
			if (!mIsValid || !b.mIsValid)
			{
				return Invalid;
			}
			else
			{
				// The x overlap is checked before the y edges are computed; touching boxes such as
				// (0, 0, 1, 1) and (1, 0, 2, 1) yield the zero-width box (1, 0, 1, 1).
				double left = Math.Max(mLeft, b.mLeft);
				double right = Math.Min(mRight, b.mRight);
				if (left > right)
				{
					return Invalid;
				}
				else
				{
					double bottom = Math.Max(mBottom, b.mBottom);
					double top = Math.Min(mTop, b.mTop);
					if (bottom > top)
					{
						return Invalid;
					}
					else
					{
						return new CartBox2d(left, bottom, right, top);
					}
				}
			}
		}

		/// <summary>
		/// Grows or shrinks this box. The left edge is pushed left (or pulled right),
		/// the bottom edge is pushed down, the right edge is pushed right, and the top
		/// edge is pushed up by the specified ammount. If 'v' is negative, the respective edges are shrunk.
		/// </summary>
		/// <remarks>
		/// Warning: If shrinking calls for a box of negative width, the result collapses to zero width
		/// at the midpoint of the shrunk left and right edges. Similarly for negative height.
		/// 
		/// An invalid (empty) box grows into an invalid (empty) box.
		/// </remarks>
		/// <param name="v"></param>
		/// <returns></returns>
		public CartBox2d Grow(CartVector2d v)
		{
			return this.Grow(v, v);
		}
		public CartBox2d Grow(CartVector2d bottomLeft, CartVector2d topRight)
		{
			if (!mIsValid)
			{
				return Invalid;
			}
			else
			{
				// bottomLeft is subtracted and topRight added, so positive components always move
				// edges outward.
				var left = mLeft - bottomLeft.Dx;
				var bottom = mBottom - bottomLeft.Dy;
				var right = mRight + topRight.Dx;
				var top = mTop + topRight.Dy;
				if (left > right)
					left = right = (left + right) * 0.5;
				if (bottom > top)
					bottom = top = (bottom + top) * 0.5;
				return new CartBox2d(left, bottom, right, top);
			}
		}

		/// <summary>
		/// NOTE: Coordinates (<c>x</c> and <c>y</c>) that are not <see cref="MathHelper.Snap"/>ped are left unchanged.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="epsilon"></param>
		/// <returns></returns>
		public bool Snap(ref double x, ref double y, double epsilon)
		{
			// The y coordinate is snapped only if snapping x succeeded, because && short-circuits.
			return mIsValid && MathHelper.Snap(ref x, mLeft, mRight, epsilon) && MathHelper.Snap(ref y, mBottom, mTop, epsilon);
		}

		public bool Snap(ICartPoint2d p, double epsilon, out CartPoint2d snappedP)
		{
			// The coordinates are copied into locals because the Snap overload takes them by ref.
			double x = p.X;
			double y = p.Y;
			if (!Snap(ref x, ref y, epsilon))
			{
				snappedP = new CartPoint2d(p);
				return false;
			}
			else
			{
				snappedP = new CartPoint2d(x, y);
				return true;
			}
		}

		#region Clipping segment (p0, p1) to box this

		/// <summary>
		/// Returns the intersections between segment (p0, p1) and the edge of this box.
		/// </summary>
		/// <param name="p0"></param>
		/// <param name="p1"></param>
		/// <returns>An empty array, an array containing one point, or an array containing two points</returns>
		public CartPoint2d[] CalcIntersections(ICartPoint2d p0, ICartPoint2d p1)
		{
			if (p0 == null) throw new ArgumentNullException("p0");
			if (p1 == null) throw new ArgumentNullException("p1");
			// An invalid box has no edges to cross.
			if (!mIsValid) return new CartPoint2d[0];

			var x0 = p0.X;
			var y0 = p0.Y;
			var x1 = p1.X;
			var y1 = p1.Y;

			var outcodeP0 = this.CalcOutCode(x0, y0);
			var outcodeP1 = this.CalcOutCode(x1, y1);

			// If both endpoints share an outside bit, for example both are left of the box, the
			// whole segment lies outside and cannot cross an edge.
			if ((outcodeP0 & outcodeP1) != OutCode.ZERO)
			{
				return new CartPoint2d[0];
			}

			double x;
			double y;

			var isClippedP0 = false;
			var isClippedP1 = false;

			// Each pass moves p0 onto the edge line named by its highest-priority outcode bit,
			// then recomputes the code. The loop ends when p0 is inside; a rejection after the
			// move means the segment misses the box.
			while (ClipOnOutCode(x0, y0, x1, y1, outcodeP0, out x, out y))
			{
				isClippedP0 = true;
				x0 = x;
				y0 = y;
				outcodeP0 = CalcOutCode(x0, y0);
				if ((outcodeP0 & outcodeP1) != OutCode.ZERO)
				{
					return new CartPoint2d[0];
				}
			}

			// p1 is clipped against the segment whose p0 may already have been moved.
			while (this.ClipOnOutCode(x0, y0, x1, y1, outcodeP1, out x, out y))
			{
				isClippedP1 = true;
				x1 = x;
				y1 = y;
				outcodeP1 = CalcOutCode(x1, y1);
				if ((outcodeP0 & outcodeP1) != OutCode.ZERO)
				{
					return new CartPoint2d[0];
				}
			}

			// Only endpoints that were moved lie on an edge, so an endpoint that started inside is
			// not reported. For box (0, 0, 2, 2), p0 (-1, 1) and p1 (1, 1), p0 is clipped to (0,
			// 1) and only that point is returned.
			if (isClippedP0)
			{
				return isClippedP1
					? new[] { new CartPoint2d(x0, y0), new CartPoint2d(x1, y1) }
					: new[] { new CartPoint2d(x0, y0) };
			}
			else
			{
				return isClippedP1
					? new[] { new CartPoint2d(x1, y1) }
					: new CartPoint2d[0];
			}
		}

		/// <summary>
		/// x and y are classified separately, so a corner region sets two bits; ZERO means inside
		/// or on an edge.
		/// </summary>
		private OutCode CalcOutCode(double x, double y)
		{
			OutCode outCode = OutCode.ZERO;

			if (x < this.mLeft)
			{
				outCode = OutCode.LEFT;
			}
			else if (x > mRight)
			{
				outCode = OutCode.RIGHT;
			}

			if (y < mBottom)
			{
				outCode |= OutCode.BOTTOM;
			}
			else if (y > mTop)
			{
				outCode |= OutCode.TOP;
			}

			return outCode;
		}

		private bool ClipOnOutCode(double x0, double y0, double x1, double y1, OutCode outcode, out double x, out double y)
		{
			// TOP is checked first, then BOTTOM, RIGHT and LEFT. Within CalcIntersections a set
			// bit means this endpoint is strictly beyond that edge while the other is not, so the
			// divisor is nonzero.
			if ((outcode & OutCode.TOP) == OutCode.TOP)
			{
				// Solves the segment's line for the x where y equals mTop.
				x = x0 + (x1 - x0) * (mTop - y0) / (y1 - y0);
				y = mTop;
				return true;
			}
			else if ((outcode & OutCode.BOTTOM) == OutCode.BOTTOM)
			{
				x = x0 + (x1 - x0) * (mBottom - y0) / (y1 - y0);
				y = mBottom;
				return true;
			}
			else if ((outcode & OutCode.RIGHT) == OutCode.RIGHT)
			{
				y = y0 + (y1 - y0) * (mRight - x0) / (x1 - x0);
				x = mRight;
				return true;
			}
			else if ((outcode & OutCode.LEFT) == OutCode.LEFT)
			{
				y = y0 + (y1 - y0) * (mLeft - x0) / (x1 - x0);
				x = mLeft;
				return true;
			}
			// With no outside bit, nothing is clipped and x and y are only placeholders.
			x = 0;
			y = 0;
			return false;
		}
		#endregion

		public double CalcScaleToTouch(ICartPoint2d p)
		{
			// An invalid box is rejected as well as a zero-width or zero-height one.
			if (!mIsValid || Width == 0 || Height == 0)
				throw new InvalidOperationException("box has zero width or height; scale would be infinite");

			var c = this.Center;
			// Picks the corner in p's quadrant relative to the center, so the per-axis ratios
			// below are non-negative.
			var wallPoint = new CartPoint2d(p.X < c.X ? mLeft : mRight, p.Y < c.Y ? mBottom : mTop);
			var u = new CartVector2d(c, p);
			var v = new CartVector2d(c, wallPoint);

			DebugHelper.Assert(Math.Sign(u.Dx) == Math.Sign(v.Dx));
			DebugHelper.Assert(Math.Sign(u.Dy) == Math.Sign(v.Dy));

			// The larger ratio is the axis that touches first. For box (0, 0, 4, 2) and p (6, 1),
			// the corner is (4, 2), u = (4, 0), v = (2, 1), and the result is 2; scaling by 2
			// gives (-2, -1, 6, 3), whose right edge reaches x = 6.
			return Math.Max(u.Dx / v.Dx, u.Dy / v.Dy);
		}

		public double CalcScaleToFit(CartBox2d bounds)
		{
			if (!mIsValid || Width == 0 || Height == 0)
				throw new InvalidOperationException("box has zero width or height; scale would be infinite");

			var bc = bounds.Center;
			var c = this.Center;
			// Chooses the corner of bounds on the side of this box's center where the center of
			// bounds lies, and measures the scale needed to reach it.
			var wallPoint = new CartPoint2d(bc.X < c.X ? bounds.Left : bounds.Right, bc.Y < c.Y ? bounds.Bottom : bounds.Top);
			return this.CalcScaleToTouch(wallPoint);
		}

		public CartPoint2d Clamp(CartPoint2d p)
		{
			// An invalid box leaves p unchanged.
			return mIsValid ? new CartPoint2d(MathHelper.Clamp(p.X, mLeft, mRight), MathHelper.Clamp(p.Y, mBottom, mTop)) : p;
		}

		/// <summary>
		/// Sparked by: http://www.metanetsoftware.com/technique/tutorialA.html#section2
		/// </summary>
		/// <param name="angle">Ang in degrees</param>
		/// <returns></returns>
		public CartBox2d Rotate(double angle)
		{
			// The angle is given in degrees and converted to radians.
			var sin = Math.Sin(angle * Math.PI / 180);
			var cos = Math.Cos(angle * Math.PI / 180);

			// Each corner is rotated about the origin, not the box center, and the result is the
			// bounding box of the four rotated corners. At 90°, (1, 0, 2, 1) becomes about (-1, 1,
			// 0, 2).
			var ox1 = this.mLeft * cos - this.mBottom * sin;
			var oy1 = this.mLeft * sin + this.mBottom * cos;

			var ox2 = this.mLeft * cos - this.mTop * sin;
			var oy2 = this.mLeft * sin + this.mTop * cos;

			var ox3 = this.mRight * cos - this.mBottom * sin;
			var oy3 = this.mRight * sin + this.mBottom * cos;

			var ox4 = this.mRight * cos - this.mTop * sin;
			var oy4 = this.mRight * sin + this.mTop * cos;

			var xMin = Math.Min(Math.Min(ox1, ox2), Math.Min(ox3, ox4));
			var yMin = Math.Min(Math.Min(oy1, oy2), Math.Min(oy3, oy4));

			var xMax = Math.Max(Math.Max(ox1, ox2), Math.Max(ox3, ox4));
			var yMax = Math.Max(Math.Max(oy1, oy2), Math.Max(oy3, oy4));


			return new CartBox2d(xMin, yMin, xMax, yMax);
		}




		public static CartBox2d operator -(CartBox2d a, CartVector2d b)
		{
			// Translates the box and keeps its width and height.
			return new CartBox2d(a.mLeft - b.Dx, a.mBottom - b.Dy, a.mRight - b.Dx, a.mTop - b.Dy);
		}

		public static CartBox2d operator +(CartBox2d a, CartVector2d b)
		{
			return new CartBox2d(a.mLeft + b.Dx, a.mBottom + b.Dy, a.mRight + b.Dx, a.mTop + b.Dy);
		}

		/// <summary>
		/// Uses the float range widened to double.
		/// </summary>
		public readonly static CartBox2d ReallyBig = new CartBox2d(System.Single.MinValue, System.Single.MinValue, System.Single.MaxValue, System.Single.MaxValue);

		/// <summary>
		/// The bits combine, so a corner region holds one horizontal bit and one vertical bit.
		/// </summary>
		[Flags]
		private enum OutCode
		{
			ZERO = 0,
			LEFT = 1,
			RIGHT = 0x02,
			BOTTOM = 0x04,
			TOP = 0x08
		}
	}
}
