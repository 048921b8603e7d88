/*
 * Mutable holder of two values of independent types; both can be reassigned after construction.
 */
namespace ALRITRA.Frameworks.Core.Collections
{
	public class Pair<TFirst, TSecond>
	{
		private TFirst mFirst;
		private TSecond mSecond;

		public TFirst First
		{
			get { return this.mFirst; }
			set { this.mFirst = value; }
		}

		public TSecond Second
		{
			get { return this.mSecond; }
			set { this.mSecond = value; }
		}

		public Pair(TFirst first, TSecond second)
		{
			this.mFirst = first;
			this.mSecond = second;
		}
	}
}
