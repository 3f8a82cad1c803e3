/*
 * Declares a text button view whose constructor loads its own markup.
 */
using Mux.Markup;
using Xamarin.Forms;

namespace MilaBex.UI.View {
    public sealed partial class AssertiveTextButtonTransform : TextButtonTransform {    
        public AssertiveTextButtonTransform() {
            InitializeComponent();
        }
    }
}
