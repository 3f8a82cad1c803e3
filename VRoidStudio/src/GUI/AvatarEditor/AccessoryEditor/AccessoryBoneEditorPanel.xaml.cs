/*
 * Builds the accessory bone editor screen in code: the left panel stacks the grouped bone groups,
 * a create button with its label, and the ungrouped hair groups; the centre holds the view panel
 * and the right the property list. Every binding path starts at BoneEditor on the binding context.
 * The click handler casts that context to the accessory bone editor screen's ViewModel, so the
 * context must be of that type.
 */
using MilaBex.Studio.HairBoneEditorScreen;
using MilaBex.UI;
using VRoidStudio.GUI.UserControls;
using Xamarin.Forms;

namespace VRoidStudio.GUI.AvatarEditor.AccessoryEditor
{
    sealed partial class AccessoryBoneEditorPanel
        : Panel
    {
        public AccessoryBoneEditorPanel()
        {
            this.InitializeComponent();
            // Left, one above the other, the bone groups, the button that makes one and the hair groups not in one; the view in
            // the centre and the selected group's properties right, as the photo booth's panel places its own.
            var create = new Mux.Markup.Button { [Mux.Markup.Button.InteractableProperty] = new Binding("BoneEditor.CanCreateHairBoneGroup") };
            // The button is interactable only while the bound CanCreateHairBoneGroup is true, so
            // the handler itself does no check.
            create.OnClick += CreateHairBoneGroup;
            LeftPanel.Add(new Mux.Markup.VerticalLayoutGroup());
            LeftPanel.Add(new LayerGroupsTransform { [LayerGroupsTransform.GroupsProperty] = new Binding("BoneEditor.GroupedBoneGroups"),
                [LayerGroupsTransform.ActiveValueProperty] = new Binding("BoneEditor.SelectedGroupedItem", BindingMode.TwoWay) });
            LeftPanel.Add(new Mux.Markup.RectTransform { create, new Mux.Markup.Text { [Mux.Markup.Text.ContentProperty] = new Binding("BoneEditor.Dictionary[CreateHairBoneGroupCommand]") } });
            LeftPanel.Add(new LayerGroupsTransform { [LayerGroupsTransform.GroupsProperty] = new Binding("BoneEditor.UngroupedHairGroups") });
            CenterPanel.Add(new AccessoryBoneEditorViewPanel());
            RightPanel.Add(HairEditor.Property.PropertyDataTemplateSelector.PropertyList("BoneEditor._Properties"));
        }

        void CreateHairBoneGroup()
        {
            ((MilaBex.Studio.AccessoryBoneEditorScreen.ViewModel)BindingContext).BoneEditor.CreateHairBoneGroup();
        }
    }
}
