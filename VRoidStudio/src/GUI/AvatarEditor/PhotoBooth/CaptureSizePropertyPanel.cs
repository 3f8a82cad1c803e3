/*
 * Declares a sealed panel whose layout is read from XAML at runtime and which exposes the shared
 * bold font for its markup.
 */
using UnityEngine;
using MilaBex.UI;
using VRoidStudio.PhotoBooth;
using Xamarin.Forms.Xaml;
using static VRoidStudio.GUI.UserControls.Style;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    sealed partial class CaptureSizePropertyPanel : Mux.Markup.RectTransform
    {
        /// <summary>
        /// Read from the shared style resources on every access, never cached here.
        /// </summary>
        public UnityEngine.Font BoldFont => VRoidStudio.GUI.UserControls.Style.Resources.Value.BoldFont;
        public CaptureSizePropertyPanel()
        {
            InitializeComponent();
        }

        void __InitComponentRuntime()
        {
            this.LoadFromXaml(typeof(CaptureSizePropertyPanel));
        }
    }
}
