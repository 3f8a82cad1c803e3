/*
 * Shows one hair material node as a UI section, with a right-click context menu and an
 * edit-texture action. Every click goes first to the bound MaterialNodeViewModel, and a right
 * click then opens the menu at the clamped pointer position. Opening the menu pushes a popup layer
 * whose outside-click handler closes the menu, and closing it pops that layer, so the two calls
 * must stay paired. The texture button pushes a texture editor screen built for this node's
 * material.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Mux.Markup;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using MilaBex.Studio;
using MilaBex.Studio.ContextMenu;
using MilaBex.Studio.HairEditor.DesignEditor.Material.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel;
using MilaBex.Studio.HairEditor.Tree;
using MilaBex.Studio.TextureEditor.Category.ViewModel;
using MilaBex.UI;
using MilaBex.UI.View;
using VRoidStudio.UICulture;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MenuItem = MilaBex.Studio.ContextMenu.MenuItem;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property.MaterialList
{
    internal sealed partial class MaterialSection : Mux.Markup.RectTransform, IContextMenuOpenable
    {
        /// <summary>
        /// Defaults to true and, being OneWayToSource, pushes this view's value out to the bound
        /// source instead of reading it.
        /// </summary>
        public static readonly BindableProperty IsApplyColorEnabledProperty = BindableProperty.Create(
            nameof(IsApplyColorEnabled),
            typeof(bool),
            typeof(MaterialSection),
            defaultValue: true,
            defaultBindingMode: BindingMode.OneWayToSource
        );
        
        /// <summary>
        /// Each change to MenuItems raises a change notification for ContextMenuItemDataSources, so
        /// bound views read the generated entries again.
        /// </summary>
        public static readonly BindableProperty MenuItemsProperty = BindableProperty.Create(
            nameof(MenuItems),
            typeof(IEnumerable<MenuItem>),
            typeof(MaterialSection),
            defaultValue: new Collection<MenuItem>(),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (s,o,n) => ((MaterialSection)s).OnPropertyChanged(nameof(ContextMenuItemDataSources))
        );
        
        /// <summary>
        /// No default is given, so Popup is null until bound; callers then skip layering and use
        /// sorting order 0.
        /// </summary>
        public static readonly BindableProperty PopupProperty = BindableProperty.Create(
            nameof(Popup),
            typeof(IPopupProvider),
            typeof(MaterialSection),
            defaultBindingMode: BindingMode.OneWay
        );

        /// <summary>
        /// Shown and hidden by OpenContextMenu and CloseContextMenu; its IsVisible flag keeps the
        /// menu from opening twice.
        /// </summary>
        private ContextMenuTransform _contextMenuTransform;

        public bool IsApplyColorEnabled
        {
            get => (bool) GetValue(IsApplyColorEnabledProperty);
            set => SetValue(IsApplyColorEnabledProperty, value);
        }

        public IEnumerable<MenuItem> MenuItems
        {
            get => (IEnumerable<MenuItem>) GetValue(MenuItemsProperty);
            set => SetValue(MenuItemsProperty, value);
        }

        /// <summary>
        /// Builds a new list on every get, so each read, including the count check in
        /// OpenContextMenu, creates new entries and delegates. When BindingContext is not a
        /// MaterialNodeViewModel the list is empty and the menu will not open.
        /// </summary>
        public ICollection<ContextMenuItemDataObject> ContextMenuItemDataSources
        {
            get
            {
                var menuItems = new List<ContextMenuItemDataObject>();
                if (BindingContext is MaterialNodeViewModel nodeViewModel)
                {
                    foreach (var menuItem in nodeViewModel.MenuItems)
                    {
                        var item = new ContextMenuItemDataObject
                        {
                            Text = Translator.Translate(menuItem.translationKey),
                            ShortcutText = "",
                            Interactable = menuItem.isEnabled,
                            IsRed = menuItem.isCareful
                        };
                        item.OnClick += menuItem.action;
                        // Added after the item's own action, so the action runs first and the menu
                        // closes afterwards; the weak reference keeps the entry's delegate from
                        // holding this section alive.
                        item.OnClick += CreateOnClickContextMenuOutsideHandler(
                            new System.WeakReference<MaterialSection>(this)
                        );
                        menuItems.Add(item);
                    }
                }

                return menuItems;
            }
        }

        public IPopupProvider Popup
        {
            get => (IPopupProvider) GetValue(PopupProperty);
            set => SetValue(PopupProperty, value);
        }

        public ContextMenuOpenEvent OnOpenContextMenu { get; }

        public event UnityAction<Vector2> OnOpenContextMenuEvent
        {
            // Listener changes go through Mux.Forms.mainThread.Send so the UnityEvent listener
            // list is changed from that context, not the caller's thread.
            add => Mux.Forms.mainThread.Send(_ =>
                {
                    OnOpenContextMenu.AddListener(value);
                },
                null);
            remove => Mux.Forms.mainThread.Send(
                _ =>
                {
                    OnOpenContextMenu.RemoveListener(value);
                },
                null);
        }

        public MaterialSection()
        {
            OnOpenContextMenu = new ContextMenuOpenEvent();
            InitializeComponent();
        }

        public void OpenContextMenu(Vector2 screenPosition)
        {
            // Nothing is shown when the bound node offers no menu items.
            if (ContextMenuItemDataSources.Count == 0)
            {
                return;
            }

            // A second right click while the menu is open does nothing, so only one popup layer is
            // pushed per opening.
            if (_contextMenuTransform.IsVisible)
            {
                return;
            }

            _contextMenuTransform.IsVisible = true;
            // The handler given to PushLayer closes the menu on an outside click; the value
            // PushLayer returns becomes the sorting order, or 0 when no Popup is bound.
            _contextMenuTransform.SortingOrder = Popup?.PushLayer(
                CreateOnClickContextMenuOutsideHandler(
                    new System.WeakReference<MaterialSection>(this)
                )
            ) ?? 0;
            OnOpenContextMenu?.Invoke(screenPosition);
        }

        public void CloseContextMenu()
        {
            // Pops the layer pushed in OpenContextMenu; with no Popup bound, only the visibility
            // is reset.
            Popup?.PopLayer();
            _contextMenuTransform.IsVisible = false;
        }

        /// <summary>
        /// Holds the section only weakly: once it has been collected, the returned action does
        /// nothing instead of keeping it alive.
        /// </summary>
        private System.Action CreateOnClickContextMenuOutsideHandler(
            System.WeakReference<MaterialSection> selfReference
        )
        {
            return () =>
            {
                if (selfReference.TryGetTarget(out var self))
                {
                    self.CloseContextMenu();
                }
            };
        }

        /// <summary>
        /// Every pointer button reaches the view model first; a null BindingContext is skipped, but
        /// a BindingContext of any other type fails the cast.
        /// </summary>
        private void OnSectionClicked(PointerEventData eventData)
        {
            ((MaterialNodeViewModel)BindingContext)?.OnNodeClicked(eventData);
            
            if (eventData.button != PointerEventData.InputButton.Right) return;

            var screenPosition = Input.mousePosition;
            // Unity screen y grows upward, so capping y at Screen.height - 70 keeps the menu
            // anchor below the top edge: on a 1080 pixel screen, y 1050 becomes 1010 and y 500
            // stays 500.
            var clampedHeightPosition = Mathf.Min(screenPosition.y, Screen.height - 70);
            screenPosition.Set(screenPosition.x, clampedHeightPosition, screenPosition.z);
            OpenContextMenu(screenPosition);
        }

        private void OnClickEditTextureButton()
        {
            // Requires BindingContext to be a MaterialNodeViewModel; the screen itself is built
            // later, inside the factory passed to Push.
            var materialNode = (MaterialNodeViewModel)BindingContext;
            var materialParameter = materialNode.MaterialParameter;
            materialParameter.GlobalBus.ScreenNavigation.Push(
                null,
                () =>
                {
                    // The selector scans the categories and returns the first hair-material
                    // category whose materialPath equals this node's MaterialPath, or null when
                    // none matches.
                    ICategoryViewModel categoryViewModel = materialParameter.TextureEditor.Category.Categories.First(
                        categories =>
                        {
                            foreach (var category in categories)
                            {
                                if (category is HairMaterialCategoryViewModel hairMaterialCategory &&
                                    hairMaterialCategory.materialPath == materialNode.MaterialPath
                                )
                                {
                                    return hairMaterialCategory;
                                }
                            }

                            return null;
                        }
                    );

                    // Read before the new context is built, so the texture editor view model gets
                    // the context that was current before navigation.
                    var previousScreenContext = materialParameter.GlobalBus.ScreenContextState
                        .CurrentScreenContext;
                    var screenContext = new TextureEditorScreenContext(
                        materialParameter.GlobalBus,
                        new EditTarget(materialNode.MaterialPath, materialParameter, categoryViewModel),
                        new UIBindableAccessor<IEditTarget>(
                            () =>
                                materialParameter.TextureEditor.TextureEditorViewModel.CurrentEditTarget,
                            value => materialParameter.TextureEditor.TextureEditorViewModel.CurrentEditTarget =
                                value
                        ),
                        () => materialParameter.TextureEditor.Category.VisibleCategories,
                        () => materialParameter.TextureEditor.Category.UseCategories,
                        () => materialParameter.TextureEditor.Category.UseCategory(
                            materialParameter.TextureEditor.Category.VisibleCategories.SelectedCategory
                        ),
                        () => materialParameter.TextureEditor.Category.GetThumbnail(
                            materialParameter.TextureEditor.Category.VisibleCategories.SelectedCategory
                        ),
                        () =>
                        {
                        });
                    // The initial edit target is applied before the view model is returned, so the
                    // screen opens already pointed at this material.
                    screenContext.Edit(screenContext.InitialEditTarget);
                    return new TextureEditorScreenViewModel(
                        materialParameter.GlobalBus.WorkingModel,
                        materialParameter.GlobalBus.ScreenNavigation,
                        materialParameter.GlobalBus.Command,
                        previousScreenContext,
                        new TextureEditorScreenChildContext(
                            materialParameter.GlobalBus.WorkingModel,
                            materialParameter.GlobalBus.CurrentFrame,
                            materialParameter.TextureEditor.StrokeModels,
                            materialParameter.TextureEditor.ColorModel),
                        screenContext
                    );
                },
                false
            );
        }
    }
}
