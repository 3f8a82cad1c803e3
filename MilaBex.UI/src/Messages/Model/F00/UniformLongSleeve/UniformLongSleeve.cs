/*
 * Holds the BlendShape from its own namespace, a type separate from the Tops BlendShape even
 * though both have a CuffTightness.
 */
namespace MilaBex.UI.Messages.Model.F00.UniformLongSleeve
{
	public sealed class UniformLongSleeve {
		public BlendShape.BlendShape BlendShape {
			get;
		}
		public UniformLongSleeve(BlendShape.BlendShape BlendShape) {
			this.BlendShape = BlendShape;
		}
	}
}
