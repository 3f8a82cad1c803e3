/*
 * Builds an immutable group from four preset-view classes that share one shape, each holding a
 * Customize and a Preset string set once by its constructor. UserControls takes one instance of
 * each and exposes them through get-only properties, so the four leaves must be built before the
 * parent. No constructor here checks for null, and although the four child types have matching
 * members they are distinct types, so one can't be passed in place of another.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidStudio.GUI.UserControls {
	public sealed class UserControls {
		public MilaBex.UI.Messages.VRoidStudio.GUI.UserControls.DummyBodyPresetViewTransform.DummyBodyPresetViewTransform DummyBodyPresetViewTransform { get; }
		public MilaBex.UI.Messages.VRoidStudio.GUI.UserControls.DummyClothingPresetViewTransform.DummyClothingPresetViewTransform DummyClothingPresetViewTransform { get; }
		public MilaBex.UI.Messages.VRoidStudio.GUI.UserControls.DummyFacePresetViewTransform.DummyFacePresetViewTransform DummyFacePresetViewTransform { get; }
		public MilaBex.UI.Messages.VRoidStudio.GUI.UserControls.DummyHairPresetViewTransform.DummyHairPresetViewTransform DummyHairPresetViewTransform { get; }
		/// <summary>
		/// Parameter order is Body, Clothing, Face, Hair; because each has its own type, a
		/// misordered argument fails to compile rather than silently swapping values.
		/// </summary>
		public UserControls(MilaBex.UI.Messages.VRoidStudio.GUI.UserControls.DummyBodyPresetViewTransform.DummyBodyPresetViewTransform DummyBodyPresetViewTransform, MilaBex.UI.Messages.VRoidStudio.GUI.UserControls.DummyClothingPresetViewTransform.DummyClothingPresetViewTransform DummyClothingPresetViewTransform, MilaBex.UI.Messages.VRoidStudio.GUI.UserControls.DummyFacePresetViewTransform.DummyFacePresetViewTransform DummyFacePresetViewTransform, MilaBex.UI.Messages.VRoidStudio.GUI.UserControls.DummyHairPresetViewTransform.DummyHairPresetViewTransform DummyHairPresetViewTransform) {
			this.DummyBodyPresetViewTransform = DummyBodyPresetViewTransform;
			this.DummyClothingPresetViewTransform = DummyClothingPresetViewTransform;
			this.DummyFacePresetViewTransform = DummyFacePresetViewTransform;
			this.DummyHairPresetViewTransform = DummyHairPresetViewTransform;
		}
	}
}
namespace MilaBex.UI.Messages.VRoidStudio.GUI.UserControls.DummyHairPresetViewTransform {
	public sealed class DummyHairPresetViewTransform {
		public string Customize { get; }
		public string Preset { get; }
		/// <summary>
		/// Customize comes before Preset in each of the four preset-view constructors; both are
		/// strings, so reversing them compiles and swaps the values.
		/// </summary>
		public DummyHairPresetViewTransform(string Customize, string Preset) {
			this.Customize = Customize;
			this.Preset = Preset;
		}
	}
}
namespace MilaBex.UI.Messages.VRoidStudio.GUI.UserControls.DummyFacePresetViewTransform {
	public sealed class DummyFacePresetViewTransform {
		public string Customize { get; }
		public string Preset { get; }
		public DummyFacePresetViewTransform(string Customize, string Preset) {
			this.Customize = Customize;
			this.Preset = Preset;
		}
	}
}
namespace MilaBex.UI.Messages.VRoidStudio.GUI.UserControls.DummyClothingPresetViewTransform {
	public sealed class DummyClothingPresetViewTransform {
		public string Customize { get; }
		public string Preset { get; }
		public DummyClothingPresetViewTransform(string Customize, string Preset) {
			this.Customize = Customize;
			this.Preset = Preset;
		}
	}
}
namespace MilaBex.UI.Messages.VRoidStudio.GUI.UserControls.DummyBodyPresetViewTransform {
	/// <summary>
	/// Shares its two-string shape with the other three preset-view types, yet as a separate type
	/// it can only fill the DummyBodyPresetViewTransform slot of UserControls.
	/// </summary>
	public sealed class DummyBodyPresetViewTransform {
		public string Customize { get; }
		public string Preset { get; }
		public DummyBodyPresetViewTransform(string Customize, string Preset) {
			this.Customize = Customize;
			this.Preset = Preset;
		}
	}
}
