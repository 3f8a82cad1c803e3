/*
 * Turns splitter drags on this panel into a position given as a fraction of Body's width, and
 * passes it to the texture editor of the bound view model, first when the drag begins and then on
 * each drag update.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Mux.Markup;
using Xamarin.Forms.Xaml;
using MilaBex.Studio;
using VRoidStudio.Application;
using TextureEditorScreen = MilaBex.Studio.TextureEditorScreen;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor
{
    sealed partial class TextureEditorViewPanel : Mux.Markup.RectTransform
    {
        public TextureEditorViewPanel()
        {
            InitializeComponent();
        }

        private void OnBeginSplitterDrag(BaseEventData data)
        {
            // Dividing the local X position by Body's width makes the value independent of panel
            // size: for example, 150 on a width of 600 gives 0.25.
            var x = TransformUtil.CalculateEventPositionLocalX(Body, data);
            ((TextureEditorScreen.ViewModel)BindingContext).TextureEditor.OnBeginViewSplitterDrag(x / Body.rect.width);
        }

        private void OnSplitterDrag(BaseEventData data)
        {
            // Uses the same calculation as the drag start, so both calls get values on the same
            // scale.
            var x = TransformUtil.CalculateEventPositionLocalX(Body, data);
            ((TextureEditorScreen.ViewModel)BindingContext).TextureEditor.OnViewSplitterDrag(x / Body.rect.width);
        }
    }
}
