/*
 * Abstract exception base that passes its message straight to Exception.
 */
using System;

namespace CyveZo.Common.Revision
{
	public abstract class InvalidRevisionException : Exception
	{
		public InvalidRevisionException(string message) : base(message) { }
	}
}
