/*
 * Wraps a component with a single bindable IsGamma flag, default true, which the setter lambda
 * forwards to the component on change.
 */
using Mux.Markup;
using MilaBex.UI.Component;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    public sealed class RenderTextureManager : Behaviour<MilaBex.UI.Component.RenderTextureManager>
    {
        public static readonly BindableProperty IsGammaProperty = CreateBindableBodyProperty<bool>(nameof(IsGamma), typeof(RenderTextureManager), (sender, value) => sender.IsGamma = value, true, BindingMode.OneWay);

        public bool IsGamma
        {
            get => (bool) GetValue(IsGammaProperty);
            set => SetValue(IsGammaProperty, value);
        }

        /// <summary>
        /// Copies the current value onto the component at Awake, so it starts in step even if no
        /// later change occurs.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();

            Body.IsGamma = IsGamma;
        }
    }
}
