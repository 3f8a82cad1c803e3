/*
 * Text element that uses the shared UI material by default and adds a one-way rich-text switch.
 * The property callback writes supportRichText to the body whenever the value changes.
 * AwakeInMainThread copies the current value again once the body exists, so a value set before
 * awake still takes effect.
 */
using Mux.Markup;
using UnityEngine.UI;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    public sealed class Text : Mux.Markup.Text
    {
        public static readonly BindableProperty IsSupportRichTextProperty =
            CreateBindableBodyProperty<bool>(
                nameof(IsSupportRichText),
                typeof(Text),
                (body, value) => body.supportRichText = value,
                false,
                BindingMode.OneWay
            );

        public Text() => Material = StaticResources.VRoidUIDefaultMaterial;

        public bool IsSupportRichText
        {
            get => (bool)GetValue(IsSupportRichTextProperty);
            set => SetValue(IsSupportRichTextProperty, value);
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            Body.supportRichText = IsSupportRichText;
        }
    }
}
