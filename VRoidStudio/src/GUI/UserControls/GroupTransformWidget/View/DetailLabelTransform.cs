/*
 * Shows a label's name and note text and recolors both from a bindable selection flag. The
 * constructor builds the view from its compiled markup. UpdateTextColor sets the color when the
 * component awakes on the main thread and again after each change of InternalIsSelected. A
 * selected label uses the SelectionForeground color key; otherwise it uses TextMediumEmphasis.
 */
using Mux.Markup;
using UnityEngine.UI;
using VRoidStudio.GUI.UserControls.GroupTransformWidget.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.UserControls.GroupTransformWidget.View {
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public sealed partial class DetailLabelTransform : RectTransform {
        /// <summary>
        /// Defaults to false and binds two-way, so a bound source can drive it and values set here
        /// flow back; each change triggers a recolor.
        /// </summary>
        public static readonly BindableProperty InternalIsSelectedProperty =
            BindableProperty.Create(
                "InternalIsSelected",
                typeof(bool),
                typeof(DetailLabelTransform),
                false,
                BindingMode.TwoWay,
                propertyChanged: (sender, oldValue, newValue) => ((DetailLabelTransform) sender).OnInternalIsSelectedChanged());

        public bool InternalIsSelected {
            get { return (bool) GetValue(InternalIsSelectedProperty); }
            set { SetValue(InternalIsSelectedProperty, value); }
        }

        public DetailLabelTransform() {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the color once after the base awake runs, so the unselected default shows even if
        /// the flag never changes.
        /// </summary>
        protected override void AwakeInMainThread() {
            base.AwakeInMainThread();
            UpdateTextColor();
        }

        private void OnInternalIsSelectedChanged() {
            UpdateTextColor();
        }

        /// <summary>
        /// Each call rebinds both texts' color to a named color key, which replaces any earlier
        /// color binding on them.
        /// </summary>
        private void UpdateTextColor() {
            if (InternalIsSelected) {
                _translatedDisplayNameText.SetBinding(
                    Graphic<UnityEngine.UI.Text>.ColorProperty, MilaBex.UI.ViewModelBase.CreateColorBinding("SelectionForeground"));
                _translatedDisplayNoteText.SetBinding(
                    Graphic<UnityEngine.UI.Text>.ColorProperty, MilaBex.UI.ViewModelBase.CreateColorBinding("SelectionForeground"));
            }
            else {
                _translatedDisplayNameText.SetBinding(
                    Graphic<UnityEngine.UI.Text>.ColorProperty, MilaBex.UI.ViewModelBase.CreateColorBinding("TextMediumEmphasis"));
                _translatedDisplayNoteText.SetBinding(
                    Graphic<UnityEngine.UI.Text>.ColorProperty, MilaBex.UI.ViewModelBase.CreateColorBinding("TextMediumEmphasis"));
            }
        }
    }
}
