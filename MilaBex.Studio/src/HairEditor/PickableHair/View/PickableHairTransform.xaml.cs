/*
 * XAML code-behind for the pickable hair transform. Its click handler passes each 3D pointer click
 * to the view model in BindingContext, which decides whether a selection happens.
 */
using UnityEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MilaBex.Studio.HairEditor.PickableHair.ViewModel;
using MilaBex.Studio.View;
using static MilaBex.UI.Component.EventSystem3D;

namespace MilaBex.Studio.HairEditor.PickableHair.View
{
    public sealed partial class PickableHairTransform : VRoidMeshTransformBase
    {
        public PickableHairTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The cast requires BindingContext to be a PickableHairViewModelBase; any other type
        /// throws.
        /// </summary>
        private void OnPointerClick3D(PointerInfo pointerInfo)
        {
            ((PickableHairViewModelBase)BindingContext).OnPointerClick3D(pointerInfo);
        }
    }
}
