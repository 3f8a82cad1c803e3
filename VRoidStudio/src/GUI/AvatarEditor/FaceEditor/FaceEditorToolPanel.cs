/*
 * Face editor tool panel whose layout comes entirely from its markup; its only logic opens the
 * expression help page in the system browser.
 */
using Xamarin.Forms.Xaml;

using Mux.Markup;

using UnityEngine;

using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

using MilaBex.UI;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.Studio.EditRootScreen;
using MilaBex.UI.Messages;

namespace VRoidStudio.GUI.AvatarEditor.FaceEditor
{
    public sealed partial class FaceEditorToolPanel : Mux.Markup.RectTransform
    {
        public FaceEditorToolPanel()
        {
            InitializeComponent();
        }

        internal void OnClickJumpToHelp()
        {
            // The link is read from the current message set on each click, so it follows whichever
            // message set is current at that moment.
            UnityEngine.Application.OpenURL(Messages.Current.URL.HowToChangeExpression);
        }
    }
}
