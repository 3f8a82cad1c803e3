/*
 * Bundles the text for seven avatar editor panels and screens, one read-only property each, all
 * assigned once from the constructor. Callers go from VRoidStudio.GUI into AvatarEditor and then
 * into a panel to reach its strings. The two accessory branches hold a screen name directly. The
 * other five each wrap one or two further panel objects.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor {
	/// <summary>
	/// Holds the text for each avatar editor panel, with one branch per panel.
	/// </summary>
	public sealed class AvatarEditor {
		public MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.AccessoryBoneEditorScreenTransform.AccessoryBoneEditorScreenTransform AccessoryBoneEditorScreenTransform { get; }
		public MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.AccessoryDesignEditorScreenTransform.AccessoryDesignEditorScreenTransform AccessoryDesignEditorScreenTransform { get; }
		public MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.ClothingEditor.ClothingEditor ClothingEditor { get; }
		public MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.FaceEditor.FaceEditor FaceEditor { get; }
		/// <summary>
		/// This HairEditor is a different type from the V1 Studio HairEditor of the same name, and
		/// the full namespace in each declaration is what keeps them apart.
		/// </summary>
		public MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.HairEditor.HairEditor HairEditor { get; }
		public MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.PhotoBooth.PhotoBooth PhotoBooth { get; }
		public MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.TextureEditor.TextureEditor TextureEditor { get; }
		/// <summary>
		/// Seven arguments of seven distinct types, so the compiler rejects any change in their
		/// order.
		/// </summary>
		public AvatarEditor(MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.AccessoryBoneEditorScreenTransform.AccessoryBoneEditorScreenTransform AccessoryBoneEditorScreenTransform, MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.AccessoryDesignEditorScreenTransform.AccessoryDesignEditorScreenTransform AccessoryDesignEditorScreenTransform, MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.ClothingEditor.ClothingEditor ClothingEditor, MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.FaceEditor.FaceEditor FaceEditor, MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.HairEditor.HairEditor HairEditor, MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.PhotoBooth.PhotoBooth PhotoBooth, MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.TextureEditor.TextureEditor TextureEditor) {
			// Nothing here checks for null, so a missing panel is noticed only when a view reads
			// through it.
			this.AccessoryBoneEditorScreenTransform = AccessoryBoneEditorScreenTransform;
			this.AccessoryDesignEditorScreenTransform = AccessoryDesignEditorScreenTransform;
			this.ClothingEditor = ClothingEditor;
			this.FaceEditor = FaceEditor;
			this.HairEditor = HairEditor;
			this.PhotoBooth = PhotoBooth;
			this.TextureEditor = TextureEditor;
		}
	}
}
