/*
 * Renders one selectable row of a list. The row holds a toggle-style Picker and its image inside a
 * padded vertical layout group, and the row's BindingContext is the item the row stands for.
 * SelectedItemInList is tied two-way to the picker, so turning the picker on writes this row's
 * item into SelectedItemInList. UpdateColor runs on construction, on each BindingContext change
 * and on each selection change. It compares the selection with the context and rebinds TextColor
 * and ImageColor to either the selected or the unselected palette entries. Pointer clicks are only
 * relayed to OnPointerClickEvent.
 */
using System;
using Mux.Markup;
using UnityEngine;
using UnityEngine.EventSystems;
using MilaBex.UI;
using MilaBex.UI.View;
using Xamarin.Forms;
using Color = UnityEngine.Color;
using Image = MilaBex.UI.View.Image;
using RectTransform = Mux.Markup.RectTransform;

namespace MilaBex.Studio.View
{
    public sealed class ListBoxItemTransform<T> : RectTransform
    {
        /// <summary>
        /// Two-way by default, so a selection made through this row's picker flows back to whatever
        /// this property is bound to. Every change, including one that comes from the picker, runs
        /// UpdateColor through OnActiveCategoryChanged.
        /// </summary>
        public static readonly BindableProperty SelectedItemInListProperty = BindableProperty.Create
        (
            propertyName: "SelectedItemInList",
            returnType: typeof(T),
            declaringType: typeof(ListBoxItemTransform<T>),
            defaultValue: default(T),
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: OnActiveCategoryChanged
        );

        public T SelectedItemInList
        {
            get => (T) GetValue(SelectedItemInListProperty);
            set => SetValue(SelectedItemInListProperty, value);
        }

        /// <summary>
        /// UpdateColor rebinds this to a palette entry, but nothing in this class reads it, so it
        /// only serves bindings from outside.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
            propertyName: "TextColor",
            returnType: typeof(Color),
            declaringType: typeof(ListBoxItemTransform<T>),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay
        );

        public Color TextColor
        {
            get => (Color) GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }


        /// <summary>
        /// UpdateColor rebinds this as well. The picker image's Color is bound to it, so the icon
        /// tint follows the selection state.
        /// </summary>
        public static readonly BindableProperty ImageColorProperty = BindableProperty.Create(
            propertyName: "ImageColor",
            returnType: typeof(Color),
            declaringType: typeof(ListBoxItemTransform<T>),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay
        );

        public Color ImageColor
        {
            get => (Color) GetValue(ImageColorProperty);
            set => SetValue(ImageColorProperty, value);
        }

        /// <summary>
        /// Only UpdateColor sets this, as the result of comparing SelectedItemInList with
        /// BindingContext. A value written from outside is overwritten on the next update.
        /// </summary>
        public static readonly BindableProperty InternalIsSelectedProperty = BindableProperty.Create(
            propertyName: "InternalIsSelected",
            returnType: typeof(bool),
            declaringType: typeof(ListBoxItemTransform<T>),
            defaultValue: false,
            defaultBindingMode: BindingMode.OneWay
        );

        public bool InternalIsSelected
        {
            get => (bool) GetValue(InternalIsSelectedProperty);
            set => SetValue(InternalIsSelectedProperty, value);
        }

        public static readonly BindableProperty OnPointerClickEventProperty =
            BindableProperty.Create(
                propertyName: "OnPointerClickEvent",
                returnType: typeof(Action<BaseEventData>),
                declaringType: typeof(ListBoxItemTransform<T>),
                defaultValue: null,
                defaultBindingMode: BindingMode.TwoWay
            );

        /// <summary>
        /// Action that should be called on IPointerClickHandler.OnPointerClick to make this selectable from the outside.
        /// </summary>
        public Action<BaseEventData> OnPointerClickEvent
        {
            get => (Action<BaseEventData>) GetValue(OnPointerClickEventProperty);
            set => SetValue(OnPointerClickEventProperty, value);
        }

        /// <summary>
        /// Read once in AwakeInMainThread for the top and bottom padding, so the default 8 gives 8
        /// above and 8 below. The value is copied, not bound, so changes made after Awake do not
        /// reach the layout group.
        /// </summary>
        public static readonly BindableProperty PaddingVerticalProperty = BindableProperty.Create
        (
            propertyName: "PaddingVertical",
            returnType: typeof(int),
            declaringType: typeof(ListBoxItemTransform<T>),
            defaultValue: 8,
            defaultBindingMode: BindingMode.OneWay
        );

        public int PaddingVertical
        {
            get => (int) GetValue(PaddingVerticalProperty);
            set => SetValue(PaddingVerticalProperty, value);
        }

        /// <summary>
        /// Unlike PaddingVertical, this property is bound to the layout group, so changes made
        /// after Awake still take effect.
        /// </summary>
        public static readonly BindableProperty ChildAlignmentProperty =
            BindableProperty.Create
            (
                propertyName: "ChildAlignment",
                returnType: typeof(TextAnchor),
                declaringType: typeof(ListBoxItemTransform<T>),
                defaultValue: TextAnchor.UpperLeft,
                defaultBindingMode: BindingMode.OneWay
            );

