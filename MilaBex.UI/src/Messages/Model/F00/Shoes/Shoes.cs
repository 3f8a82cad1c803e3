/*
 * Holds one F00 Shoes BlendShape; the reference is set once and cannot be replaced.
 */
namespace MilaBex.UI.Messages.Model.F00.Shoes
{
	public sealed class Shoes {
		public BlendShape.BlendShape BlendShape {
			get;
		}
		public Shoes(BlendShape.BlendShape BlendShape) {
			this.BlendShape = BlendShape;
		}
	}
}
