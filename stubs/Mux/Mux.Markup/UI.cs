// Stands in for Mux's UI markup: bindable wrappers of the engine's UI components.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Input;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xamarin.Forms;
using Color = UnityEngine.Color;

namespace Mux.Markup
{
    /// <summary>
    /// Wraps engine UI components as bindable objects whose properties each carry an applier lambda
    /// that copies the value onto the component held as Body. The two-way properties (Toggle.IsOn,
    /// InputField.Text, Slider.Value, Dropdown.Value) skip assigning an equal value, and
    /// AddToInMainThread hooks the body's change events to write values back. Dropdown keeps its
    /// templated options in an OptionList, which rebuilds the body's options through
    /// Forms.Context.Send after each change. Layout groups pass lifecycle calls and binding context
    /// on to their templated items. ColorTypeConverter reads names or hex: "#F80" widens to
    /// FF8800FF, giving red 1, green 136/255, blue 0 and alpha 1.
    /// </summary>
    public abstract class Graphic<T> : Behaviour<T> where T : UnityEngine.UI.Graphic
    {
        public static readonly BindableProperty ColorProperty = CreateBindableBodyProperty<Color>(
            nameof(Color), typeof(Graphic<T>), (body, value) => body.color = value, Color.white);
        public static readonly BindableProperty colorProperty = ColorProperty;

        public static readonly BindableProperty MaterialProperty = CreateBindableBodyProperty<Material>(
            nameof(Material), typeof(Graphic<T>), (body, value) => body.material = value);

        public static readonly BindableProperty RaycastTargetProperty = CreateBindableBodyProperty<bool>(
            nameof(RaycastTarget), typeof(Graphic<T>), (body, value) => body.raycastTarget = value, true);

        [TypeConverter(typeof(ColorTypeConverter))]
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public Material Material { get => (Material)GetValue(MaterialProperty); set => SetValue(MaterialProperty, value); }
        public bool RaycastTarget { get => (bool)GetValue(RaycastTargetProperty); set => SetValue(RaycastTargetProperty, value); }

        /// <summary>The body property maker, under the parameter names that graphics' callers give.</summary>
        public new static BindableProperty CreateBindableBodyProperty<TValue>(
            string propertyName,
            Type bodyType,
            Action<T, TValue> valueApplier,
            TValue defaultValue = default,
            BindingMode defaultBindingMode = BindingMode.OneWay,
            BindableProperty.ValidateValueDelegate validateValue = null) =>
            Component<T>.CreateBindableBodyProperty(propertyName, bodyType, valueApplier, defaultValue, defaultBindingMode, validateValue);
    }

    public class Image : Graphic<UnityEngine.UI.Image>
    {
        public static readonly BindableProperty SpriteProperty = CreateBindableBodyProperty<Sprite>(
            nameof(Sprite), typeof(Image), (body, value) => body.sprite = value);

        public Sprite Sprite { get => (Sprite)GetValue(SpriteProperty); set => SetValue(SpriteProperty, value); }
    }

    public class RawImage : Graphic<UnityEngine.UI.RawImage>
    {
        public static readonly BindableProperty TextureProperty = CreateBindableBodyProperty<Texture>(
            nameof(Texture), typeof(RawImage), (body, value) => body.texture = value);

        public Texture Texture { get => (Texture)GetValue(TextureProperty); set => SetValue(TextureProperty, value); }
    }

    public class Text : Graphic<UnityEngine.UI.Text>
    {
        public static readonly BindableProperty ContentProperty = CreateBindableBodyProperty<string>(
            nameof(Content), typeof(Text), (body, value) => body.text = value, "");
        public static readonly BindableProperty textProperty = ContentProperty;

        public static readonly BindableProperty FontProperty = CreateBindableBodyProperty<UnityEngine.Font>(
            nameof(Font), typeof(Text), (body, value) => body.font = value);
        public static readonly BindableProperty fontProperty = FontProperty;

        public static readonly BindableProperty FontSizeProperty = CreateBindableBodyProperty<int>(
            nameof(FontSize), typeof(Text), (body, value) => body.fontSize = value, 14);

