/*
 * Pairs a Casual1 BlendShape with Casual1 Shoes. Both are fixed at construction and resolved
 * inside the Casual1 namespace.
 */
namespace MilaBex.UI.Messages.Model.M00.Casual1
{
	public sealed class Casual1 {
		public BlendShape.BlendShape BlendShape {
			get;
		}
		public Shoes.Shoes Shoes {
			get;
		}
		public Casual1(BlendShape.BlendShape BlendShape, Shoes.Shoes Shoes) {
			this.BlendShape = BlendShape;
			this.Shoes = Shoes;
		}
	}
}
