/*
 * Holds seven strings fixed at construction and read through get-only properties; nothing can
 * change them later.
 */
namespace MilaBex.UI.Messages.Model.M00.Casual2.BlendShape
{
	public sealed class BlendShape {
		public string FoodNarrow {
			get;
		}
		public string HeightLong {
			get;
		}
		public string Skirt {
			get;
		}
		public string SleeveCrease {
			get;
		}
		public string SleeveSqueeze {
			get;
		}
		public string SleeveThick {
			get;
		}
		public string WidthWide {
			get;
		}
		/// <summary>
		/// Parameter order mirrors property order. Because all seven are strings, only their names
		/// keep FoodNarrow and the others apart, and a swapped call still compiles.
		/// </summary>
		public BlendShape(string FoodNarrow, string HeightLong, string Skirt, string SleeveCrease, string SleeveSqueeze, string SleeveThick, string WidthWide) {
			this.FoodNarrow = FoodNarrow;
			this.HeightLong = HeightLong;
			this.Skirt = Skirt;
			this.SleeveCrease = SleeveCrease;
			this.SleeveSqueeze = SleeveSqueeze;
			this.SleeveThick = SleeveThick;
			this.WidthWide = WidthWide;
		}
	}
}
