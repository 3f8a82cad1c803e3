/*
 * A transition button that reads its extra label text from the current message set and republishes
 * its preset click as a plain C# event.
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
    public sealed partial class FaceEditorTransitionButtonTransform : TransitionButtonTransform
	{
		/// <summary>
		/// Computed on each read, so it follows whichever message set is current when bindings
		/// refresh.
		/// </summary>
		public string EditPreset => Messages.Current.GUI.AvatarEditor.Common.EditTexture;

		public FaceEditorTransitionButtonTransform()
		{
			InitializeComponent();
		}

		public event Action OnClickPresetEvent;
		void OnClickPreset()
        {
			OnClickPresetEvent?.Invoke();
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
			// Raised so bindings on EditPreset re-read the label along with the base texts.
			OnPropertyChanged(nameof(EditPreset));
		}
	}
}
