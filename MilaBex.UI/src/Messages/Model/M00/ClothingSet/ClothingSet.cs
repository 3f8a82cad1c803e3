/*
 * Has the same nine property names as the M00 Accessory class but is a separate type, so the two
 * cannot be used in place of each other and each must be filled on its own.
 */
namespace MilaBex.UI.Messages.Model.M00.ClothingSet {
	public sealed class ClothingSet {
		public string M00_000 {
			get;
		}
		public string M00_001_01 {
			get;
		}
		public string M00_002_01 {
			get;
		}
		public string M00_003_01 {
			get;
		}
		public string M00_004_01 {
			get;
		}
		public string M00_005_01 {
			get;
		}
		public string M00_006_01 {
			get;
		}
		public string M00_007_01 {
			get;
		}
		public string M00_008_01 {
			get;
		}
		/// <summary>
		/// Stores each argument exactly as given, null included, with no check. The this. prefix
		/// separates each property from its same-named parameter.
		/// </summary>
		public ClothingSet(string M00_000, string M00_001_01, string M00_002_01, string M00_003_01, string M00_004_01, string M00_005_01, string M00_006_01, string M00_007_01, string M00_008_01) {
			this.M00_000 = M00_000;
			this.M00_001_01 = M00_001_01;
			this.M00_002_01 = M00_002_01;
			this.M00_003_01 = M00_003_01;
			this.M00_004_01 = M00_004_01;
			this.M00_005_01 = M00_005_01;
			this.M00_006_01 = M00_006_01;
			this.M00_007_01 = M00_007_01;
			this.M00_008_01 = M00_008_01;
		}
	}
}