        public static readonly BindableProperty AlignmentProperty = CreateBindableBodyProperty<TextAnchor>(
            nameof(Alignment), typeof(Text), (body, value) => body.alignment = value, TextAnchor.UpperLeft);

        public string Content { get => (string)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public UnityEngine.Font Font { get => (UnityEngine.Font)GetValue(FontProperty); set => SetValue(FontProperty, value); }
        public int FontSize { get => (int)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public TextAnchor Alignment { get => (TextAnchor)GetValue(AlignmentProperty); set => SetValue(AlignmentProperty, value); }

        public static readonly BindableProperty HorizontalOverflowProperty = CreateBindableBodyProperty<HorizontalWrapMode>(
            nameof(HorizontalOverflow), typeof(Text), (body, value) => body.horizontalOverflow = value, HorizontalWrapMode.Wrap);
        public static readonly BindableProperty VerticalOverflowProperty = CreateBindableBodyProperty<VerticalWrapMode>(
            nameof(VerticalOverflow), typeof(Text), (body, value) => body.verticalOverflow = value, VerticalWrapMode.Truncate);
        public static readonly BindableProperty SupportRichTextProperty = CreateBindableBodyProperty<bool>(
            nameof(SupportRichText), typeof(Text), (body, value) => body.supportRichText = value, true);

        public HorizontalWrapMode HorizontalOverflow { get => (HorizontalWrapMode)GetValue(HorizontalOverflowProperty); set => SetValue(HorizontalOverflowProperty, value); }
        public VerticalWrapMode VerticalOverflow { get => (VerticalWrapMode)GetValue(VerticalOverflowProperty); set => SetValue(VerticalOverflowProperty, value); }
        public bool SupportRichText { get => (bool)GetValue(SupportRichTextProperty); set => SetValue(SupportRichTextProperty, value); }
    }

    public abstract class Selectable<T> : Behaviour<T> where T : UnityEngine.UI.Selectable
    {
        public static readonly BindableProperty ColorsProperty = CreateBindableBodyProperty<ColorBlock>(
            nameof(Colors), typeof(Selectable<T>), (body, value) => body.colors = value, ColorBlock.defaultColorBlock);
        public static readonly BindableProperty colorsProperty = ColorsProperty;

        public static readonly BindableProperty InteractableProperty = CreateBindableBodyProperty<bool>(
            nameof(Interactable), typeof(Selectable<T>), (body, value) => body.interactable = value, true);

        public static readonly BindableProperty NavigationProperty = CreateBindableBodyProperty<UnityEngine.UI.Navigation>(
            nameof(Navigation), typeof(Selectable<T>), (body, value) => body.navigation = value, UnityEngine.UI.Navigation.defaultNavigation);

        public static readonly BindableProperty TargetGraphicProperty = CreateBindableBodyProperty<UnityEngine.UI.Graphic>(
            nameof(TargetGraphic), typeof(Selectable<T>), (body, value) => body.targetGraphic = value);

        public ColorBlock Colors { get => (ColorBlock)GetValue(ColorsProperty); set => SetValue(ColorsProperty, value); }
        public bool Interactable { get => (bool)GetValue(InteractableProperty); set => SetValue(InteractableProperty, value); }
        public UnityEngine.UI.Navigation Navigation { get => (UnityEngine.UI.Navigation)GetValue(NavigationProperty); set => SetValue(NavigationProperty, value); }
        public UnityEngine.UI.Graphic TargetGraphic { get => (UnityEngine.UI.Graphic)GetValue(TargetGraphicProperty); set => SetValue(TargetGraphicProperty, value); }
    }

    /// <summary>A button: its body's clicks raise Click and OnClick and run Command.</summary>
    public class Button : Selectable<UnityEngine.UI.Button>
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            nameof(Command), typeof(ICommand), typeof(Button), null);

        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
            nameof(CommandParameter), typeof(object), typeof(Button), null);

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        public event Action Click;
        public event Action OnClick;

        protected override void AddToInMainThread(GameObject gameObject)
        {
            base.AddToInMainThread(gameObject);
            Body.onClick.AddListener(HandleClick);
        }

        protected override void DestroyMuxInMainThread()
        {
            Body?.onClick.RemoveListener(HandleClick);
            base.DestroyMuxInMainThread();
        }

