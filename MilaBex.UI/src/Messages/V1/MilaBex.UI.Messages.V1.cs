/*
 * Immutable holder whose constructor stores the given Studio group unchecked, null included.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.V1 {
	public sealed class V1 {
		public MilaBex.UI.Messages.V1.Studio.Studio Studio { get; }
		public V1(MilaBex.UI.Messages.V1.Studio.Studio Studio) {
			this.Studio = Studio;
		}
	}
}
