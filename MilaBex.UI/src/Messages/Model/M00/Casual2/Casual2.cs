/*
 * Has the same shape as Casual1: a BlendShape and a Shoes from the Casual2 namespace, both
 * read-only.
 */
namespace MilaBex.UI.Messages.Model.M00.Casual2
{
	public sealed class Casual2 {
		public BlendShape.BlendShape BlendShape {
			get;
		}
		public Shoes.Shoes Shoes {
			get;
		}
		public Casual2(BlendShape.BlendShape BlendShape, Shoes.Shoes Shoes) {
			this.BlendShape = BlendShape;
			this.Shoes = Shoes;
		}
	}
}
