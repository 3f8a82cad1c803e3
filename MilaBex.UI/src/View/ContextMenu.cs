/*
 * Connects bindable markup objects to a Unity context-menu component that draws the menu. Each
 * ContextMenuItemDataObject wraps one ContextMenuItemData record: when a property changes, its
 * value is copied into that record through Mux.Forms.mainThread, and the owning menu's Body is
 * asked to Refresh. ContextMenu keeps two lists in step, the templated item objects and their
 * records, and Update hands the record list to Body.ItemData together with the layout settings.
 * The menu opens when the IContextMenuOpenable set as ContextMenuOpenFrom raises its event, which
 * calls Body.GenerateItems with a screen position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using MilaBex.UI.Component;
using Mux.Markup;
using Xamarin.Forms;
using Object = UnityEngine.Object;
using RectTransform = UnityEngine.RectTransform;

namespace MilaBex.UI.View
{
    /// <summary>
    /// Bindable front for one menu entry. The Unity component reads the plain ContextMenuItemData
    /// in data, not this object, so every property change has to be copied into that record.
    /// </summary>
    public class ContextMenuItemDataObject : BindableObject
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            "Text",
            typeof(string),
            typeof(ContextMenuItemDataObject),
            null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnTextChanged);
        
        public static readonly BindableProperty ShortcutTextProperty = BindableProperty.Create(
            "ShortcutText",
            typeof(string),
            typeof(ContextMenuItemDataObject),
            null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnShortcutTextChanged);
        
        public static readonly BindableProperty IsRedProperty = BindableProperty.Create(
            "IsRed",
            typeof(bool),
            typeof(ContextMenuItemDataObject),
            false,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnIsRedChanged);
        
        public static readonly BindableProperty IsGrayProperty = BindableProperty.Create(
            "IsGray",
            typeof(bool),
            typeof(ContextMenuItemDataObject),
            false,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnIsGrayChanged);
        
        public static readonly BindableProperty IsDivideProperty = BindableProperty.Create(
            "IsDivide",
            typeof(bool),
            typeof(ContextMenuItemDataObject),
            false,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnIsDivideChanged);
        
        /// <summary>
        /// RectTransform stored on the record together with IsDivide. This file only passes it
        /// through; how it is used is up to the Body component.
        /// </summary>
        public static readonly BindableProperty DivideTransformProperty = BindableProperty.Create(
            "DivideTransform",
            typeof(RectTransform),
            typeof(ContextMenuItemDataObject),
            null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnDivideTransformChanged);
        
        public static readonly BindableProperty InteractableProperty = BindableProperty.Create(
            "Interactable",
            typeof(bool),
            typeof(ContextMenuItemDataObject),
            true,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnInteractableChanged);
        
        /// <summary>
        /// The only TwoWay item property. Its value is an Action that is copied into data.onClick
        /// like any other value.
        /// </summary>
        public static readonly BindableProperty OnClickProperty = BindableProperty.Create(
            "OnClick",
            typeof(Action),
            typeof(ContextMenuItemDataObject),
            null,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: OnOnClickChanged);

        /// <summary>
        /// Set by TemplatableOptionData when the item is inserted or replaced. While it is null,
        /// the change callbacks still update data but skip the Refresh call.
        /// </summary>
        internal ContextMenu contextMenu = null;
        
        /// <summary>
        /// Created once in the constructor. The same instance is added to the menu's record list,
        /// so changing its fields reaches the component without inserting it again.
        /// </summary>
        internal readonly ContextMenuItemData data;
        
        /// <summary>
        /// Every change callback below follows this pattern: sender is passed as state to
        /// Mux.Forms.mainThread.Send, and the value is read back through the property rather than
        /// taken from newValue. Refresh is needed because the component is told only through that
        /// call.
        /// </summary>
        private static void OnTextChanged(BindableObject sender, object oldValue, object newValue)
        {
            Mux.Forms.mainThread.Send(state =>
            {
                ContextMenuItemDataObject item = (ContextMenuItemDataObject)state;
                    
                item.data.text = item.Text;
                item.contextMenu?.Body?.Refresh();
            }, sender);
        }
        
        private static void OnShortcutTextChanged(BindableObject sender, object oldValue, object newValue)
        {
            Mux.Forms.mainThread.Send(state =>
            {
                ContextMenuItemDataObject item = (ContextMenuItemDataObject)state;
                    
                item.data.shortcutText = item.ShortcutText;
                item.contextMenu?.Body?.Refresh();
            }, sender);
        }
        
        private static void OnIsRedChanged(BindableObject sender, object oldValue, object newValue)
        {
            Mux.Forms.mainThread.Send(state =>
            {
                ContextMenuItemDataObject item = (ContextMenuItemDataObject)state;
                    
                item.data.isRed = item.IsRed;
                item.contextMenu?.Body?.Refresh();
            }, sender);
        }
        
        private static void OnIsGrayChanged(BindableObject sender, object oldValue, object newValue)
        {
            Mux.Forms.mainThread.Send(state =>
            {
                ContextMenuItemDataObject item = (ContextMenuItemDataObject)state;
                    
                item.data.isGray = item.IsGray;
                item.contextMenu?.Body?.Refresh();
            }, sender);
        }
        
        private static void OnIsDivideChanged(BindableObject sender, object oldValue, object newValue)
        {
            Mux.Forms.mainThread.Send(state =>
            {
                ContextMenuItemDataObject item = (ContextMenuItemDataObject)state;
                    
                item.data.isDivide = item.IsDivide;
                item.contextMenu?.Body?.Refresh();
            }, sender);
        }
        
        private static void OnInteractableChanged(BindableObject sender, object oldValue, object newValue)
        {
            Mux.Forms.mainThread.Send(state =>
            {
                ContextMenuItemDataObject item = (ContextMenuItemDataObject)state;
                    
                item.data.interactable = item.Interactable;
                item.contextMenu?.Body?.Refresh();
            }, sender);
        }
        
        /// <summary>
        /// DivideTransform is a Unity object, so it too is written onto the record only inside the
        /// delegate given to mainThread.Send.
        /// </summary>
        private static void OnDivideTransformChanged(BindableObject sender, object oldValue, object newValue)
        {
            Mux.Forms.mainThread.Send(state =>
            {
                ContextMenuItemDataObject item = (ContextMenuItemDataObject)state;
                    
                item.data.divideTransform = item.DivideTransform;
                item.contextMenu?.Body?.Refresh();
            }, sender);
        }
        
        /// <summary>
        /// Replacing the OnClick delegate swaps data.onClick and refreshes the menu, so the
        /// component picks up the new action.
        /// </summary>
        private static void OnOnClickChanged(BindableObject sender, object oldValue, object newValue)
        {
            Mux.Forms.mainThread.Send(state =>
            {
                ContextMenuItemDataObject item = (ContextMenuItemDataObject)state;
                    
                item.data.onClick = item.OnClick;
                item.contextMenu?.Body?.Refresh();
            }, sender);
        }
        
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
        
        public string ShortcutText
        {
            get => (string)GetValue(ShortcutTextProperty);
            set => SetValue(ShortcutTextProperty, value);
        }
        
        public bool IsRed
        {
            get => (bool)GetValue(IsRedProperty);
            set => SetValue(IsRedProperty, value);
        }
        
        public bool IsGray
        {
            get => (bool)GetValue(IsGrayProperty);
            set => SetValue(IsGrayProperty, value);
        }
        
        public bool IsDivide
        {
            get => (bool)GetValue(IsDivideProperty);
            set => SetValue(IsDivideProperty, value);
        }
        
        public bool Interactable
        {
            get => (bool)GetValue(InteractableProperty);
            set => SetValue(InteractableProperty, value);
        }
        
        public RectTransform DivideTransform
        {
            get => (RectTransform)GetValue(DivideTransformProperty);
            set => SetValue(DivideTransformProperty, value);
        }
        
        public Action OnClick
        {
            get => (Action)GetValue(OnClickProperty);
            set => SetValue(OnClickProperty, value);
        }

        /// <summary>
        /// Copies each bindable default into the record: Interactable true, the three flags false,
        /// and the text, transform and action null. Callbacks fire only on changes, so without this
        /// copy a never-set property would leave the record out of step.
        /// </summary>
        public ContextMenuItemDataObject()
        {
            data = new ContextMenuItemData();
            data.text = Text;
            data.shortcutText = ShortcutText;
            data.interactable = Interactable;
            data.isRed = IsRed;
            data.isGray = IsGray;
            data.isDivide = IsDivide;
            data.onClick = OnClick;
            data.divideTransform = DivideTransform;
        }
    }
    
    /// <summary>
    /// Markup side of the context menu. It owns the item collections and forwards source, template
    /// and layout values to Body, the Unity component.
    /// </summary>
    public class ContextMenu : Component<Component.ContextMenu>
    {
        /// <summary>
        /// Holds the templated items in an ImmutableList builder and repeats each edit in data with
        /// the same index arguments. This keeps item i and record i describing the same entry.
        /// </summary>
        private sealed class TemplatableOptionData : TemplatableCollection<ContextMenuItemDataObject>
        {
            public readonly TemplatableUnityOptionData data = new TemplatableUnityOptionData();
            
            private readonly ImmutableList<TemplatedItem<ContextMenuItemDataObject>>.Builder _builder =
                ImmutableList.CreateBuilder<TemplatedItem<ContextMenuItemDataObject>>();
            
            public TemplatableOptionData(BindableObject container) : base(container) { }
            
            /// <summary>
            /// Returning the builder lets base operations such as ClearList, MoveListRange and
            /// ReplaceListRange act on it directly.
            /// </summary>
            protected override IList<TemplatedItem<ContextMenuItemDataObject>> GetList() => _builder;

            /// <summary>
            /// Clears both lists, then redraws so the component shows an empty menu.
            /// </summary>
            public override void ClearList()
            {
                base.ClearList();
                data.ClearList();

                RefreshShownValue();
            }

            /// <summary>
            /// Items get their owner before insertion so their later property changes can trigger
            /// Refresh. The enumerable is walked three times, for owner assignment, the builder
            /// insert and the record projection, so it must give the same items in the same order
            /// each time.
            /// </summary>
            public override void InsertListRange(int index, IEnumerable<TemplatedItem<ContextMenuItemDataObject>> enumerable)
            {
                foreach (TemplatedItem<ContextMenuItemDataObject> item in enumerable)
                {
                    item.Content.contextMenu = (ContextMenu)container;
                }
                _builder.InsertRange(index, enumerable);
                data.InsertListRange(index, enumerable.Select(item => item.Content.data));

                RefreshShownValue();
            }

            /// <summary>
            /// Both lists take the same from, to and count, so the pairing by index still holds
            /// after the move.
            /// </summary>
            public override void MoveListRange(int from, int to, int count)
            {
                base.MoveListRange(from, to, count);
                data.MoveListRange(from, to, count);

                RefreshShownValue();
            }

            /// <summary>
            /// Records are dropped with one RemoveRange call, and the builder loses entries one at
            /// a time at the same index. With index 2 and count 3, three RemoveAt(2) calls take out
            /// the former positions 2, 3 and 4, because each removal shifts the next entry down.
            /// </summary>
            public override void RemoveListRange(int index, int count)
            {
                data.RemoveListRange(index, count);
                for (; count > 0; count--) _builder.RemoveAt(index);

                RefreshShownValue();
            }

            /// <summary>
            /// New items are given their owner first. The base then replaces them in the builder,
            /// and their records replace the matching span of the record list.
            /// </summary>
            public override void ReplaceListRange(int index, int count, IEnumerable<TemplatedItem<ContextMenuItemDataObject>> enumerable)
            {
                foreach (TemplatedItem<ContextMenuItemDataObject> item in enumerable)
                {
                    item.Content.contextMenu = (ContextMenu)container;
                }
                base.ReplaceListRange(index, count, enumerable);
                data.ReplaceListRange(index, count, enumerable.Select(item => item.Content.data));

                RefreshShownValue();
            }
            
            /// <summary>
            /// Does nothing while Body is null, before the component exists. In that case Update
            /// later gives Body the current record list, so no change is lost.
            /// </summary>
            private void RefreshShownValue()
            {
                MilaBex.UI.Component.ContextMenu ui = ((ContextMenu)container).Body;
                if (ui != null)
                {
                    Mux.Forms.mainThread.Send(state =>
                    {
                        ui.Refresh();
                    }, null);
                }
            }
            
            /// <summary>
            /// Snapshot of the templated items, used when the binding context has to be passed
            /// down.
            /// </summary>
            public ImmutableList<TemplatedItem<ContextMenuItemDataObject>> ToImmutable() => _builder.ToImmutable();
        }
        
        /// <summary>
        /// Record list handed to Body.ItemData. Because it is the same List instance, edits here
        /// show up in the component without being assigned again. Insert and remove use List range
        /// calls; other operations come from the base through GetList.
        /// </summary>
        private sealed class TemplatableUnityOptionData : TemplatableCollectionList<ContextMenuItemData>
        {
            public readonly List<ContextMenuItemData> list = new List<ContextMenuItemData>();
            
            protected override IList<ContextMenuItemData> GetList() => list;

            public override void InsertListRange(int index, IEnumerable<ContextMenuItemData> enumerable)
            {
                list.InsertRange(index, enumerable);
            }
            
            public override void RemoveListRange(int index, int count) => list.RemoveRange(index, count);
        }
        
        /// <summary>
        /// The setter lambda copies each new value onto the Body's ItemTransformTemplate.
        /// </summary>
        public static readonly BindableProperty ItemTransformTemplateProperty =
            CreateBindableBodyProperty<RectTransform>(
                nameof(ItemTransformTemplate),
                typeof(ContextMenu),
                (body, value) => body.ItemTransformTemplate = value,
                null);
        
        /// <summary>
        /// Same pattern as ItemTransformTemplate: each value is also written onto
        /// Body.ContextMenuSpaceTransform. Update copies it again.
        /// </summary>
        public static readonly BindableProperty ContextMenuSpaceTransformProperty =
            CreateBindableBodyProperty<RectTransform>(
                nameof(ContextMenuSpaceTransform),
                typeof(ContextMenu),
                (body, value) => body.ContextMenuSpaceTransform = value,
                null);
        
        /// <summary>
        /// Read-only. The default value creator returns _options, so Items is the same collection
        /// that holds the templated items, not a copy.
        /// </summary>
        public static readonly BindableProperty ItemsProperty = BindableProperty.CreateReadOnly(
            "Items",
            typeof(ICollection<ContextMenuItemDataObject>),
            typeof(ContextMenu),
            null,
            propertyChanged: null,
            defaultValueCreator: CreateDefaultOptions).BindableProperty;
        
        /// <summary>
        /// Only a non-null new source runs Update. Setting it to null leaves the current items in
        /// place.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            "ItemsSource",
            typeof(IEnumerable),
            typeof(ContextMenu),
            propertyChanged: OnOptionsSourceChanged);
        
        /// <summary>
        /// A template change is passed straight to the options collection, which rebuilds its items
        /// without a full Update.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(
            "ItemTemplate",
            typeof(DataTemplate),
            typeof(ContextMenu),
            propertyChanged: (BindableObject x, object y, object z) => ((ContextMenu)x)._options.ChangeTemplate((DataTemplate)z));
        
        public static readonly BindableProperty IsEditableProperty = BindableProperty.Create(
            "IsEditable",
            typeof(bool),
            typeof(ContextMenu),
            false);

        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(
            "IsVisible",
            typeof(bool),
            typeof(ContextMenu),
            false);
        
        public static readonly BindableProperty ContextMenuOpenFromProperty = BindableProperty.Create(
            "ContextMenuOpenFrom",
            typeof(IContextMenuOpenable),
            typeof(ContextMenu),
            propertyChanged: ContextMenuOpenFromChanged);

        /// <summary>
        /// Defaults to None. The value reaches Body only when Update runs, not when this property
        /// changes.
        /// </summary>
        public static readonly BindableProperty FixedDirectionProperty = BindableProperty.Create(
            "FixedDirection",
            typeof(IContextMenuOpenable.OpenDirection),
            typeof(ContextMenu),
            IContextMenuOpenable.OpenDirection.None,
            BindingMode.TwoWay);

        /// <summary>
        /// Defaults to true and, like FixedDirection, is copied to Body only inside Update.
        /// </summary>
        public static readonly BindableProperty IsRoundTopProperty = BindableProperty.Create(
            "IsRoundTop",
            typeof(bool),
            typeof(ContextMenu),
            true);
        
        public RectTransform ItemTransformTemplate
        {
            get => (RectTransform)GetValue(ItemTransformTemplateProperty);
            set => SetValue(ItemTransformTemplateProperty, value);
        }
        
        public RectTransform ContextMenuSpaceTransform
        {
            get => (RectTransform)GetValue(ContextMenuSpaceTransformProperty);
            set => SetValue(ContextMenuSpaceTransformProperty, value);
        }
        
        /// <summary>
        /// Getter only. Through the read-only property's default value creator it returns the
        /// _options instance.
        /// </summary>
        public ICollection<ContextMenuItemDataObject> Items
            => (ICollection<ContextMenuItemDataObject>)GetValue(ItemsProperty);
        
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }
        
        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }
        
        public bool IsEditable
        {
            get => (bool)GetValue(IsEditableProperty);
            private set => SetValue(IsEditableProperty, value);
        }

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            private set => SetValue(IsVisibleProperty, value);
        }

        public IContextMenuOpenable ContextMenuOpenFrom
        {
            get => (IContextMenuOpenable)GetValue(ContextMenuOpenFromProperty);
            set => SetValue(ContextMenuOpenFromProperty, value);
        }

        public IContextMenuOpenable.OpenDirection FixedDirection
        {
            get => (IContextMenuOpenable.OpenDirection)GetValue(FixedDirectionProperty);
            set => SetValue(FixedDirectionProperty, value);
        }
        
        public bool IsRoundTop
        {
            get => (bool)GetValue(IsRoundTopProperty);
            set => SetValue(IsRoundTopProperty, value);
        }

        /// <summary>
        /// Created in the constructor, before anything can read Items through CreateDefaultOptions.
        /// </summary>
        private readonly TemplatableOptionData _options;

        public ContextMenu()
        {
            _options = new TemplatableOptionData(this);
        }
        
        private static object CreateDefaultOptions(BindableObject sender) => ((ContextMenu)sender)._options;
        
        /// <summary>
        /// A source becomes items only through Update, which calls ChangeSource and then
        /// ChangeTemplate.
        /// </summary>
        private static void OnOptionsSourceChanged(BindableObject sender, object oldValue, object newValue)
        {
            if (newValue != null) ((ContextMenu)sender).Update();
        }
        
        /// <summary>
        /// Subscribes Open to the new openable's event, so raising that event with a screen
        /// position builds the menu there. A null new value subscribes nothing.
        /// </summary>
        private static void ContextMenuOpenFromChanged(BindableObject sender, object oldValue, object newValue)
        {
            if (newValue != null)
            {
                IContextMenuOpenable openable = (IContextMenuOpenable)newValue;

                openable.OnOpenContextMenuEvent += ((ContextMenu) sender).Open;
            }
        }

        /// <summary>
        /// Sets the menu's BindingContext on each item's content as its inherited context, so
        /// bindings inside item templates resolve against the menu's data.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            foreach (TemplatedItem<ContextMenuItemDataObject> item in _options.ToImmutable())
            {
                SetInheritedBindingContext(item.Content, BindingContext);
            }
        }
        
        /// <summary>
        /// Body must exist when the openable raises its event, because GenerateItems is called on
        /// it with no null check.
        /// </summary>
        private void Open(Vector2 screenPosition)
        {
            Body.GenerateItems(screenPosition);
        }

        /// <summary>
        /// Source comes before template so the template is applied to the current items. With Body
        /// null, only the collections are updated; the layout values and ItemData wait for a later
        /// call.
        /// </summary>
        public void Update()
        {
            _options.ChangeSource(ItemsSource);
            _options.ChangeTemplate(ItemTemplate);

            if (Body != null)
            {
                Body.ItemTransformTemplate = ItemTransformTemplate;
                // Passes the record list itself rather than a copy. Later inserts, moves and
                // removals reach the component through this same reference.
                Body.ItemData = _options.data.list;
                Body.ContextMenuSpaceTransform = ContextMenuSpaceTransform;
                Body.FixedDirection = FixedDirection;
                Body.IsRoundTop = IsRoundTop;
            }
        }
        
        /// <summary>
        /// Runs Update first so Body has its item data and layout values before the base awake
        /// logic runs.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            Update();
            
            base.AwakeInMainThread();
        }
    }
}
