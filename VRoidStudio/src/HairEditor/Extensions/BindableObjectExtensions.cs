using Xamarin.Forms;

namespace VRoidStudio.HairEditor.Extensions
{
    /// <summary>
    /// Reads a view's binding context as the view model type the view is written for.
    /// </summary>
    internal static class BindableObjectExtensions
    {
        /// <summary>
        /// Throws when the binding context is of another type.
        /// </summary>
        public static T GetDataContext<T>(this BindableObject self)
        {
            return (T)self.BindingContext;
        }
    }
}
