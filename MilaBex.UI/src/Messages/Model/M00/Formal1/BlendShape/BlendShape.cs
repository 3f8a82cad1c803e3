/*
 * Holds five strings set once. Unlike in the Casual sets, the shoe values ShoesHeelSmall and
 * ShoesHi live here rather than in a separate Shoes object.
 */
namespace MilaBex.UI.Messages.Model.M00.Formal1.BlendShape
{
	public sealed class BlendShape {
		public string HeightLong {
			get;
		}
		public string ShoesHeelSmall {
			get;
		}
		public string ShoesHi {
			get;
		}
		public string SleeveNarrow {
			get;
		}
		public string WaistNarrow {
			get;
		}
		public BlendShape(string HeightLong, string ShoesHeelSmall, string ShoesHi, string SleeveNarrow, string WaistNarrow) {
			this.HeightLong = HeightLong;
			this.ShoesHeelSmall = ShoesHeelSmall;
			this.ShoesHi = ShoesHi;
			this.SleeveNarrow = SleeveNarrow;
			this.WaistNarrow = WaistNarrow;
		}
	}
}
