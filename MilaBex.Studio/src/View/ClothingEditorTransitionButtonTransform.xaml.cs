/*
 * Code-behind for an XAML-defined transition button that adds two localized label strings and a
 * preset-click event. Both strings are read from Messages.Current on each access. OnClickPreset
 * forwards to OnClickPresetEvent and does nothing when no handler is attached.
 */
using System;
using System.Runtime.CompilerServices;
using Mux;
using Mux.Markup.UI;
using UnityEngine.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MilaBex.UI.Messages;

namespace MilaBex.Studio.View
{
    public sealed partial class ClothingEditorTransitionButtonTransform : TransitionButtonTransform
    {
        public string EditPreset => Messages.Current.GUI.AvatarEditor.Common.EditTexture;

        public string ApplyColorWhenEditing => Messages.Current.GUI.AvatarEditor.Common.ApplyColorWhenEditing;

        public bool DummyFlag = true;

        public ClothingEditorTransitionButtonTransform()
        {
            InitializeComponent();
        }

        public event Action OnClickPresetEvent;
        private void OnClickPreset()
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

        /// <summary>
        /// Raising both names after the base call makes labels bound to these getters re-read them;
        /// without it they would keep their old text.
        /// </summary>
        protected override void TextPropertyChange()
        {
            base.TextPropertyChange();
            OnPropertyChanged(nameof(EditPreset));
            OnPropertyChanged(nameof(ApplyColorWhenEditing));
        }
    }
}
