/*
 * Button view for the accessory editor with three choices: texture, design and bone. Each label is
 * read from Messages.Current whenever it is requested, and each click handler raises its own
 * event. When the text properties change, the view re-notifies all three labels so that bindings
 * pick up the new language.
 */
using System;
using Mux;
using MilaBex.UI.Messages;

namespace MilaBex.Studio.View
{
    public sealed partial class AccessoryEditorTransitionButtonTransform : TransitionButtonTransform
    {
        public string EditAccessoryTexture => Messages.Current.GUI.AvatarEditor.Common.EditTexture;

        public string EditAccessoryDesign => Messages.Current.GUI.AvatarEditor.Common.EditAccessoryDesign;

        public string EditAccessoryBone => Messages.Current.GUI.AvatarEditor.Common.EditAccessoryBone;

        public AccessoryEditorTransitionButtonTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised on a texture click; with no subscriber the click does nothing. The design and
        /// bone events below follow the same rule.
        /// </summary>
        public event Action OnClickTextureEvent;

        public event Action OnClickDesignEvent;

        public event Action OnClickBoneEvent;

#region Event Handler

        void OnClickTexture()
        {
            OnClickTextureEvent?.Invoke();
        }

        void OnClickDesign()
        {
            OnClickDesignEvent?.Invoke();
        }

        void OnClickBone()
        {
            OnClickBoneEvent?.Invoke();
        }

#endregion

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
        }

        protected override void DestroyMuxInMainThread()
        {
            base.DestroyMuxInMainThread();
        }

        /// <summary>
        /// Runs the base notification first, then raises a change for each of the three labels,
        /// because they are computed properties with no stored value that bindings could observe.
        /// </summary>
        protected override void TextPropertyChange()
        {
            base.TextPropertyChange();
            OnPropertyChanged(nameof(EditAccessoryTexture));
            OnPropertyChanged(nameof(EditAccessoryDesign));
            OnPropertyChanged(nameof(EditAccessoryBone));
        }
    }
}
