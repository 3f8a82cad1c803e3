/*
 * Declares a rect-transform view that holds an account's name and icon texture as bindable
 * properties, so markup and bindings can supply them. The name defaults to "name", and the icon
 * has no default, so it reads null until set.
 */
using Mux.Markup;
using Xamarin.Forms;

namespace MilaBex.UI.View {

	public partial class AccountFieldTransform : RectTransform {
		public AccountFieldTransform() {
			InitializeComponent();
		}
		public string AccountName {
			get => (string) GetValue(AccountNameProperty);
			set => SetValue(AccountNameProperty, value);
		}
		public static readonly BindableProperty AccountNameProperty = BindableProperty.Create(
			nameof(AccountName),
			typeof(string),
			typeof(ContextMenu),
            "name"
		);
		public UnityEngine.Texture2D AccountIconTexture2D {
			get => (UnityEngine.Texture2D) GetValue(AccountIconTexture2DProperty);
			set => SetValue(AccountIconTexture2DProperty, value);
		}		

		public static readonly BindableProperty AccountIconTexture2DProperty = BindableProperty.Create(
			nameof(AccountIconTexture2D),
			typeof(UnityEngine.Texture2D),
			typeof(AccountContextMenuTransform)
		); 	
	}
}
