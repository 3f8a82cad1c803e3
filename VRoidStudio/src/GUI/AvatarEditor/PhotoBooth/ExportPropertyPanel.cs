/*
 * Declares a sealed export panel whose layout is read from XAML at runtime and whose handlers
 * forward to the PhotoBoothViewModel set as its BindingContext.
 */
using UnityEngine;
using MilaBex.UI;
using VRoidStudio.PhotoBooth;
using Xamarin.Forms.Xaml;
using static VRoidStudio.GUI.UserControls.Style;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    sealed partial class ExportPropertyPanel : Mux.Markup.RectTransform
    {
        public UnityEngine.Font BoldFont => VRoidStudio.GUI.UserControls.Style.Resources.Value.BoldFont;
        public ExportPropertyPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Casts BindingContext on each call, so a context of another type throws
        /// InvalidCastException and a null one throws NullReferenceException.
        /// </summary>
        void OnResetMeshReduction()
        {
            ((global::VRoidStudio.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel)this.BindingContext).ResetMeshReduction();
        }

        void OnExport()
        {
            ((global::VRoidStudio.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel)this.BindingContext).Export();
        }

        void OnExportQuadHair()
        {
            ((global::VRoidStudio.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel)this.BindingContext).ExportQuadHair();
        }

        void __InitComponentRuntime()
        {
            this.LoadFromXaml(typeof(ExportPropertyPanel));
        }
    }
}
