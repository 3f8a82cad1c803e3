/*
 * A markup-built layout element that carries an isFixed flag, false unless the constructor is
 * given true; the flag is set before InitializeComponent runs and can't be changed from outside.
 */
using Xamarin.Forms.Xaml;

namespace VRoidStudio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class ControlPoint : Mux.Markup.RectTransform
    {
        public bool isFixed { private set; get; }
        public ControlPoint()
        {
            this.isFixed = false;
            InitializeComponent();
        }
        public ControlPoint(bool isFixed)
        {
            this.isFixed = isFixed;
            InitializeComponent();
        }
    }
}
