/*
 * Holds the UniformPants BlendShape, set once and exposed read-only.
 */
namespace MilaBex.UI.Messages.Model.F00.UniformPants
{
	public sealed class UniformPants {
		public BlendShape.BlendShape BlendShape {
			get;
		}
		public UniformPants(BlendShape.BlendShape BlendShape) {
			this.BlendShape = BlendShape;
		}
	}
}
