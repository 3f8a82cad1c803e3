/*
 * A view that hosts a collection of preset option items and exposes bindable settings for them: a
 * popup provider, the item source, a cell size and a fixed context-menu direction. A scroll rect
 * handed to the view from inside is copied into a read-only public property, so outside code can
 * read or bind to it without being able to replace it. Assigning a presets selector view model
 * points that selector back at this view and clears the back-reference on the one it replaces.
 * Opening the context menu pushes a popup layer whose close callback is CloseContextMenu, so each
 * open must be matched by exactly one close to keep the popup layers balanced.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Mux;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using MilaBex.Studio.ModelPresetsSelector;
using Xamarin.Forms;
using MilaBex.UI;
using MilaBex.UI.View;

namespace MilaBex.Studio.View.ModelPresets
{
    public partial class PresetItemCollectionTransform : Mux.Markup.RectTransform, IContextMenuOpenable
    {

        public static readonly BindableProperty PopupProperty = BindableProperty.Create(
            nameof(Popup),
            typeof(IPopupProvider),
            typeof(PresetItemCollectionTransform),
            null);

        public IPopupProvider Popup
        {
            get { return (IPopupProvider)GetValue(PopupProperty); }
            set { SetValue(PopupProperty, value); }
        }

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource),
            typeof(IReadOnlyCollection<IOptionViewModel>),
            typeof(PresetItemCollectionTransform),
            null);

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public static readonly BindableProperty CellSizeProperty = BindableProperty.Create(
            nameof(CellSize),
            typeof(Vector2),
            typeof(PresetItemCollectionTransform),
            new Vector2(107f, 161f) 
        );

        public Vector2 CellSize
        {
            get { return (Vector2)GetValue(CellSizeProperty); }
            set { SetValue(CellSizeProperty, value); }
        }

        /// <summary>
        /// TwoWay by default, so a direction changed on this view is also written back to the bound
        /// source, not only read from it.
        /// </summary>
        public static readonly BindableProperty FixedDirectionProperty = BindableProperty.Create(
            nameof(FixedDirection),
            typeof(IContextMenuOpenable.OpenDirection),
            typeof(PresetItemCollectionTransform),
            defaultValue:IContextMenuOpenable.OpenDirection.Down,
            defaultBindingMode:BindingMode.TwoWay);

        public IContextMenuOpenable.OpenDirection FixedDirection
        {
            get { return (IContextMenuOpenable.OpenDirection)GetValue(FixedDirectionProperty); }
            set { SetValue(FixedDirectionProperty, value); }
        }

        /// <summary>
        /// OneWayToSource means the value set inside the view is what flows out; the change
        /// callback then mirrors it into ScrollRectBody.
        /// </summary>
        internal static readonly BindableProperty InternalScrollRectBodyProperty = BindableProperty.Create(
            nameof(InternalScrollRectBody),
            typeof(ScrollRect),
            typeof(PresetItemCollectionTransform),
            defaultBindingMode: BindingMode.OneWayToSource,
            propertyChanged: (bindable, oldValue, newValue) => ((PresetItemCollectionTransform)bindable).OnInternalScrollRectBodyChanged()
        );

        public ScrollRect InternalScrollRectBody
        {
            get { return (ScrollRect)GetValue(InternalScrollRectBodyProperty); }
            set { SetValue(InternalScrollRectBodyProperty, value); }
        }

        /// <summary>
        /// The key stays private, so only this class can set ScrollRectBody, while the public
        /// property below still lets others read or bind to it.
        /// </summary>
        static readonly BindablePropertyKey s_ScrollRectBodyPropertyKey = BindableProperty.CreateReadOnly(
            nameof(ScrollRectBody),
            typeof(ScrollRect),
            typeof(PresetItemCollectionTransform),
            null,
            BindingMode.OneWayToSource);
        public static readonly BindableProperty ScrollRectBodyProperty = s_ScrollRectBodyPropertyKey.BindableProperty;

        public ScrollRect ScrollRectBody
        {
            get { return (ScrollRect)GetValue(ScrollRectBodyProperty); }
            private set { SetValue(s_ScrollRectBodyPropertyKey, value); }
        }

        public static readonly BindableProperty PresetsSelectorProperty = BindableProperty.Create(
            nameof(PresetsSelector),
            typeof(BasePresetsSelectorViewModel),
            typeof(PresetItemCollectionTransform),
            propertyChanged:(bindable, oldvalue, newvalue) => 
                ((PresetItemCollectionTransform)bindable).OnPresetsSelectorPropertyChanged((BasePresetsSelectorViewModel)oldvalue, (BasePresetsSelectorViewModel)newvalue)
        );

        public BasePresetsSelectorViewModel PresetsSelector
        {
            get { return (BasePresetsSelectorViewModel)GetValue(PresetsSelectorProperty); }
            set { SetValue(PresetsSelectorProperty, value); }
        }

        public ObservableCollection<ContextMenuItemDataObject> ContextMenuItemDataSources { get; } =
            new ObservableCollection<ContextMenuItemDataObject>();

        public ContextMenuOpenEvent OnOpenContextMenu { get; } = new ContextMenuOpenEvent();

        /// <summary>
        /// Adding and removing listeners goes through Forms.mainThread.Send rather than changing
        /// the Unity event directly from whatever thread subscribes.
        /// </summary>
        public event UnityAction<Vector2> OnOpenContextMenuEvent
        {
            add 
            {
                Forms.mainThread.Send(state =>
                {
                    OnOpenContextMenu.AddListener(value);
                }, null);
            }

            remove
            {
                Forms.mainThread.Send(state =>
                {
                    OnOpenContextMenu.RemoveListener(value);
                }, null);
            }
        }

        public PresetItemCollectionTransform()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// If the menu transform is missing, this logs and returns before pushing a layer, so no
        /// PopLayer is owed for that call. Otherwise it shows the menu, pushes a layer that will
        /// call CloseContextMenu, and uses the returned value as the sorting order so the menu
        /// draws above earlier layers. Listeners then receive the screen position. Popup must be
        /// set before this runs, or the PushLayer call throws a NullReferenceException.
        /// </summary>
        public void OpenContextMenu(Vector2 screenPosition)
        {
            if (_contextMenuTransform == null)
            {
                Debug.LogException(new Exception("PresetItemCollectionTransform._contextMenuTransform is null"));
                return;
            }

            _contextMenuTransform.IsVisible = true;
            _contextMenuTransform.SortingOrder = Popup.PushLayer(CloseContextMenu);
            OnOpenContextMenu.Invoke(screenPosition);
        }

        /// <summary>
        /// PopLayer runs before the null check, so the layer pushed by OpenContextMenu is released
        /// even if the transform has since gone missing. Each call pops one layer, so call it once
        /// per open.
        /// </summary>
        public void CloseContextMenu()
        {
            Popup.PopLayer();
            if (_contextMenuTransform == null)
            {
                Debug.LogException(new Exception("PresetItemCollectionTransform._contextMenuTransform is null"));
                return;
            }

            _contextMenuTransform.IsVisible = false;
        }

        void OnInternalScrollRectBodyChanged()
        {
            ScrollRectBody = InternalScrollRectBody;
        }

        /// <summary>
        /// Only the current selector keeps a reference to this view. For example, switching from
        /// selector A to B first sets A's reference to null and then sets B's to this. A null old
        /// or new value skips that step, so clearing the property only unlinks the old selector.
        /// </summary>
        void OnPresetsSelectorPropertyChanged(BasePresetsSelectorViewModel oldValue,BasePresetsSelectorViewModel newValue)
        {
            if(oldValue != null)
                oldValue.PresetItemCollectionTransform = null;
             if(newValue != null)
                newValue.PresetItemCollectionTransform = this;
        }
    }
}
