/*
 * Loads the account field's XAML markup onto this instance at runtime.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.View {

	public partial class AccountFieldTransform {		
		private void __InitComponentRuntime() {
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml<AccountFieldTransform>(this, typeof(AccountFieldTransform));
		}	
	}
}
