/*
 * Holds one Untitled string, fixed at construction and get-only afterwards.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.WindowTitle {
	public sealed class WindowTitle {
		public string Untitled { get; }
		public WindowTitle(string Untitled) {
			this.Untitled = Untitled;
		}
	}
}
