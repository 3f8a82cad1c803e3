/*
 * Loads this view's XAML onto the instance, then looks up the element named "_contextMenu" and
 * assigns it to the menu field in place of the initial instance.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.View {

	public partial class AccountContextMenuTransform {		
		private void __InitComponentRuntime() {
            global::Xamarin.Forms.Internals.INameScope nameScope = global::Xamarin.Forms.Internals.NameScope.GetNameScope((BindableObject) global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml<AccountContextMenuTransform>(this, typeof(AccountContextMenuTransform)));

            _contextMenu = (global::MilaBex.UI.View.ContextMenu)nameScope.FindByName("_contextMenu");
		}	
	}
}
