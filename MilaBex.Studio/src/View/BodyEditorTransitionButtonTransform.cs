/*
 * Transition button with an extra preset action: OnClickPreset forwards clicks to
 * OnClickPresetEvent, and EditPreset supplies a label read from Messages.Current each time it is
 * read.
 */
using System;
using MilaBex.Studio.EditRootScreen;
using MilaBex.UI.Messages;
using Xamarin.Forms;

namespace MilaBex.Studio.View
{
    public sealed partial class BodyEditorTransitionButtonTransform : TransitionButtonTransform
    {
        public string EditPreset
        {
            // Not cached, so the value always reflects the messages current at the moment of
            // reading.
            get { return Messages.Current.GUI.AvatarEditor.Common.EditTexture; }
        }

        public event Action OnClickPresetEvent;

        public BodyEditorTransitionButtonTransform()
        {
            this.InitializeComponent();
        }

        void OnClickPreset()
        {
            this.OnClickPresetEvent?.Invoke();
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
            // Raising PropertyChanged for EditPreset makes bindings re-read the label after the
            // base class handles a text change.
            OnPropertyChanged(nameof(EditPreset));
        }
    }
}
