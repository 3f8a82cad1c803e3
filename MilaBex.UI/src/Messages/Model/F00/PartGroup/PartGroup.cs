/*
 * Holds a fixed set of strings and one Face entry, all set once by the constructor and read
 * through get-only properties, so an instance never changes after creation. Apart from F00_Face,
 * each name is F00_, a three-digit group, a two-digit group and a part word such as Body, Tops,
 * Shoes, Bottoms or AccessoryNeck. Not every group has every part word, so code that walks the
 * groups cannot assume a complete grid of properties.
 */
namespace MilaBex.UI.Messages.Model.F00.PartGroup
{
	public sealed class PartGroup {
		/// <summary>
		/// This is the only entry whose two-digit group is 00; every other numbered group starts at
		/// 01.
		/// </summary>
		public string F00_000_00_Body {
			get;
		}
		/// <summary>
		/// AccessoryNeck appears only in groups 001_01 and 003_01.
		/// </summary>
		public string F00_001_01_AccessoryNeck {
			get;
		}
		public string F00_001_01_Body {
			get;
		}
		public string F00_001_01_Bottoms {
			get;
		}
		public string F00_001_01_Shoes {
			get;
		}
		public string F00_001_01_Tops {
			get;
		}
		public string F00_001_02_Tops {
			get;
		}
		public string F00_002_01_Body {
			get;
		}
		public string F00_002_01_Shoes {
			get;
		}
		public string F00_002_01_Tops {
			get;
		}
		/// <summary>
		/// Sub-groups above 01 carry only Tops. The one exception is 008_02, which also has
		/// Bottoms. Group 002 runs to 04, the most of any group.
		/// </summary>
		public string F00_002_02_Tops {
			get;
		}
		public string F00_002_03_Tops {
			get;
		}
		public string F00_002_04_Tops {
			get;
		}
		public string F00_003_01_AccessoryNeck {
			get;
		}
		public string F00_003_01_Body {
			get;
		}
		public string F00_003_01_Bottoms {
			get;
		}
		public string F00_003_01_Shoes {
			get;
		}
		public string F00_003_01_Tops {
			get;
		}
		public string F00_003_02_Tops {
			get;
		}
		public string F00_004_01_Body {
			get;
		}
		public string F00_004_01_Bottoms {
			get;
		}
		public string F00_004_01_Shoes {
			get;
		}
		public string F00_004_01_Tops {
			get;
		}
		public string F00_005_01_Body {
			get;
		}
		public string F00_005_01_Shoes {
			get;
		}
		public string F00_005_01_Tops {
			get;
		}
		public string F00_006_01_Body {
			get;
		}
		public string F00_006_01_Shoes {
			get;
		}
		public string F00_006_01_Tops {
			get;
		}
		/// <summary>
		/// Group 007 has only Body and Shoes. Group 008 has no Shoes entry at all.
		/// </summary>
		public string F00_007_01_Body {
			get;
		}
		public string F00_007_01_Shoes {
			get;
		}
		public string F00_008_01_Body {
			get;
		}
		public string F00_008_01_Bottoms {
			get;
		}
		public string F00_008_01_Tops {
			get;
		}
		public string F00_008_02_Bottoms {
			get;
		}
		public string F00_008_02_Tops {
			get;
		}
		public string F00_008_03_Tops {
			get;
		}
		/// <summary>
		/// F00_Face is the one name without number groups, and it comes last in both the properties
		/// and the constructor parameters.
		/// </summary>
		public string F00_Face {
			get;
		}
		/// <summary>
		/// Takes thirty-eight string parameters in the same order as the properties. Because they
		/// all share one type, swapping two arguments still compiles and quietly stores each value
		/// under the wrong property. Named arguments at call sites make such a slip visible.
		/// </summary>
		public PartGroup(string F00_000_00_Body, string F00_001_01_AccessoryNeck, string F00_001_01_Body, string F00_001_01_Bottoms, string F00_001_01_Shoes, string F00_001_01_Tops, string F00_001_02_Tops, string F00_002_01_Body, string F00_002_01_Shoes, string F00_002_01_Tops, string F00_002_02_Tops, string F00_002_03_Tops, string F00_002_04_Tops, string F00_003_01_AccessoryNeck, string F00_003_01_Body, string F00_003_01_Bottoms, string F00_003_01_Shoes, string F00_003_01_Tops, string F00_003_02_Tops, string F00_004_01_Body, string F00_004_01_Bottoms, string F00_004_01_Shoes, string F00_004_01_Tops, string F00_005_01_Body, string F00_005_01_Shoes, string F00_005_01_Tops, string F00_006_01_Body, string F00_006_01_Shoes, string F00_006_01_Tops, string F00_007_01_Body, string F00_007_01_Shoes, string F00_008_01_Body, string F00_008_01_Bottoms, string F00_008_01_Tops, string F00_008_02_Bottoms, string F00_008_02_Tops, string F00_008_03_Tops, string F00_Face) {
			// Each parameter hides the property with the same name, so this. is what makes the
			// value land on the property. Without it the parameter would be assigned to itself and
			// the property would stay null.
			this.F00_000_00_Body = F00_000_00_Body;
			this.F00_001_01_AccessoryNeck = F00_001_01_AccessoryNeck;
			this.F00_001_01_Body = F00_001_01_Body;
			this.F00_001_01_Bottoms = F00_001_01_Bottoms;
			this.F00_001_01_Shoes = F00_001_01_Shoes;
			this.F00_001_01_Tops = F00_001_01_Tops;
			this.F00_001_02_Tops = F00_001_02_Tops;
			this.F00_002_01_Body = F00_002_01_Body;
			this.F00_002_01_Shoes = F00_002_01_Shoes;
			this.F00_002_01_Tops = F00_002_01_Tops;
			this.F00_002_02_Tops = F00_002_02_Tops;
			this.F00_002_03_Tops = F00_002_03_Tops;
			this.F00_002_04_Tops = F00_002_04_Tops;
			this.F00_003_01_AccessoryNeck = F00_003_01_AccessoryNeck;
			this.F00_003_01_Body = F00_003_01_Body;
			this.F00_003_01_Bottoms = F00_003_01_Bottoms;
			this.F00_003_01_Shoes = F00_003_01_Shoes;
			this.F00_003_01_Tops = F00_003_01_Tops;
			this.F00_003_02_Tops = F00_003_02_Tops;
			this.F00_004_01_Body = F00_004_01_Body;
			this.F00_004_01_Bottoms = F00_004_01_Bottoms;
			this.F00_004_01_Shoes = F00_004_01_Shoes;
			this.F00_004_01_Tops = F00_004_01_Tops;
			this.F00_005_01_Body = F00_005_01_Body;
			this.F00_005_01_Shoes = F00_005_01_Shoes;
			this.F00_005_01_Tops = F00_005_01_Tops;
			this.F00_006_01_Body = F00_006_01_Body;
			this.F00_006_01_Shoes = F00_006_01_Shoes;
			this.F00_006_01_Tops = F00_006_01_Tops;
			this.F00_007_01_Body = F00_007_01_Body;
			this.F00_007_01_Shoes = F00_007_01_Shoes;
			this.F00_008_01_Body = F00_008_01_Body;
			this.F00_008_01_Bottoms = F00_008_01_Bottoms;
			this.F00_008_01_Tops = F00_008_01_Tops;
			this.F00_008_02_Bottoms = F00_008_02_Bottoms;
			this.F00_008_02_Tops = F00_008_02_Tops;
			this.F00_008_03_Tops = F00_008_03_Tops;
			this.F00_Face = F00_Face;
		}
	}
}
