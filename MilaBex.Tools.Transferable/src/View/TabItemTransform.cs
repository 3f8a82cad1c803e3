/*
 * Draws one tab header whose text colour shows whether its bound panel view model is the active
 * item. A click makes its own binding context the active item, which is written back through the
 * two-way ActiveItem binding. Any change to ActiveItem or to the binding context reruns
 * UpdateTextColor, which rebinds TextColor to one of two ColorSet paths.
 */
namespace MilaBex.Tools.Transferable.View
{
    using Mux.Markup;
    using MilaBex.Tools.Transferable.ViewModel;
    using Xamarin.Forms;
    using Color = UnityEngine.Color;

    public sealed partial class TabItemTransform : RectTransform
    {
        /// <summary>
        /// Two-way, so the assignment in OnClick is passed back to whatever source ActiveItem is
        /// bound to.
        /// </summary>
        public static readonly BindableProperty ActiveItemProperty = BindableProperty.Create(
            nameof(ActiveItem),
            typeof(object),
            typeof(TabItemTransform),
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: OnActiveItemChanged);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(TabItemTransform));

        public PanelViewModelBase ActiveItem
        {
            get => (PanelViewModelBase)this.GetValue(ActiveItemProperty);
            set => this.SetValue(ActiveItemProperty, value);
        }

        public Color TextColor
        {
            get => (Color)this.GetValue(TextColorProperty);
            set => this.SetValue(TextColorProperty, value);
        }

        public TabItemTransform()
        {
            this.InitializeComponent();
            this.UpdateTextColor();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            this.UpdateTextColor();
        }

        private void OnClick()
        {
            // If the value actually changes, this fires OnActiveItemChanged, so this tab recolours
            // itself straight away.
            this.ActiveItem = (PanelViewModelBase)this.BindingContext;
        }

        private static void OnActiveItemChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            ((TabItemTransform)bindable).UpdateTextColor();
        }

        private void UpdateTextColor()
        {
            Binding binding;
            // This compares references, because BindingContext is typed object; when both values
            // are null, this tab is treated as active.
            if (this.ActiveItem == this.BindingContext)
            {
                binding = new Binding
                {
                    Path = "ColorSet.GrayWhite",
                };
            }
            else
            {
                binding = new Binding
                {
                    Path = "ColorSet.TextMediumEmphasis",
                };
            }

            // Both paths resolve against this element's binding context, and each call replaces
            // the earlier TextColor binding instead of adding a second one.
            this.SetBinding(TextColorProperty, binding);
        }
    }
}
