using Xamarin.Forms.Xaml;

namespace MuxProbe
{
    /// <summary>A small Mux view: a bound title and a button whose click counts on the view model.</summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProbeView : Mux.Markup.RectTransform
    {
        public ProbeView()
        {
            InitializeComponent();
        }

        public Mux.Markup.Text TitleText => _title;
        public Mux.Markup.Button Button => _button;

        private void OnClickButton() => ((ProbeViewModel)BindingContext).Clicks++;
    }
}
