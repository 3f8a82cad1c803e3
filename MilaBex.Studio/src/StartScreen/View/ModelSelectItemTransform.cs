/*
 * A view for one model entry, with bindable Interactable (default true) and Text (default empty)
 * properties. Its two click handlers forward to the ModelSelectItemViewModel in its
 * BindingContext, one for the entry itself and one for its menu button.
 */
using Mux.Markup;
using Xamarin.Forms;

namespace MilaBex.Studio.StartScreen.View
{
    public partial class ModelSelectItemTransform : RectTransform
    {
        public static readonly BindableProperty InteractableProperty = 
            BindableProperty.Create(nameof(Interactable), typeof(bool), typeof(ModelSelectItemTransform), true);
        public bool Interactable
        {
            get { return (bool) GetValue(InteractableProperty); }
            set { SetValue(InteractableProperty, value); }
        }

        public static readonly BindableProperty TextProperty = 
            BindableProperty.Create(nameof(Text), typeof(string), typeof(ModelSelectItemTransform), string.Empty);
        public string Text
        {
            get { return (string) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Requires BindingContext to be a ModelSelectItemViewModel, which is the pairing the
        /// template selector makes.
        /// </summary>
        void OnClickItemDelegate()
        {
            ((ModelSelectItemViewModel) BindingContext).OnClickItemDelegate();
        }

        /// <summary>
        /// Kept separate from the item click so the menu button raises its own event on the view
        /// model.
        /// </summary>
        void OnClickMenuButtonDelegate()
        {
            ((ModelSelectItemViewModel) BindingContext).OnClickMenuButtonDelegate();
        }
        
        public ModelSelectItemTransform()
        {
            InitializeComponent();
        }
    }
}
