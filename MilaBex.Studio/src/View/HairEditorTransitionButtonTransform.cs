/*
 * A transition button with two extra labels, hair design and hair bone, read from the current
 * message set. Its two click handlers are republished as separate C# events.
 */
using Mux;
using Mux.Markup;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using MilaBex.UI;
using MilaBex.UI.Component;
using MilaBex.UI.View;
using Xamarin.Forms;
using MilaBex.UI.Messages;

namespace MilaBex.Studio.View
{
    public sealed partial class HairEditorTransitionButtonTransform : TransitionButtonTransform
	{
		/// <summary>
		/// Both label properties are computed on each read, so they track the current message set.
		/// </summary>
		public string EditHairDesign => Messages.Current.GUI.AvatarEditor.Common.EditHairDesign;

		public string EditHairBone => Messages.Current.GUI.AvatarEditor.Common.EditHairBone;

		public HairEditorTransitionButtonTransform()
		{
			InitializeComponent();
		}

		public event Action OnClickDesignEvent;
		void OnClickDesign()
        {
			OnClickDesignEvent?.Invoke();
        }
		public event Action OnClickBoneEvent;
		void OnClickBone()
        {
			OnClickBoneEvent?.Invoke();
        }

		protected override void AwakeInMainThread()
		{
			base.AwakeInMainThread();
		}

		protected override void DestroyMuxInMainThread()
		{
			base.DestroyMuxInMainThread();
		}

		protected override void TextPropertyChange()
        {
			base.TextPropertyChange();
			// Both labels are notified so their bindings refresh together with the base texts.
			OnPropertyChanged(nameof(EditHairDesign));
			OnPropertyChanged(nameof(EditHairBone));
		}
	}
}
