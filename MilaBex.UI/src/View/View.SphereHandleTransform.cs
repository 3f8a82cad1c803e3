/*
 * Builds a transform through InitializeComponent, and its click handler only writes a debug log
 * message.
 */
using UnityEngine;
using Xamarin.Forms;
using Debug = UnityEngine.Debug;

namespace MilaBex.UI.View
{
    public sealed partial class SphereHandleTransform : Mux.Markup.Transform
    {
        public SphereHandleTransform() => InitializeComponent();

        private void OnClick()
        {
            Debug.Log("OnClick 2D Button!!!!");
        }
    }
}