        private void HandleClick()
        {
            Click?.Invoke();
            OnClick?.Invoke();
            var command = Command;
            if (command != null && command.CanExecute(CommandParameter)) command.Execute(CommandParameter);
        }
    }

    public class Toggle : Selectable<UnityEngine.UI.Toggle>
    {
        public static readonly BindableProperty IsOnProperty = CreateBindableBodyProperty<bool>(
            nameof(IsOn), typeof(Toggle), (body, value) => { if (body.isOn != value) body.isOn = value; }, false, BindingMode.TwoWay);
        public static readonly BindableProperty isOnProperty = IsOnProperty;

        public static readonly BindableProperty GraphicProperty = CreateBindableBodyProperty<UnityEngine.UI.Graphic>(
            nameof(Graphic), typeof(Toggle), (body, value) => body.graphic = value);

        public static readonly BindableProperty GroupProperty = CreateBindableBodyProperty<ToggleGroup>(
            nameof(Group), typeof(Toggle), (body, value) => body.group = value);

        public bool IsOn { get => (bool)GetValue(IsOnProperty); set => SetValue(IsOnProperty, value); }
        public UnityEngine.UI.Graphic Graphic { get => (UnityEngine.UI.Graphic)GetValue(GraphicProperty); set => SetValue(GraphicProperty, value); }
        public ToggleGroup Group { get => (ToggleGroup)GetValue(GroupProperty); set => SetValue(GroupProperty, value); }

        protected override void AddToInMainThread(GameObject gameObject)
        {
            base.AddToInMainThread(gameObject);
            Body.onValueChanged.AddListener(value => IsOn = value);
        }
    }

    public class InputField : Selectable<UnityEngine.UI.InputField>
    {
        public static readonly BindableProperty TextProperty = CreateBindableBodyProperty<string>(
            nameof(Text), typeof(InputField), (body, value) => { if (body.text != value) body.text = value; }, "", BindingMode.TwoWay);

        // The placeholder's text, shown by a Text child that the engine's input field shows while its text is empty.
        public static readonly BindableProperty PlaceholderProperty = CreateBindableBodyProperty<string>(
            nameof(Placeholder), typeof(InputField), (body, value) =>
            {
                if (value == null && body.placeholder == null) return;
                if (body.placeholder == null)
                {
                    var placeholder = new GameObject("Placeholder");
                    placeholder.transform.SetParent(body.transform, false);
                    body.placeholder = placeholder.AddComponent<UnityEngine.UI.Text>();
                }
                ((UnityEngine.UI.Text)body.placeholder).text = value;
            });

        public static readonly BindableProperty TextComponentProperty = CreateBindableBodyProperty<UnityEngine.UI.Text>(
            nameof(TextComponent), typeof(InputField), (body, value) => body.textComponent = value);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
        public UnityEngine.UI.Text TextComponent { get => (UnityEngine.UI.Text)GetValue(TextComponentProperty); set => SetValue(TextComponentProperty, value); }

        public static readonly BindableProperty ContentTypeProperty = CreateBindableBodyProperty<UnityEngine.UI.InputField.ContentType>(
            nameof(ContentType), typeof(InputField), (body, value) => body.contentType = value);

        public UnityEngine.UI.InputField.ContentType ContentType { get => (UnityEngine.UI.InputField.ContentType)GetValue(ContentTypeProperty); set => SetValue(ContentTypeProperty, value); }

        /// <summary>Raised with the text when the body ends an edit.</summary>
        public event Action<string> OnEndEdit;

        protected override void AddToInMainThread(GameObject gameObject)
        {
            base.AddToInMainThread(gameObject);
            Body.onValueChanged.AddListener(value => Text = value);
            Body.onEndEdit.AddListener(value => OnEndEdit?.Invoke(value));
        }
    }

    public class Slider : Selectable<UnityEngine.UI.Slider>
    {
        public static readonly BindableProperty MinValueProperty = CreateBindableBodyProperty<float>(
            nameof(MinValue), typeof(Slider), (body, value) => body.minValue = value, 0f);

        public static readonly BindableProperty MaxValueProperty = CreateBindableBodyProperty<float>(
            nameof(MaxValue), typeof(Slider), (body, value) => body.maxValue = value, 1f);

        public static readonly BindableProperty ValueProperty = CreateBindableBodyProperty<float>(
            nameof(Value), typeof(Slider), (body, value) => { if (body.value != value) body.value = value; }, 0f, BindingMode.TwoWay);

        public float MinValue { get => (float)GetValue(MinValueProperty); set => SetValue(MinValueProperty, value); }
        public float MaxValue { get => (float)GetValue(MaxValueProperty); set => SetValue(MaxValueProperty, value); }
        public float Value { get => (float)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

        public static readonly BindableProperty WholeNumbersProperty = CreateBindableBodyProperty<bool>(
            nameof(WholeNumbers), typeof(Slider), (body, value) => body.wholeNumbers = value);
        public static readonly BindableProperty DirectionProperty = CreateBindableBodyProperty<UnityEngine.UI.Slider.Direction>(
            nameof(Direction), typeof(Slider), (body, value) => body.direction = value);

        public bool WholeNumbers { get => (bool)GetValue(WholeNumbersProperty); set => SetValue(WholeNumbersProperty, value); }
        public UnityEngine.UI.Slider.Direction Direction { get => (UnityEngine.UI.Slider.Direction)GetValue(DirectionProperty); set => SetValue(DirectionProperty, value); }

        protected override void AddToInMainThread(GameObject gameObject)
        {
            base.AddToInMainThread(gameObject);
            Body.onValueChanged.AddListener(value => Value = value);
        }
    }

    public class Scrollbar : Selectable<UnityEngine.UI.Scrollbar>
    {
        public static readonly BindableProperty DirectionProperty = CreateBindableBodyProperty<UnityEngine.UI.Scrollbar.Direction>(
            nameof(Direction), typeof(Scrollbar), (body, value) => body.direction = value);

        public UnityEngine.UI.Scrollbar.Direction Direction { get => (UnityEngine.UI.Scrollbar.Direction)GetValue(DirectionProperty); set => SetValue(DirectionProperty, value); }
    }

    public class ScrollRect : Behaviour<UnityEngine.UI.ScrollRect>
    {
        public static readonly BindableProperty ContentProperty = CreateBindableBodyProperty<UnityEngine.RectTransform>(
            nameof(Content), typeof(ScrollRect), (body, value) => body.content = value);

        public UnityEngine.RectTransform Content { get => (UnityEngine.RectTransform)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    /// <summary>One option of a Dropdown, made from the Dropdown's item template.</summary>
    public class OptionData : BindableObject
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(OptionData), null);
        public static readonly BindableProperty ImageProperty = BindableProperty.Create(nameof(Image), typeof(Sprite), typeof(OptionData), null);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Sprite Image { get => (Sprite)GetValue(ImageProperty); set => SetValue(ImageProperty, value); }
    }

    public class Dropdown : Selectable<UnityEngine.UI.Dropdown>
    {
        private readonly OptionList _options;

        public Dropdown() => _options = new OptionList(this);

        public static readonly BindableProperty ValueProperty = CreateBindableBodyProperty<int>(
            nameof(Value), typeof(Dropdown), (body, value) => { if (body.value != value) body.value = value; }, 0, BindingMode.TwoWay);

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(System.Collections.IEnumerable), typeof(Dropdown), null,
            propertyChanged: (sender, oldValue, newValue) => ((Dropdown)sender)._options.ChangeSource((System.Collections.IEnumerable)newValue));

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(
            nameof(ItemTemplate), typeof(DataTemplate), typeof(Dropdown), null,
            propertyChanged: (sender, oldValue, newValue) => ((Dropdown)sender)._options.ChangeTemplate((DataTemplate)newValue));

        /// <summary>The source element of the option at Value.</summary>
        public static readonly BindableProperty SelectedValueProperty = BindableProperty.Create(
            nameof(SelectedValue), typeof(object), typeof(Dropdown), null, BindingMode.TwoWay,
            propertyChanged: (sender, oldValue, newValue) => ((Dropdown)sender).SelectSource(newValue));

        public int Value { get => (int)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public System.Collections.IEnumerable ItemsSource { get => (System.Collections.IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public object SelectedValue { get => GetValue(SelectedValueProperty); set => SetValue(SelectedValueProperty, value); }
        public ICollection<OptionData> Options => _options;

        protected override void AddToInMainThread(GameObject gameObject)
        {
            base.AddToInMainThread(gameObject);
            _options.Refresh();
            Body.onValueChanged.AddListener(value =>
            {
                Value = value;
                var items = _options.Items;
                if (value >= 0 && value < items.Count) SelectedValue = items[value].Source;
            });
        }

        private void SelectSource(object source)
        {
            var items = _options.Items;
            for (var i = 0; i < items.Count; i++)
                if (Equals(items[i].Source, source)) Value = i;
        }

        private sealed class OptionList : TemplatableCollection<OptionData>
        {
            public readonly List<TemplatedItem<OptionData>> Items = new List<TemplatedItem<OptionData>>();

            public OptionList(BindableObject container) : base(container) { }

            protected override IList<TemplatedItem<OptionData>> GetList() => Items;

            public override void ClearList()
            {
                base.ClearList();
                Refresh();
            }

            public override void InsertListRange(int index, IEnumerable<TemplatedItem<OptionData>> enumerable)
            {
                Items.InsertRange(index, enumerable);
                Refresh();
            }

            public override void RemoveListRange(int index, int count)
            {
                Items.RemoveRange(index, count);
                Refresh();
            }

            public override void MoveListRange(int from, int to, int count)
            {
                base.MoveListRange(from, to, count);
                Refresh();
            }

            public override void ReplaceListRange(int index, int count, IEnumerable<TemplatedItem<OptionData>> enumerable)
            {
                base.ReplaceListRange(index, count, enumerable);
                Refresh();
            }

            public void Refresh()
            {
                var body = ((Dropdown)container).Body;
                if (body == null) return;
                Forms.Context.Send(state =>
                {
                    body.options = Items.ConvertAll(item =>
                        new UnityEngine.UI.Dropdown.OptionData(item.Content.Text, item.Content.Image));
                    body.RefreshShownValue();
                }, null);
            }
        }
    }

    public abstract class LayoutGroup<T> : Behaviour<T> where T : UnityEngine.UI.LayoutGroup
    {
        public static readonly BindableProperty ChildAlignmentProperty = CreateBindableBodyProperty<TextAnchor>(
            nameof(ChildAlignment), typeof(LayoutGroup<T>), (body, value) => body.childAlignment = value);

        public static readonly BindableProperty PaddingLeftProperty = CreateBindableBodyProperty<int>(
            nameof(PaddingLeft), typeof(LayoutGroup<T>), (body, value) => body.padding.left = value);
        public static readonly BindableProperty PaddingRightProperty = CreateBindableBodyProperty<int>(
            nameof(PaddingRight), typeof(LayoutGroup<T>), (body, value) => body.padding.right = value);
        public static readonly BindableProperty PaddingTopProperty = CreateBindableBodyProperty<int>(
            nameof(PaddingTop), typeof(LayoutGroup<T>), (body, value) => body.padding.top = value);
        public static readonly BindableProperty PaddingBottomProperty = CreateBindableBodyProperty<int>(
            nameof(PaddingBottom), typeof(LayoutGroup<T>), (body, value) => body.padding.bottom = value);

        public TextAnchor ChildAlignment { get => (TextAnchor)GetValue(ChildAlignmentProperty); set => SetValue(ChildAlignmentProperty, value); }
        public int PaddingLeft { get => (int)GetValue(PaddingLeftProperty); set => SetValue(PaddingLeftProperty, value); }
        public int PaddingRight { get => (int)GetValue(PaddingRightProperty); set => SetValue(PaddingRightProperty, value); }
        public int PaddingTop { get => (int)GetValue(PaddingTopProperty); set => SetValue(PaddingTopProperty, value); }
        public int PaddingBottom { get => (int)GetValue(PaddingBottomProperty); set => SetValue(PaddingBottomProperty, value); }
    }

    /// <summary>A layout group; items made from its template go on its GameObject.</summary>
    public abstract class HorizontalOrVerticalLayoutGroup<T> : LayoutGroup<T> where T : UnityEngine.UI.HorizontalOrVerticalLayoutGroup
    {
        private readonly Templated _items = new Templated();

        public static readonly BindableProperty SpacingProperty = CreateBindableBodyProperty<float>(
            nameof(Spacing), typeof(HorizontalOrVerticalLayoutGroup<T>), (body, value) => body.spacing = value);
        public static readonly BindableProperty ChildForceExpandWidthProperty = CreateBindableBodyProperty<bool>(
            nameof(ChildForceExpandWidth), typeof(HorizontalOrVerticalLayoutGroup<T>), (body, value) => body.childForceExpandWidth = value, true);
        public static readonly BindableProperty ChildForceExpandHeightProperty = CreateBindableBodyProperty<bool>(
            nameof(ChildForceExpandHeight), typeof(HorizontalOrVerticalLayoutGroup<T>), (body, value) => body.childForceExpandHeight = value, true);
        public static readonly BindableProperty ChildControlWidthProperty = CreateBindableBodyProperty<bool>(
            nameof(ChildControlWidth), typeof(HorizontalOrVerticalLayoutGroup<T>), (body, value) => body.childControlWidth = value, true);
        public static readonly BindableProperty ChildControlHeightProperty = CreateBindableBodyProperty<bool>(
            nameof(ChildControlHeight), typeof(HorizontalOrVerticalLayoutGroup<T>), (body, value) => body.childControlHeight = value, true);

        public float Spacing { get => (float)GetValue(SpacingProperty); set => SetValue(SpacingProperty, value); }
        public bool ChildForceExpandWidth { get => (bool)GetValue(ChildForceExpandWidthProperty); set => SetValue(ChildForceExpandWidthProperty, value); }
        public bool ChildForceExpandHeight { get => (bool)GetValue(ChildForceExpandHeightProperty); set => SetValue(ChildForceExpandHeightProperty, value); }
        public bool ChildControlWidth { get => (bool)GetValue(ChildControlWidthProperty); set => SetValue(ChildControlWidthProperty, value); }
        public bool ChildControlHeight { get => (bool)GetValue(ChildControlHeightProperty); set => SetValue(ChildControlHeightProperty, value); }

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(System.Collections.IEnumerable), typeof(HorizontalOrVerticalLayoutGroup<T>), null,
            propertyChanged: (sender, oldValue, newValue) => ((HorizontalOrVerticalLayoutGroup<T>)sender)._items.ItemsSource = (System.Collections.IEnumerable)newValue);
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(
            nameof(ItemTemplate), typeof(DataTemplate), typeof(HorizontalOrVerticalLayoutGroup<T>), null,
            propertyChanged: (sender, oldValue, newValue) => ((HorizontalOrVerticalLayoutGroup<T>)sender)._items.ItemTemplate = (DataTemplate)newValue);

        public System.Collections.IEnumerable ItemsSource { get => (System.Collections.IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            SetInheritedBindingContext(_items, BindingContext);
        }

        protected override void AddToInMainThread(GameObject gameObject)
        {
            base.AddToInMainThread(gameObject);
            _items.AddToInMainThreadInternal(gameObject);
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            _items.AwakeInMainThreadInternal();
        }

        protected override void DestroyMuxInMainThread()
        {
            _items.DestroyMuxInMainThreadInternal();
            base.DestroyMuxInMainThread();
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup<UnityEngine.UI.HorizontalLayoutGroup> { }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup<UnityEngine.UI.VerticalLayoutGroup> { }

    public class GridLayoutGroup : LayoutGroup<UnityEngine.UI.GridLayoutGroup>
    {
    }

    public class LayoutElement : Behaviour<UnityEngine.UI.LayoutElement>
    {
        public static readonly BindableProperty IgnoreLayoutProperty = CreateBindableBodyProperty<bool>(
            nameof(IgnoreLayout), typeof(LayoutElement), (body, value) => body.ignoreLayout = value);
        public static readonly BindableProperty MinWidthProperty = CreateBindableBodyProperty<float>(
            nameof(MinWidth), typeof(LayoutElement), (body, value) => body.minWidth = value, -1f);
        public static readonly BindableProperty MinHeightProperty = CreateBindableBodyProperty<float>(
            nameof(MinHeight), typeof(LayoutElement), (body, value) => body.minHeight = value, -1f);
        public static readonly BindableProperty PreferredWidthProperty = CreateBindableBodyProperty<float>(
            nameof(PreferredWidth), typeof(LayoutElement), (body, value) => body.preferredWidth = value, -1f);
        public static readonly BindableProperty PreferredHeightProperty = CreateBindableBodyProperty<float>(
            nameof(PreferredHeight), typeof(LayoutElement), (body, value) => body.preferredHeight = value, -1f);
        public static readonly BindableProperty FlexibleWidthProperty = CreateBindableBodyProperty<float>(
            nameof(FlexibleWidth), typeof(LayoutElement), (body, value) => body.flexibleWidth = value, -1f);
        public static readonly BindableProperty FlexibleHeightProperty = CreateBindableBodyProperty<float>(
            nameof(FlexibleHeight), typeof(LayoutElement), (body, value) => body.flexibleHeight = value, -1f);

        public bool IgnoreLayout { get => (bool)GetValue(IgnoreLayoutProperty); set => SetValue(IgnoreLayoutProperty, value); }
        public float MinWidth { get => (float)GetValue(MinWidthProperty); set => SetValue(MinWidthProperty, value); }
        public float MinHeight { get => (float)GetValue(MinHeightProperty); set => SetValue(MinHeightProperty, value); }
        public float PreferredWidth { get => (float)GetValue(PreferredWidthProperty); set => SetValue(PreferredWidthProperty, value); }
        public float PreferredHeight { get => (float)GetValue(PreferredHeightProperty); set => SetValue(PreferredHeightProperty, value); }
        public float FlexibleWidth { get => (float)GetValue(FlexibleWidthProperty); set => SetValue(FlexibleWidthProperty, value); }
        public float FlexibleHeight { get => (float)GetValue(FlexibleHeightProperty); set => SetValue(FlexibleHeightProperty, value); }
    }

    public class ContentSizeFitter : Behaviour<UnityEngine.UI.ContentSizeFitter>
    {
        public static readonly BindableProperty HorizontalFitProperty = CreateBindableBodyProperty<UnityEngine.UI.ContentSizeFitter.FitMode>(
            nameof(HorizontalFit), typeof(ContentSizeFitter), (body, value) => body.horizontalFit = value);
        public static readonly BindableProperty VerticalFitProperty = CreateBindableBodyProperty<UnityEngine.UI.ContentSizeFitter.FitMode>(
            nameof(VerticalFit), typeof(ContentSizeFitter), (body, value) => body.verticalFit = value);

        public UnityEngine.UI.ContentSizeFitter.FitMode HorizontalFit { get => (UnityEngine.UI.ContentSizeFitter.FitMode)GetValue(HorizontalFitProperty); set => SetValue(HorizontalFitProperty, value); }
        public UnityEngine.UI.ContentSizeFitter.FitMode VerticalFit { get => (UnityEngine.UI.ContentSizeFitter.FitMode)GetValue(VerticalFitProperty); set => SetValue(VerticalFitProperty, value); }
    }

    public class AspectRatioFitter : Behaviour<UnityEngine.UI.AspectRatioFitter>
    {
        public static readonly BindableProperty AspectRatioProperty = CreateBindableBodyProperty<float>(
            nameof(AspectRatio), typeof(AspectRatioFitter), (body, value) => body.aspectRatio = value, 1f);
        public static readonly BindableProperty AspectModeProperty = CreateBindableBodyProperty<UnityEngine.UI.AspectRatioFitter.AspectMode>(
            nameof(AspectMode), typeof(AspectRatioFitter), (body, value) => body.aspectMode = value);
        public UnityEngine.UI.AspectRatioFitter.AspectMode AspectMode { get => (UnityEngine.UI.AspectRatioFitter.AspectMode)GetValue(AspectModeProperty); set => SetValue(AspectModeProperty, value); }
        public float AspectRatio { get => (float)GetValue(AspectRatioProperty); set => SetValue(AspectRatioProperty, value); }
    }

    public class Canvas : Behaviour<UnityEngine.Canvas>
    {
        public static readonly BindableProperty OverrideSortingProperty = CreateBindableBodyProperty<bool>(
            nameof(OverrideSorting), typeof(Canvas), (body, value) => body.overrideSorting = value);
        public static readonly BindableProperty SortingOrderProperty = CreateBindableBodyProperty<int>(
            nameof(SortingOrder), typeof(Canvas), (body, value) => body.sortingOrder = value);

        public bool OverrideSorting { get => (bool)GetValue(OverrideSortingProperty); set => SetValue(OverrideSortingProperty, value); }
        public int SortingOrder { get => (int)GetValue(SortingOrderProperty); set => SetValue(SortingOrderProperty, value); }
    }

    public class CanvasGroup : Component<UnityEngine.CanvasGroup>
    {
        public static readonly BindableProperty AlphaProperty = CreateBindableBodyProperty<float>(
            nameof(Alpha), typeof(CanvasGroup), (body, value) => body.alpha = value, 1f);
        public static readonly BindableProperty InteractableProperty = CreateBindableBodyProperty<bool>(
            nameof(Interactable), typeof(CanvasGroup), (body, value) => body.interactable = value, true);

        public float Alpha { get => (float)GetValue(AlphaProperty); set => SetValue(AlphaProperty, value); }
        public bool Interactable { get => (bool)GetValue(InteractableProperty); set => SetValue(InteractableProperty, value); }
    }

    public class GraphicRaycaster : Behaviour<UnityEngine.UI.GraphicRaycaster> { }

    public class RectMask2D : Behaviour<UnityEngine.UI.RectMask2D> { }

    public class Mask : Behaviour<UnityEngine.UI.Mask>
    {
    }

    public class Shadow : Behaviour<UnityEngine.UI.Shadow>
    {
        public static readonly BindableProperty EffectColorProperty = CreateBindableBodyProperty<Color>(
            nameof(EffectColor), typeof(Shadow), (body, value) => body.effectColor = value, new Color(0, 0, 0, 0.5f));
        public static readonly BindableProperty EffectDistanceProperty = CreateBindableBodyProperty<Vector2>(
            nameof(EffectDistance), typeof(Shadow), (body, value) => body.effectDistance = value, new Vector2(1, -1));

        [TypeConverter(typeof(ColorTypeConverter))]
        public Color EffectColor { get => (Color)GetValue(EffectColorProperty); set => SetValue(EffectColorProperty, value); }
        [TypeConverter(typeof(Vector2TypeConverter))]
        public Vector2 EffectDistance { get => (Vector2)GetValue(EffectDistanceProperty); set => SetValue(EffectDistanceProperty, value); }
    }

    public class Outline : Behaviour<UnityEngine.UI.Outline>
    {
        public static readonly BindableProperty EffectColorProperty = CreateBindableBodyProperty<Color>(
            nameof(EffectColor), typeof(Outline), (body, value) => body.effectColor = value, new Color(0, 0, 0, 0.5f));

        [TypeConverter(typeof(ColorTypeConverter))]
        public Color EffectColor { get => (Color)GetValue(EffectColorProperty); set => SetValue(EffectColorProperty, value); }
    }

    /// <summary>Reads colours written as a name (White, Transparent...) or as #RGB, #RRGGBB or #RRGGBBAA.</summary>
    public sealed class ColorTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            value = value.Trim();
            if (value.StartsWith("#"))
            {
                var hex = value.Substring(1);
                if (hex.Length == 3) hex = string.Concat(hex[0], hex[0], hex[1], hex[1], hex[2], hex[2]);
                if (hex.Length == 6) hex += "FF";
                var rgba = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                return new Color((rgba >> 24) / 255f, ((rgba >> 16) & 255) / 255f, ((rgba >> 8) & 255) / 255f, (rgba & 255) / 255f);
            }
            switch (value.ToLowerInvariant())
            {
                case "transparent": case "clear": return Color.clear;
                case "white": return Color.white;
                case "black": return Color.black;
                case "red": return Color.red;
                case "green": return Color.green;
                case "blue": return Color.blue;
                case "gray": case "grey": return Color.gray;
                case "yellow": return Color.yellow;
                default: throw new FormatException("Unknown colour: " + value);
            }
        }
    }
}
