/*
 * Holds only a Shoes object, with no BlendShape, unlike Casual1 and Casual2.
 */
namespace MilaBex.UI.Messages.Model.M00.Casual3
{
	public sealed class Casual3 {
		public Shoes.Shoes Shoes {
			get;
		}
		public Casual3(Shoes.Shoes Shoes) {
			this.Shoes = Shoes;
		}
	}
}
