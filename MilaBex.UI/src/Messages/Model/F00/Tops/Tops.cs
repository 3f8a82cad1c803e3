/*
 * Holds the F00 Tops BlendShape, set at construction and exposed read-only.
 */
namespace MilaBex.UI.Messages.Model.F00.Tops
{
	public sealed class Tops {
		public BlendShape.BlendShape BlendShape {
			get;
		}
		public Tops(BlendShape.BlendShape BlendShape) {
			this.BlendShape = BlendShape;
		}
	}
}
