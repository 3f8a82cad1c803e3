/*
 * Declares a radio box control whose layout comes from InitializeComponent. It exposes two inner
 * visual parts through bindable properties.
 */
using Mux.Markup;
using UnityEngine.UI;
using Xamarin.Forms;

namespace VRoidStudio.GUI.UserControls
{
    public sealed partial class RadioBox : RectTransform
    {
        /// <summary>
        /// OneWayToSource lets values set on the control flow out to a bound source, so outside
        /// code can read its graphic parts.
        /// </summary>
        public static readonly BindableProperty GraphicProperty
            = BindableProperty.Create(nameof(Graphic), typeof(VRoidStudioCornerRadius), typeof(RadioBox), null, BindingMode.OneWayToSource);

        public static readonly BindableProperty TargetGraphicProperty
            = BindableProperty.Create(nameof(TargetGraphic), typeof(UnityEngine.UI.Image), typeof(RadioBox), null, BindingMode.OneWayToSource);


        public VRoidStudioCornerRadius Graphic
        {
            get => (VRoidStudioCornerRadius) GetValue(GraphicProperty);
            set => SetValue(GraphicProperty, value);
        }

        public UnityEngine.UI.Image TargetGraphic
        {
            get => (UnityEngine.UI.Image) GetValue(TargetGraphicProperty);
            set => SetValue(TargetGraphicProperty, value);
        }


        public RadioBox()
        {
            InitializeComponent();
        }
    }
}
