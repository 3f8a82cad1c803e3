/*
 * Forwards axis-hint and hair-removal requests to the bone group view model held in the binding
 * context.
 */
using UnityEngine;
using MilaBex.Studio.HairEditor.BoneEditor.Property.ViewModel;
using Xamarin.Forms;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property
{
	public sealed partial class BoneEditorPropertyPanel : HairPropertyPanelBase
	{
		public BoneEditorPropertyPanel()
		{
			InitializeComponent();
		}

		public void SetAxisHint()
        {
			// The cast throws if the context is another type; a null context fails on the
			// following call.
			var bindingContext = (BoneGroupPropertyViewModel)BindingContext;
			bindingContext.SetAxisHint();
        }

		public void RemoveHairFromBoneGroup()
		{
			var bindingContext = (BoneGroupPropertyViewModel)BindingContext;
			bindingContext.RemoveHairFromBoneGroup();
		}
	}
}
