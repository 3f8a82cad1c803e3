/*
 * Holds five strings set once. The height property is spelled HightLong here, while Casual2 and
 * Formal1 use HeightLong, so code that reads height values across outfits must use each spelling
 * as it stands.
 */
namespace MilaBex.UI.Messages.Model.M00.Casual1.BlendShape
{
	public sealed class BlendShape {
		public string HightLong {
			get;
		}
		public string Skirt {
			get;
		}
		public string SleeveLong {
			get;
		}
		public string SleeveNarrow {
			get;
		}
		public string WidthWide {
			get;
		}
		public BlendShape(string HightLong, string Skirt, string SleeveLong, string SleeveNarrow, string WidthWide) {
			this.HightLong = HightLong;
			this.Skirt = Skirt;
			this.SleeveLong = SleeveLong;
			this.SleeveNarrow = SleeveNarrow;
			this.WidthWide = WidthWide;
		}
	}
}
