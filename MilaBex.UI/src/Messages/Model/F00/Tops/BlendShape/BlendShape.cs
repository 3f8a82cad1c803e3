/*
 * Holds nine strings, set once through the constructor and read through get-only properties. There
 * are no setters, so changing any value means building a new instance.
 */
namespace MilaBex.UI.Messages.Model.F00.Tops.BlendShape
{
	public sealed class BlendShape {
		public string CuffTightness {
			get;
		}
		public string ShoulderFlat {
			get;
		}
		public string SkirtALine {
			get;
		}
		public string SkirtLength {
			get;
		}
		public string SkirtLightness {
			get;
		}
		public string SkirtPanier {
			get;
		}
		public string SkirtStraight {
			get;
		}
		public string SkirtTipSpread {
			get;
		}
		public string SleeveWidth {
			get;
		}
		/// <summary>
		/// Parameters follow the same alphabetical order as the properties. All nine are strings,
		/// so a misordered call still compiles and stores values under the wrong names.
		/// </summary>
		public BlendShape(string CuffTightness, string ShoulderFlat, string SkirtALine, string SkirtLength, string SkirtLightness, string SkirtPanier, string SkirtStraight, string SkirtTipSpread, string SleeveWidth) {
			this.CuffTightness = CuffTightness;
			this.ShoulderFlat = ShoulderFlat;
			this.SkirtALine = SkirtALine;
			this.SkirtLength = SkirtLength;
			this.SkirtLightness = SkirtLightness;
			this.SkirtPanier = SkirtPanier;
			this.SkirtStraight = SkirtStraight;
			this.SkirtTipSpread = SkirtTipSpread;
			this.SleeveWidth = SleeveWidth;
		}
	}
}
