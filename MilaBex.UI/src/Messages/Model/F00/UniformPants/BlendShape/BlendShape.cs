/*
 * Holds four strings set once by the constructor. ShoesIn and ShoesOut are separate values;
 * neither is derived from the other, so both must be supplied.
 */
namespace MilaBex.UI.Messages.Model.F00.UniformPants.BlendShape
{
	public sealed class BlendShape {
		public string PantsCrease {
			get;
		}
		public string PantsWidth {
			get;
		}
		public string ShoesIn {
			get;
		}
		public string ShoesOut {
			get;
		}
		public BlendShape(string PantsCrease, string PantsWidth, string ShoesIn, string ShoesOut) {
			this.PantsCrease = PantsCrease;
			this.PantsWidth = PantsWidth;
			this.ShoesIn = ShoesIn;
			this.ShoesOut = ShoesOut;
		}
	}
}
