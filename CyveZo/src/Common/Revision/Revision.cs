/*
 * Wraps a long as a comparable revision: 0 means uninitialized, 1 is the initial revision, 2 the
 * first modified one, and long.MaxValue - 1 the highest valid value, which leaves long.MaxValue to
 * mark overflow. Next adds one without any check, so callers find overflow afterwards through
 * IsOverflown or Validate. Comparison and equality use only the raw body.
 */
using System;

namespace CyveZo.Common.Revision
{
	public struct Revision : IEquatable<Revision>
	{
		public readonly long body;

		public static Revision Invalid { get { return new Revision(0); } }

		public static Revision Initial { get { return new Revision(1); } }

		public static Revision FirstModified { get { return new Revision(2); } }

		public static Revision MaxValid { get { return new Revision(MAX_VALUE); } }

		const long MAX_VALUE = long.MaxValue - 1;

		private Revision(long body)
		{
			this.body = body;
		}

		public bool IsInvalid
		{
			get
			{
				// Zero, any negative body and long.MaxValue are invalid; MaxValid (long.MaxValue -
				// 1) still counts as valid.
				return body <= 0 || body == long.MaxValue;
			}
		}

		public bool IsInitialized
		{
			get
			{
				return body != 0;
			}
		}

		public bool IsMaxValid
		{
			get
			{
				return body == MAX_VALUE;
			}
		}

		public bool IsOverflown
		{
			get
			{
				return body == long.MaxValue;
			}
		}

		public bool IsUnderflown
		{
			get
			{
				return body < 0;
			}
		}

		public void Validate()
		{
			// The checks run in this order, so a zero body reports as uninitialized; zero is not
			// underflown, since that needs a negative body.
			if (!IsInitialized) throw new RevisionUninitializedException();
			if (IsOverflown) throw new RevisionOverflowException();
			if (IsUnderflown) throw new RevisionUnderflowException(body);
		}

		public Revision Next()
		{
			// Calling Next on MaxValid gives long.MaxValue, which IsOverflown then reports.
			return new Revision(body + 1);
		}

		public static bool operator >=(Revision left, Revision right)
		{
			return left.body >= right.body;
		}

		public static bool operator <=(Revision left, Revision right)
		{
			return left.body <= right.body;
		}

		public static bool operator <(Revision left, Revision right)
		{
			return left.body < right.body;
		}

		public static bool operator >(Revision left, Revision right)
		{
			return left.body > right.body;
		}

		bool IEquatable<Revision>.Equals(Revision other)
		{
			return this.body == other.body;
		}

		public static bool operator ==(Revision left, Revision right)
		{
			return left.body == right.body;
		}

		public static bool operator !=(Revision left, Revision right)
		{
			return !(left == right);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is Revision)) return false;
			return ((IEquatable<Revision>)this).Equals((Revision)obj);
		}

		public override int GetHashCode()
		{
			return 0;
		}

		public override string ToString()
		{
			return string.Format("<Revision {0}>", body);
		}
	}
}
