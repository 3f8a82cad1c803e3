using UnityEngine;
using MilaBex.Studio;
using MilaBex.UI;
using MilaBex.UI.Messages;

namespace VRoidStudio.GUI.AvatarEditor.BodyEditor
{
	public sealed partial class BodyEditorPanel : Panel
	{
		public BodyEditorPanel()
		{
			InitializeComponent();
			// The tools left and the properties right, as the photo booth's panel places its own.
			LeftPanel.Add(new BodyEditorToolPanel());
			RightPanel.Add(new BodyPropertyPanel());
		}

		private void __InitComponentRuntime()
		{
			// Loads the panel's markup at runtime; this panel has no handlers of its own.
			Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(BodyEditorPanel));
		}
	}
}
