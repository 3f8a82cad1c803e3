/*
 * Holds ten strings in five pairs, where each base name has a matching Indexed variant. The pairs
 * are BrushHairGroup, BrushHairStrand, HairBoneGroup, ProceduralHairGroup and
 * ProceduralHairStrand. All ten are set once by the constructor and never change afterward.
 */
namespace MilaBex.UI.Messages.Model.HairEditor
{
	public sealed class HairEditor {
		public string BrushHairGroup {
			get;
		}
		public string BrushHairGroupIndexed {
			get;
		}
		public string BrushHairStrand {
			get;
		}
		public string BrushHairStrandIndexed {
			get;
		}
		public string HairBoneGroup {
			get;
		}
		public string HairBoneGroupIndexed {
			get;
		}
		public string ProceduralHairGroup {
			get;
		}
		public string ProceduralHairGroupIndexed {
			get;
		}
		public string ProceduralHairStrand {
			get;
		}
		public string ProceduralHairStrandIndexed {
			get;
		}
		/// <summary>
		/// All ten parameters are strings in alphabetical order, so arguments swapped by position
		/// compile without complaint. The this. prefix is what tells each property apart from its
		/// same-named parameter; dropping it would leave that property null.
		/// </summary>
		public HairEditor(string BrushHairGroup, string BrushHairGroupIndexed, string BrushHairStrand, string BrushHairStrandIndexed, string HairBoneGroup, string HairBoneGroupIndexed, string ProceduralHairGroup, string ProceduralHairGroupIndexed, string ProceduralHairStrand, string ProceduralHairStrandIndexed) {
			this.BrushHairGroup = BrushHairGroup;
			this.BrushHairGroupIndexed = BrushHairGroupIndexed;
			this.BrushHairStrand = BrushHairStrand;
			this.BrushHairStrandIndexed = BrushHairStrandIndexed;
			this.HairBoneGroup = HairBoneGroup;
			this.HairBoneGroupIndexed = HairBoneGroupIndexed;
			this.ProceduralHairGroup = ProceduralHairGroup;
			this.ProceduralHairGroupIndexed = ProceduralHairGroupIndexed;
			this.ProceduralHairStrand = ProceduralHairStrand;
			this.ProceduralHairStrandIndexed = ProceduralHairStrandIndexed;
		}
	}
}
