/*
 * Four strings fixed at construction; AgeLimit_ carries a trailing underscore because in C# a
 * member can't share the name of its enclosing class.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidHub.AgeLimit {
	public sealed class AgeLimit {
		public string AgeLimit_ { get; }
		public string Normal { get; }
		public string R15 { get; }
		public string R18 { get; }
		public AgeLimit(string AgeLimit_, string Normal, string R15, string R18) {
			this.AgeLimit_ = AgeLimit_;
			this.Normal = Normal;
			this.R15 = R15;
			this.R18 = R18;
		}
	}
}