        public TextAnchor ChildAlignment
        {
            get => (TextAnchor) GetValue(ChildAlignmentProperty);
            set => SetValue(ChildAlignmentProperty, value);
        }

        /// <summary>
        /// Colors are bound at construction, so TextColor and ImageColor have a palette binding
        /// before any context or selection arrives.
        /// </summary>
        public ListBoxItemTransform()
        {
            UpdateColor();
        }

        /// <summary>
        /// The item is one side of the selection comparison, so the check and the colors must be
        /// redone whenever it changes.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            UpdateColor();
        }

        /// <summary>
        /// BindableProperty.Create needs a static callback, so this one casts back to the instance
        /// before recomputing the colors.
        /// </summary>
        private static void OnActiveCategoryChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var transform = (ListBoxItemTransform<T>) bindable;
            transform.UpdateColor();
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();

            // The picker's Value comes from the row's BindingContext through the "." binding, and
            // its ActiveValue is tied two-way to SelectedItemInList. The picker is therefore on
            // exactly when this row's item equals the selection.
            var picker = new Picker<T>();

            var pickerActiveValueBinding = new Binding(nameof(SelectedItemInList),
                BindingMode.TwoWay, source: this);

            var pickerImage = new Image();

            // Binds to the image's Body, which then serves as both the toggle's graphic and its
            // target graphic.
            var pickerGraphicBinding = new Binding(nameof(Image.Body), BindingMode.OneWay, source: pickerImage);

            // Because this binding is TwoWay, a color written onto the image would also flow back
            // into ImageColor.
            var imageColorBinding = new Binding(nameof(ImageColor), BindingMode.TwoWay,
                source: this);

            var layerColorBlockBinding = ViewModelBase.CreateColorBinding(nameof(ColorSet.LayerColorBlock));

            var childAlignmentBinding = new Binding(nameof(ChildAlignment),
                BindingMode.OneWay, source: this);

            // The UpperLeft value set here is only a starting point; the binding set below
            // replaces it with this row's ChildAlignment. The horizontal padding stays fixed at
            // 16.
            var verticalLayoutGroup = new VerticalLayoutGroup
            {
                ChildAlignment = TextAnchor.UpperLeft,
                PaddingLeft = 16,
                PaddingTop = PaddingVertical,
                PaddingRight = 16,
                PaddingBottom = PaddingVertical
            };

            picker.SetBinding(Picker<T>.ActiveValueProperty, pickerActiveValueBinding);
            picker.SetBinding(Toggle.GraphicProperty, pickerGraphicBinding);
            picker.SetBinding(Toggle.TargetGraphicProperty, pickerGraphicBinding);
            picker.SetBinding(Picker<T>.ValueProperty, ".");
            // The toggle's color block follows the LayerColorBlock palette entry.
            picker.SetBinding(Toggle.ColorsProperty, layerColorBlockBinding);

            pickerImage.SetBinding(Image.ColorProperty, imageColorBinding);

            verticalLayoutGroup.SetBinding(VerticalLayoutGroup.ChildAlignmentProperty, childAlignmentBinding);

            // Clicks are only forwarded to OnPointerClickEvent; this class does not change the
            // selection on a click.
            var eventEmitter = new PointerEventEmitter();

            eventEmitter.OnPointerClick += OnPointerClick;

            Add(eventEmitter);
            Add(verticalLayoutGroup);
            Add(picker);
            Add(pickerImage);
        }

        private void UpdateColor()
        {
            // Value comparison through object.Equals; a null selection matches an entry with a
            // null context.
            InternalIsSelected = object.Equals(SelectedItemInList, BindingContext);

            Binding indexColorBinding;
            Binding iconColorBinding;

            // Selected rows use SelectionForeground for text and CaldatraBlue for the icon. Every
            // other row uses TextMediumEmphasis and GrayWhite.
            if (InternalIsSelected == true)
            {
                indexColorBinding = ViewModelBase.CreateColorBinding(nameof(ColorSet.SelectionForeground));
                iconColorBinding = ViewModelBase.CreateColorBinding(nameof(ColorSet.CaldatraBlue));
            }
            else
            {
                indexColorBinding = ViewModelBase.CreateColorBinding(nameof(ColorSet.TextMediumEmphasis));
                iconColorBinding = ViewModelBase.CreateColorBinding(nameof(ColorSet.GrayWhite));
            }

            // Calling SetBinding again on the same property replaces the earlier binding, so
            // repeated updates switch palettes instead of stacking bindings.
            SetBinding(TextColorProperty, indexColorBinding);
            SetBinding(ImageColorProperty, iconColorBinding);
        }

        private void OnPointerClick(BaseEventData data)
        {
            // Does nothing when no action has been set.
            OnPointerClickEvent?.Invoke(data);
        }
    }
}
