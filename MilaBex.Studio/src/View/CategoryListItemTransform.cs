/*
 * Builds one category button for a picker list: a rounded background, a Picker<T> whose value is
 * the item in the binding context, and a centered icon glyph drawn from a bound font.
 * SelectedItemInList is shared two-way with the picker's active value, so choosing this button
 * sets the property, and a selection made elsewhere flows back in. Each time that property or the
 * binding context changes, UpdateColor compares the two and rebinds the icon and background colors
 * to the selected or unselected palette. The child tree, the tooltip and the font binding are
 * built once in AwakeInMainThread, from whatever binding context is present at that moment.
 */
using System.Linq;
using Mux;
using Mux.Markup;
using Mux.Markup.UI;
using MilaBex.UI;
using MilaBex.UI.Messages;
using MilaBex.UI.View;
using Xamarin.Forms;
using CornerRadius = MilaBex.UI.View.CornerRadius;
using TextAnchor = UnityEngine.TextAnchor;


namespace MilaBex.Studio.View
{
/// <summary>
/// Picker Item をテキストに変更する.
///
/// また、各 Item のコンテキストを Picker Item に伝播させる.
/// </summary>
/// <typeparam name="T">Picker Item に設定される型</typeparam>
internal sealed class CategoryListItemTransform<T> : RectTransform
{
    /// <summary>
    /// Rounded background graphic. Its color follows CornerRadiusColor, and it also serves as the
    /// picker's graphic and target graphic, so the picker's color transitions act on it.
    /// </summary>
    private readonly CornerRadius _cornerRadius;
    /// <summary>
    /// Keeps the button at least 40 by 40 units even when its content is smaller.
    /// </summary>
    private readonly LayoutElement _layoutElement;
    /// <summary>
    /// Centers children without stretching them. AwakeInMainThread copies these three settings into
    /// the outer layout group so both levels align alike.
    /// </summary>
    private readonly VerticalLayoutGroup _verticalLayoutGroup;

    /// <summary>
    /// Item currently chosen in the list. It is bound two-way to the picker's ActiveValue, and
    /// every change reruns UpdateColor through OnActiveCategoryChanged.
    /// </summary>
    public T SelectedItemInList
    {
        get { return (T) GetValue(SelectedItemInListProperty); }
        set { SetValue(SelectedItemInListProperty, value); }
    }

    public UnityEngine.Color IconColor
    {
        get { return (UnityEngine.Color) GetValue(IconColorProperty); }
        set{SetValue(IconColorProperty, value); }
    }

    //Textを表示したいので、string型
    public string IconCharCode
    {
        get { return (string) GetValue(IconCharCodeProperty); }
        set { SetValue(IconCharCodeProperty, value); }
    }

    public UnityEngine.Color CornerRadiusColor
    {
        get { return (UnityEngine.Color) GetValue(CornerRadiusColorProperty); }
        set{SetValue(CornerRadiusColorProperty, value); }
    }

    /// <summary>
    /// Creates the layout parts with all four corners rounded equally by 8. UpdateColor then gives
    /// IconColor and CornerRadiusColor their first bindings before any selection arrives.
    /// </summary>
    public CategoryListItemTransform()
    {
        _cornerRadius = new CornerRadius
        {
            TopLeft = 8,
            TopRight = 8,
            BottomRight = 8,
            BottomLeft = 8
        };
        _layoutElement = new LayoutElement
        {
            MinWidth = 40,
            MinHeight = 40
        };
        _verticalLayoutGroup = new VerticalLayoutGroup
        {
            ChildAlignment = TextAnchor.MiddleCenter,
            ChildForceExpandWidth = false,
            ChildForceExpandHeight = false
        };

        UpdateColor();
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();

        // A new binding context means a new item to compare against SelectedItemInList, so the
        // colors must be rebound.
        UpdateColor();
    }


    /// <summary>
    /// The default is default(T), which is null for reference types. Until a selection arrives, a
    /// non-null item therefore never counts as selected.
    /// </summary>
    public static readonly BindableProperty SelectedItemInListProperty =
        BindableProperty.Create(
            nameof(SelectedItemInList),
            typeof(T),
            typeof(CategoryListItemTransform<T>),
            default(T),
            BindingMode.TwoWay,
            propertyChanged: OnActiveCategoryChanged);

