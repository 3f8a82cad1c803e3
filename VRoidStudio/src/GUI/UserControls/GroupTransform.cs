/*
 * Renders one row of a hair or bone tree, driven by the INodeViewModel set as its BindingContext.
 * When the context changes, the row picks its indent from the exact view model type, shrinks when
 * no translated note is shown, and rebuilds its list of widget view models. Expansion is animated
 * through an animator controller that is chosen once, after Unity has awoken the control; later
 * changes cross-fade between the expanded and collapsed states. Selection state is held in
 * InternalIsSelected, which drives the background and arrow colors and is copied to the view
 * model. A right click opens a context menu through RootLayerGroupsTransform, with its position
 * kept inside the screen.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Mux.Markup;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MilaBex.UI;
using MilaBex.UI.Component;
using MilaBex.UI.View;
using MilaBex.Studio.HairEditor.Tree;
using MilaBex.Studio.HairEditor.DesignEditor.HairGroup.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel;
using MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.ViewModel;
using MilaBex.Studio.HairEditor.BoneEditor.BoneUngrouped.ViewModel;
using VRoidStudio.GUI.UserControls.GroupTransformWidget.ViewModel;
using BindableColors = MilaBex.UI.ColorSet;
using CanvasScaler = MilaBex.UI.Component.CanvasScaler;
using Color = UnityEngine.Color;
using Font = UnityEngine.Font;
using Image = MilaBex.UI.View.Image;
using RectTransform = Mux.Markup.RectTransform;

namespace VRoidStudio.GUI.UserControls
{
    public sealed partial class GroupTransform : RectTransform
    {
        public static readonly BindableProperty RootLayerGroupsTransformProperty =
            BindableProperty.Create("RootLayerGroupsTransform", typeof(LayerGroupsTransform), typeof(GroupTransform));
        /// <summary>
        /// Two-way binding, so expanding or collapsing from the view writes back to the bound
        /// source.
        /// </summary>
        public static readonly BindableProperty IsExpandedProperty =
            BindableProperty.Create("IsExpanded", typeof(bool), typeof(GroupTransform), false, BindingMode.TwoWay, null, OnIsExpandedChanged);
        public static readonly BindableProperty ExpanderArrowColorProperty =
            BindableProperty.Create("ExpanderArrowColor", typeof(Color), typeof(GroupTransform));
        public static readonly BindableProperty PaddingLeftProperty =
            BindableProperty.Create("PaddingLeft", typeof(int), typeof(GroupTransform), 15);
        public static readonly BindableProperty NodeHeightProperty =
            BindableProperty.Create("NodeHeight", typeof(int), typeof(GroupTransform), 56);
        public static readonly BindableProperty DisplayNameFontProperty =
            BindableProperty.Create("DisplayNameFont", typeof(Font), typeof(GroupTransform));
        /// <summary>
        /// Read-only from outside; it can only be set through this key, which
        /// UpdateAnimatorController does.
        /// </summary>
        private static readonly BindablePropertyKey s_ActiveAnimatorControllerPropertyKey =
            BindableProperty.CreateReadOnly("ActiveAnimatorController", typeof(RuntimeAnimatorController), typeof(GroupTransform), null);
        public static readonly BindableProperty ActiveAnimatorControllerProperty =
            s_ActiveAnimatorControllerPropertyKey.BindableProperty;
        /// <summary>
        /// Defaults to an empty array, so bindings see an empty collection rather than null before
        /// the first refresh.
        /// </summary>
        private static readonly BindablePropertyKey s_WidgetsPropertyKey =
            BindableProperty.CreateReadOnly("Widgets", typeof(IReadOnlyCollection<GroupTransformWidgetViewModelBase>), typeof(GroupTransform), new GroupTransformWidgetViewModelBase[0]);
        public static readonly BindableProperty WidgetsProperty =
            s_WidgetsPropertyKey.BindableProperty;
#pragma warning disable 414 // Removes "The private field `XXX` is assigned but its value is never used" warning
        public static readonly BindableProperty InternalIsSelectedProperty =
            BindableProperty.Create("InternalIsSelected", typeof(bool), typeof(GroupTransform), false, BindingMode.OneWay, null, (sender, oldValue, newValue) => ((GroupTransform) sender).OnInternalIsSelectedChanged());
#pragma warning restore 414

        /// <summary>
        /// Set in AwakeInMainThread; until then UpdateAnimatorController does nothing, so a binding
        /// context assigned earlier defers the controller choice until awake.
        /// </summary>
        private bool _awoken;

        /// <summary>
        /// With no animator body yet, or no controller chosen, there is nothing to cross-fade, so
        /// it tries to choose a controller that already starts in the new state.
        /// </summary>
        private static void OnIsExpandedChanged(BindableObject sender, object oldValue, object newValue)
        {
            GroupTransform groupTransform = (GroupTransform) sender;
            UnityEngine.Animator animator = groupTransform._animator.Body;
            bool isExpanded = (bool) newValue;
            if (animator == null || groupTransform.ActiveAnimatorController == null)
            {
                groupTransform.UpdateAnimatorController();
                return;
            }
            // Blends to the named state with a 0.1 transition duration instead of switching
            // instantly.
            animator.CrossFade(isExpanded ? "Layer.Expanded" : "Layer.Collapsed", 0.1f);
        }

        public LayerGroupsTransform RootLayerGroupsTransform
        {
            get {return (LayerGroupsTransform) GetValue(RootLayerGroupsTransformProperty);}
            set {SetValue(RootLayerGroupsTransformProperty, value);}
        }
        public bool IsExpanded
        {
            get {return (bool) GetValue(IsExpandedProperty);}
            set {SetValue(IsExpandedProperty, value);}
        }
        public Color ExpanderArrowColor
        {
            get {return (Color) GetValue(ExpanderArrowColorProperty);}
            set {SetValue(ExpanderArrowColorProperty, value);}
        }
        public int PaddingLeft
        {
            get {return (int) GetValue(PaddingLeftProperty);}
            set {SetValue(PaddingLeftProperty, value);}
        }
        public int NodeHeight
        {
            get {return (int) GetValue(NodeHeightProperty);}
            set {SetValue(NodeHeightProperty, value);}
        }
        public Font DisplayNameFont
        {
            get {return (Font) GetValue(DisplayNameFontProperty);}
            set {SetValue(DisplayNameFontProperty, value);}
        }
        public RuntimeAnimatorController ActiveAnimatorController
        {
            get {return (RuntimeAnimatorController) GetValue(ActiveAnimatorControllerProperty);}
        }
        public IReadOnlyCollection<GroupTransformWidgetViewModelBase> Widgets
        {
            get {return (IReadOnlyCollection<GroupTransformWidgetViewModelBase>) GetValue(WidgetsProperty);}
            private set {SetValue(s_WidgetsPropertyKey, value);}
        }
        public bool InternalIsSelected
        {
            get {return (bool) GetValue(InternalIsSelectedProperty);}
            set {SetValue(InternalIsSelectedProperty, value);}
        }

        public GroupTransform()
        {
            InitializeComponent();
        }

        private void OnPointerClick(PointerEventData eventData)
        {
            // Clicks on rows without a node view model are ignored; otherwise the view model
            // handles every button before the right-click menu is considered.
            INodeViewModel nodeViewModel = BindingContext as INodeViewModel;
            if (nodeViewModel == null) { return; }
            nodeViewModel.OnNodeClicked(eventData);

            if (eventData.button == PointerEventData.InputButton.Right)
            {
                Vector3 position = Input.mousePosition;
                int menuCells = nodeViewModel.MenuItems.ToArray().Length;
                float canvasScaleFactor = CanvasScaler.GetCanvasScaleFactor();
                // Half the menu height, assuming 35 units per item scaled by the canvas: 4 items
                // at scale 1 give 70.
                float contextMenuHeight = 35 * canvasScaleFactor * menuCells / 2;
                // Limits for the clamp below. With 70 as the half height and a 1080-high screen,
                // the bounds are 70 and 1010, so a y of 500 stays 500, while a y of 30 (30 - 70 <
                // 0) raises the lower bound to 100 and moves the menu up to 100.
                float upperLimit = position.y - contextMenuHeight < 0 ? position.y + contextMenuHeight : contextMenuHeight;
                float lowerLimit = position.y + contextMenuHeight > Screen.height ? position.y - contextMenuHeight : Screen.height - contextMenuHeight;
                float adjustedPositionY = Mathf.Clamp(position.y, upperLimit, lowerLimit);
                position.Set(position.x, adjustedPositionY, position.z);
                RootLayerGroupsTransform.OpenContextMenu(position, nodeViewModel.MenuItems);
            }
        }

        /// <summary>
        /// The base awake runs first; then any controller choice and background color skipped
        /// before awake are applied.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();

            _awoken = true;

            UpdateAnimatorController();
            UpdateBackgroundImageColor();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Each level is indented 24 more than the one before: 15, 39, 63 and 87.
            int level1Padding = 15;  // Group
            int level2Padding = level1Padding + 24;
            int level3Padding = level2Padding + 24;  // Group
            int level4Padding = level3Padding + 24;  // Hair

            Type type = BindingContext?.GetType();

            // Matches exact runtime types only, so subclasses and unlisted types keep the current
            // PaddingLeft (15 by default). The two HairGroupNodeViewModel classes come from
            // different namespaces and sit at different levels.
            if (type == typeof(ProceduralHairGroupNodeViewModel) ||
                type == typeof(BrushHairGroupNodeViewModel))
            {
                PaddingLeft = level1Padding;
            }
            else if (
                type == typeof(ProceduralHairStrandNodeViewModel) ||
                type == typeof(BrushHairStrandNodeViewModel) ||
                type == typeof(BoneGroupNodeViewModel) ||
                type == typeof(MilaBex.Studio.HairEditor.BoneEditor.BoneUngrouped.ViewModel.HairGroupNodeViewModel))
            {
                PaddingLeft = level2Padding;
            }
            else if (
                type == typeof(MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.ViewModel.HairGroupNodeViewModel) ||
                type == typeof(MilaBex.Studio.HairEditor.BoneEditor.BoneUngrouped.ViewModel.HairStrandNodeViewModel))
            {
                PaddingLeft = level3Padding;
            }
            else if (type == typeof(MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.ViewModel.HairStrandNodeViewModel))
            {
                PaddingLeft = level4Padding;
            }

            INodeViewModel nodeViewModel = BindingContext as INodeViewModel;
            if (nodeViewModel != null)
            {
                // Rows without the translated note use a height of 40; rows that show it keep the
                // current NodeHeight (56 by default).
                if (!nodeViewModel.IsTranslatedDisplayNoteShown)
                {
                    NodeHeight = 40;
                }
                // Copies the view's selection state to the new view model, since it was not
                // present when InternalIsSelected last changed.
                nodeViewModel.IsActiveSetByViewOnly = InternalIsSelected;
            }

            UpdateAnimatorController();
            RefreshWidgets();
        }

        /// <summary>
        /// Picks a controller only if none is active yet, choosing the variant that already starts
        /// in the current IsExpanded state. Once a controller is set, later toggles go through the
        /// cross-fade in OnIsExpandedChanged instead.
        /// </summary>
        private void UpdateAnimatorController()
        {
            if (!_awoken) { return; }

            bool isExpanded = IsExpanded;
            if (ActiveAnimatorController == null)
            {
                ViewModelBase viewModel = BindingContext as ViewModelBase;
                if (viewModel != null)
                {
                    RuntimeAnimatorController animatorController = (isExpanded ?
                        viewModel.Resources.GroupTransformInitiallyExpandedAnimatorController :
                        viewModel.Resources.GroupTransformInitiallyCollapsedAnimatorController);
                    SetValue(s_ActiveAnimatorControllerPropertyKey, animatorController);
                }
            }
        }

        /// <summary>
        /// Builds the widgets in a fixed order: the expander arrow always comes first, then an
        /// optional check box, texture thumbnail, material color and group color, then exactly one
        /// label, then an optional visibility button.
        /// </summary>
        private void RefreshWidgets()
        {
            INodeViewModel nodeViewModel = BindingContext as INodeViewModel;
            if (nodeViewModel == null)
            {
                // Without a node view model the row shows no widgets at all, not even the arrow.
                Widgets = new GroupTransformWidgetViewModelBase[0];
                return;
            }
            List<GroupTransformWidgetViewModelBase> widgets = new List<GroupTransformWidgetViewModelBase>();
            widgets.Add(new ExpanderArrowViewModel(nodeViewModel, this));
            if (nodeViewModel.IsCheckBoxShown)
            {
                widgets.Add(new GroupCheckBoxViewModel(nodeViewModel, this));
            }
            if (nodeViewModel.IsTextureThumbnailShown)
            {
                widgets.Add(new TextureThumbnailViewModel(nodeViewModel, this));
            }
            if (nodeViewModel.IsMaterialColorShown)
            {
                widgets.Add(new MaterialColorViewModel(nodeViewModel, this, nodeViewModel.ColorPalette));
            }
            if (nodeViewModel.IsGroupColorShown)
            {
                widgets.Add(new GroupColorViewModel(nodeViewModel, this));
            }
            // The detail label is paired with the taller row kept in OnBindingContextChanged; the
            // brief label goes with the 40-high row.
            if (nodeViewModel.IsTranslatedDisplayNoteShown)
            {
                widgets.Add(new DetailLabelViewModel(nodeViewModel, this));
            }
            else
            {
                widgets.Add(new BriefLabelViewModel(nodeViewModel, this));
            }
            if (nodeViewModel.IsVisibleShown)
            {
                widgets.Add(new VisibilityButtonViewModel(nodeViewModel, this));
            }
            // Assigning a new array replaces the property value, so bindings to Widgets are
            // notified.
            Widgets = widgets.ToArray();
        }

        /// <summary>
        /// Raised by InternalIsSelectedProperty: it recolors the row and keeps the view model's
        /// active flag in step with the view.
        /// </summary>
        private void OnInternalIsSelectedChanged()
        {
            UpdateBackgroundImageColor();
            INodeViewModel nodeViewModel = BindingContext as INodeViewModel;
            if (nodeViewModel != null)
            {
                nodeViewModel.IsActiveSetByViewOnly = InternalIsSelected;
            }
        }

        /// <summary>
        /// Each call replaces the existing color bindings. Selected rows get a CaldatraBlue
        /// background with a White arrow; other rows get GrayWhite with a BlackFade40 arrow.
        /// </summary>
        private void UpdateBackgroundImageColor()
        {
            if (InternalIsSelected)
            {
                _backgroundImage.SetBinding(Graphic<UnityEngine.UI.Image>.ColorProperty, ViewModelBase.CreateColorBinding(nameof(BindableColors.CaldatraBlue)));
                this.SetBinding(ExpanderArrowColorProperty, ViewModelBase.CreateColorBinding(nameof(BindableColors.White)));
            }
            else
            {
                _backgroundImage.SetBinding(Graphic<UnityEngine.UI.Image>.ColorProperty, ViewModelBase.CreateColorBinding(nameof(BindableColors.GrayWhite)));
                this.SetBinding(ExpanderArrowColorProperty, ViewModelBase.CreateColorBinding(nameof(BindableColors.BlackFade40)));
            }
        }
	}
}
