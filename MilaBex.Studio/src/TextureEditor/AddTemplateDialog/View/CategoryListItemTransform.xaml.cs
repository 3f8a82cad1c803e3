/*
 * Code-behind for a category list row whose text color follows its selection state.
 * UpdateTextColor rebinds TextColor to one of two color paths on the current binding context. It
 * runs at construction, on each binding-context change and on every IsSelected change, so the
 * color always comes from the bound object's ColorSet rather than a fixed value.
 */
using Mux.Markup;
using Mux.Markup.UI;
using MilaBex.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.TextureEditor.AddTemplateDialog.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class CategoryListItemTransform : RectTransform
    {
        /// <summary>
        /// Declared two-way, so a selection made through this property can flow back to the bound
        /// source. Each change triggers a text color rebind.
        /// </summary>
        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(CategoryListItemTransform), null,
                BindingMode.TwoWay, propertyChanged: OnIsSelectedChanged);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(UnityEngine.Color), typeof(CategoryListItemTransform));

        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }

        public UnityEngine.Color TextColor
        {
            get => (UnityEngine.Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public CategoryListItemTransform()
        {
            InitializeComponent();
            UpdateTextColor();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            UpdateTextColor();
        }

        private static void OnIsSelectedChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var transform = (CategoryListItemTransform)bindable;
            transform.UpdateTextColor();
        }

        /// <summary>
        /// SetBinding replaces any binding TextColor already had, so only the path for the current
        /// state stays active. Both paths resolve against BindingContext.
        /// </summary>
        private void UpdateTextColor()
        {
            if (IsSelected)
            {
                SetBinding(TextColorProperty, new Binding("ColorSet.GrayWhite"));
            }
            else
            {
                SetBinding(TextColorProperty, new Binding("ColorSet.TextMediumEmphasis"));
            }
        }
    }
}
