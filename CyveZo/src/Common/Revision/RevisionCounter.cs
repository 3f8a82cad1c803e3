/*
 * Hands out increasing revisions starting at 3, because the counter starts at FirstModified (2)
 * and increments before returning. NeedsRefresh turns true at MaxValid, and GenerateNext throws
 * once the next value is long.MaxValue.
 */
using System;

namespace CyveZo.Common.Revision
{
	public sealed class RevisionCounter
	{
		private Revision revision;

		public RevisionCounter()
		{
			revision = Revision.FirstModified;
		}

		public bool NeedsRefresh
		{
			get
			{
				return revision.IsMaxValid;
			}
		}

		public void Reset()
		{
			revision = Revision.FirstModified;
		}

		public Revision GenerateNext()
		{
			revision = revision.Next();
			var res = revision;
			if (revision.IsOverflown)
			{
				throw new InvalidOperationException("RevisionCounter overflown");
			}
			return res;
		}
	}
}
