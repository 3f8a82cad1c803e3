/*
 * Holds only a BlendShape; Formal1 has no separate Shoes object.
 */
namespace MilaBex.UI.Messages.Model.M00.Formal1
{
	public sealed class Formal1 {
		public BlendShape.BlendShape BlendShape {
			get;
		}
		public Formal1(BlendShape.BlendShape BlendShape) {
			this.BlendShape = BlendShape;
		}
	}
}
