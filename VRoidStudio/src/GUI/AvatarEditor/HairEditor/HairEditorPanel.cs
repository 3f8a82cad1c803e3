/*
 * Builds the hair editor panel with a preset tool panel and a column of three buttons. Each button
 * reads the EditRootScreen view model from BindingContext and switches to the design, bone or
 * material editor for the current hair.
 */
using MilaBex.Studio;
using Xamarin.Forms.Xaml;
using EditRootScreen = MilaBex.Studio.EditRootScreen;


namespace VRoidStudio.GUI.AvatarEditor.HairEditor
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    sealed partial class HairEditorPanel : Panel
    {
        public HairEditorPanel()
        {
            InitializeComponent();
            // The presets left and, right, one above the other, the buttons that open the design, bone and material editors.
            LeftPanel.Add(new HairPresetEditorToolPanel());
            RightPanel.Add(new Mux.Markup.VerticalLayoutGroup());
            // Buttons are added in array order, so design comes first and material last. Each one
            // is wrapped in its own RectTransform.
            foreach (System.Action onClick in new System.Action[] { OnEditDesignButtonClicked, OnEditBoneButtonClicked, OnEditMaterialButtonClicked })
            {
                var button = new Mux.Markup.Button();
                button.OnClick += onClick;
                RightPanel.Add(new Mux.Markup.RectTransform { button });
            }
        }


        void OnEditDesignButtonClicked()
        {
            // The cast fails unless BindingContext is an EditRootScreen.ViewModel, so one must be
            // bound before any click.
            var parent = (EditRootScreen.ViewModel)BindingContext;
            parent.MoveToHairDesignEditor(parent.HairEditor.MultiCustomItemSavingModelNonBaseHair);
        }

        void OnEditBoneButtonClicked()
        {
            var parent = (EditRootScreen.ViewModel)BindingContext;
            parent.MoveToHairBoneEditor(parent.HairEditor.MultiCustomItemSavingModelNonBaseHair);
        }

        void OnEditMaterialButtonClicked()
        {
            var parent = (EditRootScreen.ViewModel)BindingContext;
            // Unlike the design and bone buttons, this passes the base-hair model, the
            // bake-to-texture flag and a fixed group name.
            parent.MoveToTextureEditorScreen(parent.HairEditor.CanBakeColorToTexture, parent.HairEditor.MultiCustomItemSavingModelBaseHair, "TransferableGroupType.N00.Level1.BaseHair");
        }
    }
}