    public static readonly BindableProperty IconColorProperty =
        BindableProperty.Create(
            nameof(IconColor),
            typeof(UnityEngine.Color),
            typeof(CategoryListItemTransform<T>),
            null,
            BindingMode.TwoWay);

    public static readonly BindableProperty IconCharCodeProperty =
        BindableProperty.Create(
            nameof(IconCharCode),
            typeof(string),
            typeof(CategoryListItemTransform<T>),
            null,
            BindingMode.OneWay);

    public static readonly BindableProperty CornerRadiusColorProperty =
        BindableProperty.Create(
            nameof(CornerRadiusColor),
            typeof(UnityEngine.Color),
            typeof(CategoryListItemTransform<T>),
            null,
            BindingMode.TwoWay);

    /// <summary>
    /// Static callback in the form BindableProperty.Create needs. The old and new values are
    /// ignored because UpdateColor reads SelectedItemInList directly.
    /// </summary>
    private static void OnActiveCategoryChanged(BindableObject bindable, object oldvalue, object newvalue)
    {
        var transform = (CategoryListItemTransform<T>) bindable;

        transform.UpdateColor();
    }

    protected override void AwakeInMainThread()
    {
        base.AwakeInMainThread();

        var picker = new Picker<T>();
        var colorBinding = ViewModelBase.CreateColorBinding(nameof(ColorSet.LayerColorBlock));

        var pickerValueBinding = new Binding(
            nameof(SelectedItemInList),
            BindingMode.TwoWay,
            source: this);

        var cornerRadiusColorBinding = new Binding(
            nameof(CornerRadiusColor),
            BindingMode.TwoWay,
            source: this);


        // The source is the Body of _cornerRadius, so the picker's toggle graphic and its target
        // graphic are the rounded background rather than a graphic of their own.
        var currentCategoryColorBinding = new Binding(
            nameof(_cornerRadius.Body),
            BindingMode.OneWay,
            source:_cornerRadius);

        // Value holds the binding-context item itself, and ActiveValue is tied two-way to
        // SelectedItemInList. Together they keep the picker's active value and this view's
        // selection in step.
        picker.SetBinding(Picker<T>.ActiveValueProperty, pickerValueBinding);
        picker.SetBinding(Mux.Markup.Toggle.GraphicProperty, currentCategoryColorBinding);
        picker.SetBinding(Selectable<UnityEngine.UI.Toggle>.TargetGraphicProperty, currentCategoryColorBinding);
        picker.SetBinding(Picker<T>.ValueProperty, ".");
        // Transition colors come from the LayerColorBlock entry of the color set.
        picker.SetBinding(Selectable<UnityEngine.UI.Toggle>.ColorsProperty, colorBinding);

        // Closes the color chain: UpdateColor binds CornerRadiusColor to a palette entry, and this
        // binding passes that color on to the background graphic.
        _cornerRadius.SetBinding(Graphic<MilaBex.UI.Component.CornerRadius>.ColorProperty, cornerRadiusColorBinding);

        var pickerContainer = new PickerContainerTransform
        {
            _layoutElement,
            _verticalLayoutGroup,
            _cornerRadius,
            picker,
            CreateIconTextContainer(),
        };

        // The tooltip is chosen from the binding context's type only here, so a later change of
        // context does not re-select it.
        AddToolTip(pickerContainer);

        // The outer group repeats the inner settings so the container is centered in this view
        // without being stretched.
        Add(new VerticalLayoutGroup
        {
            ChildAlignment = _verticalLayoutGroup.ChildAlignment,
            ChildForceExpandWidth = _verticalLayoutGroup.ChildForceExpandWidth,
            ChildForceExpandHeight = _verticalLayoutGroup.ChildForceExpandHeight
        });
        Add(pickerContainer);
    }
    private void AddToolTip(PickerContainerTransform pickerContainer)
    {
        // The three type checks are independent. A context that matches none of them leaves the
        // tooltip unset.
        if (BindingContext is ModelPresetsSelector.CategoryViewModel modelPresetCategoryViewModel)
        {
            var modelPresetCategoryNameBinding =
                new Binding(nameof(ModelPresetsSelector.CategoryViewModel.Name),
                    BindingMode.OneWay,
                    source: modelPresetCategoryViewModel);
            pickerContainer.SetBinding(PickerContainerTransform.ToolTipProperty, modelPresetCategoryNameBinding);
        }

        if (BindingContext is ShapeParameter.ShapeParameterCategoryViewModel shapeParameterCategoryViewModel)
        {
            var shapeParameterCategoryNameBinding =
                new Binding(nameof(ShapeParameter.ShapeParameterCategoryViewModel.TranslatedDisplayName),
                    BindingMode.OneWay,
                    source: shapeParameterCategoryViewModel);
            pickerContainer.SetBinding(PickerContainerTransform.ToolTipProperty, shapeParameterCategoryNameBinding);
        }

        if (BindingContext is TextureEditor.Category.ViewModel.TransferableGroupCategoryViewModel
            transferableGroupCategoryViewModel)
        {
            // Only the first group type is used. An empty list yields an empty string, which is
            // still passed to the translation lookup below.
            var transferableGroupType = transferableGroupCategoryViewModel
                                            .TransferableGroupTypes.FirstOrDefault()
                                        ?? string.Empty;

            if (string.IsNullOrEmpty(transferableGroupType))
            {
                pickerContainer.ToolTip = "";
            }

            pickerContainer.ToolTip =
                TransferableGroupToAnyMap.GetTranslatedCategoryName(transferableGroupType, true);
        }
    }

