/*
 * The login screen view; Start forwards to the ViewModel held as BindingContext, which must be
 * that type.
 */
using Mux.Markup;
using Xamarin.Forms;

namespace MilaBex.Studio.StartScreen.View
{
    public partial class LoginScreenTransform : RectTransform
    {
        public LoginScreenTransform()
        {
            InitializeComponent();
        }

        private void Start()
        {
            ((ViewModel) BindingContext).Start();
        }
    }
}
