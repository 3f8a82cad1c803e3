/*
 * Loads this view's XAML markup into the instance and takes the element named _inputField from the
 * resulting name scope, storing it in the field that the rest of the class uses.
 */
using MilaBex.UI.View;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.View
{
    public sealed partial class EditableLabelTransform
    {
      void __InitComponentRuntime() {
        var __nameScope = global::Xamarin.Forms.Internals.NameScope.GetNameScope(global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this,typeof(global::MilaBex.UI.View.EditableLabelTransform)));
         _inputField = (global::Mux.Markup.InputField)__nameScope.FindByName("_inputField");
      }
    }
}
