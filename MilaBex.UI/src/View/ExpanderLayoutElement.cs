using Xamarin.Forms;

namespace MilaBex.UI.View
{
    internal sealed class ExpanderLayoutElement : Mux.Markup.Behaviour<MilaBex.UI.Component.ExpanderLayoutElement>
    {
        /// <summary>
        /// Like most bindable properties this one is a static field, so it is registered
        /// once for the type.
        /// </summary>
        public static readonly BindableProperty BiasProperty = CreateBindableBodyProperty(nameof(Bias), typeof(ExpanderLayoutElement), (sender, value) => sender.bias = value, 0f);

        public float Bias
        {
            get { return (float) GetValue(BiasProperty); }
            set { SetValue(BiasProperty, value); }
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            // Copies a Bias set before the component existed onto the component on awake.
            Body.bias = Bias;
        }
    }
}
