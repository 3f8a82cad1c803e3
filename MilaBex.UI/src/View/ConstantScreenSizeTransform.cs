/*
 * Adds three children to this transform: a CameraDistanceScaler driven by Camera and Size, a
 * MeshFilter with the sphere mesh, and a MeshRenderer drawing with Material. Camera, Size and
 * Material are bound with this transform as source, while the mesh comes from the inherited
 * BindingContext.
 */
using MilaBex.UI.GenericCamera;
using UnityEngine;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    /// <summary>
    /// A sphere drawn with Material that keeps the same apparent size from Camera: its scale is Size
    /// times its distance to the camera.
    /// </summary>
    public sealed class ConstantScreenSizeTransform : Mux.Markup.Transform
    {
        /// <summary>
        /// Null by default, in which case the scaler receives a null SourceCamera.
        /// </summary>
        public static readonly BindableProperty CameraProperty = BindableProperty.Create(
            nameof(Camera), typeof(IGenericCamera), typeof(ConstantScreenSizeTransform), null);

        public static readonly BindableProperty MaterialProperty = BindableProperty.Create(
            nameof(Material), typeof(Material), typeof(ConstantScreenSizeTransform), null);

        /// <summary>
        /// Defaults to 0, which the scaler receives as its base scale until Size is set.
        /// </summary>
        public static readonly BindableProperty SizeProperty = BindableProperty.Create(
            nameof(Size), typeof(float), typeof(ConstantScreenSizeTransform), 0f);

        public IGenericCamera Camera { get => (IGenericCamera)GetValue(CameraProperty); set => SetValue(CameraProperty, value); }
        public Material Material { get => (Material)GetValue(MaterialProperty); set => SetValue(MaterialProperty, value); }
        public float Size { get => (float)GetValue(SizeProperty); set => SetValue(SizeProperty, value); }

        public ConstantScreenSizeTransform()
        {
            var scaler = new CameraDistanceScaler();
            scaler.SetBinding(CameraDistanceScaler.SourceCameraProperty, new Binding(nameof(Camera), source: this));
            scaler.SetBinding(CameraDistanceScaler.BaseScaleProperty, new Binding(nameof(Size), source: this));
            Add(scaler);
            var filter = new Mux.Markup.MeshFilter();
            // No source is given, so this path resolves against BindingContext, which must expose
            // Resources.SphereMesh.
            filter.SetBinding(Mux.Markup.MeshFilter.MeshProperty, new Binding("Resources.SphereMesh"));
            Add(filter);
            var renderer = new Mux.Markup.MeshRenderer();
            renderer.SetBinding(Mux.Markup.MeshRenderer.MaterialProperty, new Binding(nameof(Material), source: this));
            Add(renderer);
        }
    }
}
