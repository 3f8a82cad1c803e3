/*
 * Code-behind for a hair design tool panel: two handlers forward to the design editor of the bound
 * view model, and one opens a help page.
 */
using UnityEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MilaBex.UI;
using MilaBex.UI.Messages;
using VRoidStudio.GUI.AvatarEditor.HairEditor;
using MilaBex.Studio;
using MilaBex.Studio.HairEditor.DesignEditor;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.Studio.HairEditor.DesignEditor.HairGroup;
using HairDesignEditorScreen = MilaBex.Studio.HairDesignEditorScreen;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor
{
    sealed partial class HairDesignEditorToolPanel : Mux.Markup.RectTransform
    {
        public HairDesignEditorToolPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// BindingContext must be the screen's ViewModel, or the cast throws; a null context throws
        /// NullReferenceException.
        /// </summary>
        private void OnAddBangsHair()
        {
            ((HairDesignEditorScreen.ViewModel)BindingContext).DesignEditor.AddProceduralGuide();
        }

        /// <summary>
        /// Shares the cast precondition of OnAddBangsHair.
        /// </summary>
        private void OnAddBrushGuide()
        {
            ((HairDesignEditorScreen.ViewModel)BindingContext).DesignEditor.AddBrushGuide();
        }

        public void OnClickJumpToHelp()
        {
            // The help address is read from Messages.Current on each click, not cached.
            MilaBex.UI.Messages.Messages message = MilaBex.UI.Messages.Messages.Current;
            UnityEngine.Application.OpenURL(message.URL.HowToCustomizeHair);
        }
    }
}
