/*
 * Wraps a single string, Low, which is fixed at construction.
 */
namespace MilaBex.UI.Messages.Model.F00.Shoes.BlendShape
{
	public sealed class BlendShape {
		public string Low {
			get;
		}
		public BlendShape(string Low) {
			this.Low = Low;
		}
	}
}
