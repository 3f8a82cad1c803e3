/*
 * A view for the create-new-model button with two bindable properties, Interactable and Text.
 * OnClickDelegate hands the click to the CreateNewModelButtonViewModel set as its BindingContext.
 */
using Mux.Markup;
using Xamarin.Forms;

namespace MilaBex.Studio.StartScreen.View
{
    public partial class CreateNewModelButtonTransform : RectTransform
    {
        /// <summary>
        /// Defaults to true, so the button stays enabled unless a binding sets it otherwise.
        /// </summary>
        public static readonly BindableProperty InteractableProperty = 
            BindableProperty.Create(nameof(Interactable), typeof(bool), typeof(CreateNewModelButtonTransform), true);
        public bool Interactable
        {
            get { return (bool) GetValue(InteractableProperty); }
            set { SetValue(InteractableProperty, value); }
        }

        public static readonly BindableProperty TextProperty= 
            BindableProperty.Create(nameof(Text), typeof(string), typeof(CreateNewModelButtonTransform), string.Empty);
        public string Text
        {
            get { return (string) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Requires BindingContext to be a CreateNewModelButtonViewModel; any other non-null
        /// context fails the cast.
        /// </summary>
        void OnClickDelegate()
        {
            ((CreateNewModelButtonViewModel) BindingContext).OnClick();
        }
        
        public CreateNewModelButtonTransform()
        {
            InitializeComponent();
        }
    }
}
