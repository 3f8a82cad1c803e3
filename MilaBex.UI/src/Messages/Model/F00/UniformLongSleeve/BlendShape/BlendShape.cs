/*
 * Holds two strings, CuffTightness and SleeveCrease, fixed at construction. Both are strings, so
 * swapped constructor arguments go unnoticed.
 */
namespace MilaBex.UI.Messages.Model.F00.UniformLongSleeve.BlendShape
{
	public sealed class BlendShape {
		public string CuffTightness {
			get;
		}
		public string SleeveCrease {
			get;
		}
		public BlendShape(string CuffTightness, string SleeveCrease) {
			this.CuffTightness = CuffTightness;
			this.SleeveCrease = SleeveCrease;
		}
	}
}
