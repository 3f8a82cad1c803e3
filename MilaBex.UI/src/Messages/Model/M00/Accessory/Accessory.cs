/*
 * Holds nine strings: M00_000, then M00_001_01 through M00_008_01, one for each number from 001 to
 * 008. All are fixed at construction.
 */
namespace MilaBex.UI.Messages.Model.M00.Accessory
{
	public sealed class Accessory {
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
		/// Takes its arguments by position in the same order as the properties. Since every
		/// parameter is a string, a misplaced argument is not caught by the compiler.
		/// </summary>
		public Accessory(string M00_000, string M00_001_01, string M00_002_01, string M00_003_01, string M00_004_01, string M00_005_01, string M00_006_01, string M00_007_01, string M00_008_01) {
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
