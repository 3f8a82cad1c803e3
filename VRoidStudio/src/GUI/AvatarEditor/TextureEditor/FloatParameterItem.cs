/*
 * A RectTransform UI element whose layout is loaded at runtime from the XAML tied to its type.
 */
using Mux;
using Mux.Markup;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor
{
    public sealed partial class FloatParameterItem
        : RectTransform
    {
        public FloatParameterItem()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Loads the markup registered for FloatParameterItem onto this instance.
        /// </summary>
        void __InitComponentRuntime()
        {
            this.LoadFromXaml( typeof(FloatParameterItem) );
        }
    }
}
