/*
 * A toggle row loaded from XAML whose bindable on/off state is mirrored into a theme colour
 * binding on CheckToggleColor. Changes to IsOn, including two-way updates, go through
 * OnIsOnChanged to the colour update. The constructor applies the colour once, after the markup is
 * loaded.
 */
using Mux.Markup;
using UnityEngine;
using UnityEngine.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.View
{
    /**
     * <summary>トグル付きチェックボックスです。チェックのON/OFF状態およびトグルのON/OFF状態を扱います。</summary>
     */
    
    public sealed partial class CheckToggleTransform : Mux.Markup.RectTransform
    {
        /**
     * <summary>トグルの状態を受けます。trueはトグルがON、falseはトグルがOFFです。</summary>
     */
        public static readonly BindableProperty IsOnProperty =
            BindableProperty.Create("IsOn", typeof(bool), typeof(CheckToggleTransform), true, BindingMode.TwoWay, null, OnIsOnChanged);

        public bool IsOn
        {
            get => (bool)GetValue(IsOnProperty);
            // Unlike the checkbox base, the setter has no equality check and always calls
            // SetValue.
            set => SetValue(IsOnProperty, value);
        }
        
        public static readonly BindableProperty InteractableProperty =
            BindableProperty.Create("Interactable", typeof(bool), typeof(CheckToggleTransform), true, BindingMode.OneWay);

        public bool Interactable
        {
            get => (bool)GetValue(InteractableProperty);
            set => SetValue(InteractableProperty, value);
        }
        
        /// <summary>
        /// Starts as black, but the constructor immediately binds it to a theme colour.
        /// </summary>
        public static readonly BindableProperty CheckToggleColorProperty =
            BindableProperty.Create("CheckToggleColor", typeof(UnityEngine.Color), typeof(CheckToggleTransform), UnityEngine.Color.black, BindingMode.OneWay);

        public UnityEngine.Color CheckToggleColor
        {
            get => (UnityEngine.Color)GetValue(CheckToggleColorProperty);
            set => SetValue(CheckToggleColorProperty, value);
        }
        
        /**
     * <summary>同じToggleGroupに属するトグルボタンは、その中なかから一つだけがONになる</summary>
     */
        public static readonly BindableProperty GroupProperty =
            BindableProperty.Create("Group", typeof(UnityEngine.UI.ToggleGroup), typeof(RadioButton), null, BindingMode.OneWay);
        public UnityEngine.UI.ToggleGroup Group 
        {
            get => (UnityEngine.UI.ToggleGroup)GetValue(GroupProperty);
            set => SetValue(GroupProperty, value);
        }

        /// <summary>
        /// The markup is loaded first, then the colour is bound for the default IsOn of true,
        /// giving CaldatraBlue until the state changes.
        /// </summary>
        public CheckToggleTransform()
        {
            InitializeComponent();
            UpdateCheckToggleColor();
        }

        /// <summary>
        /// Runs whenever IsOn changes value; for example, turning it off rebinds CheckToggleColor
        /// to BlackFade40.
        /// </summary>
        private static void OnIsOnChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            ((CheckToggleTransform) bindable).UpdateCheckToggleColor();
        }

        /// <summary>
        /// CaldatraBlue when on, BlackFade40 when off; it raises no event, unlike the checkbox base.
        /// </summary>
        private void UpdateCheckToggleColor()
        {
            SetBinding(CheckToggleColorProperty, IsOn ? ViewModelBase.CreateColorBinding("CaldatraBlue") : ViewModelBase.CreateColorBinding("BlackFade40"));
        }
        
        private void __InitComponentRuntime()
        {
            this.LoadFromXaml(typeof(CheckToggleTransform));
        }
    }
}
