/*
 * Loads this view's XAML markup and fills _animator, _headerContent and _content from the named
 * elements. The constructor's null checks on the last two rely on these lookups having found them.
 */
using MilaBex.UI.View;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.View {
  public partial class ExpanderTransform : global::Mux.Markup.RectTransform {
    
    void __InitComponentRuntime() {
      var __nameScope = global::Xamarin.Forms.Internals.NameScope.GetNameScope(global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this,typeof(global::MilaBex.UI.View.ExpanderTransform)));
       _animator = (global::Mux.Markup.Animator)__nameScope.FindByName("_animator");
       _headerContent = (global::Mux.Markup.RectTransform)__nameScope.FindByName("_headerContent");
       _content = (global::Mux.Markup.RectTransform)__nameScope.FindByName("_content");
    }
  }
}