    /// <summary>
    /// Builds the icon glyph. Its text, color and font all come from bindings, so it needs no
    /// update code of its own.
    /// </summary>
    private RectTransform CreateIconTextContainer()
    {
        var iconTextContainer = new RectTransform();

        var iconCharactersCodeBinding = new Binding(
            nameof(IconCharCode),
            BindingMode.TwoWay,
            source:this);

        // The font is looked up under Resources.IconsFont on the binding context captured when
        // this method runs, not on any later context.
        var iconTextFontBinding = new Binding(
            "Resources.IconsFont",
            BindingMode.OneWay,
            source:BindingContext);

        var iconFontColor = new Binding(
            nameof(IconColor),
            BindingMode.TwoWay,
            source:this);

        var iconText = new MilaBex.UI.View.Text
        {
            FontSize = 20,
            Alignment = TextAnchor.MiddleCenter
        };

        iconText.SetBinding(Mux.Markup.Text.FontProperty, iconTextFontBinding);
        iconText.SetBinding(Graphic<UnityEngine.UI.Text>.ColorProperty, iconFontColor);
        iconText.SetBinding(Mux.Markup.Text.ContentProperty, iconCharactersCodeBinding);

        iconTextContainer.Add(iconText);

        return iconTextContainer;
    }

    private void UpdateColor()
    {
        Binding currentNameBG, currentCornerBG;

        // Casting to object makes this a reference comparison. Example: if the same category
        // object is both the context and SelectedItemInList, the icon gets SelectionForeground and
        // the background CaldatraBlue. Any other object, or a null selection, gives BlackFade40
        // and GrayWhite.
        if ((object) SelectedItemInList == BindingContext)
        {
            currentNameBG = ViewModelBase.CreateColorBinding(nameof(ColorSet.SelectionForeground));
            currentCornerBG = ViewModelBase.CreateColorBinding(nameof(Colors.CaldatraBlue));
        }
        else
        {
            currentNameBG = ViewModelBase.CreateColorBinding(nameof(Colors.BlackFade40));
            currentCornerBG = ViewModelBase.CreateColorBinding(nameof(Colors.GrayWhite));
        }

        // SetBinding replaces the earlier binding on each property, so repeated calls switch
        // palettes instead of stacking bindings.
        SetBinding(IconColorProperty, currentNameBG);
        SetBinding(CornerRadiusColorProperty, currentCornerBG);
    }
}
}
