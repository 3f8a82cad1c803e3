// Stands in for Mux's markup of scene components: cameras, meshes, renderers and colliders.
using UnityEngine;
using Xamarin.Forms;

namespace Mux.Markup
{
    /// <summary>
    /// Each class binds one Unity component property through CreateBindableBodyProperty, so a value
    /// set in markup is written to the component of that type found on, or added to, the
    /// GameObject.
    /// </summary>
    public class Camera : Behaviour<UnityEngine.Camera>
    {
        public static readonly BindableProperty CullingMaskProperty = CreateBindableBodyProperty<int>(
            nameof(CullingMask), typeof(Camera), (body, value) => body.cullingMask = value, -1);

        public int CullingMask { get => (int)GetValue(CullingMaskProperty); set => SetValue(CullingMaskProperty, value); }
    }

    public class MeshFilter : Component<UnityEngine.MeshFilter>
    {
        public static readonly BindableProperty MeshProperty = CreateBindableBodyProperty<Mesh>(
            nameof(Mesh), typeof(MeshFilter), (body, value) => body.sharedMesh = value);

        public Mesh Mesh { get => (Mesh)GetValue(MeshProperty); set => SetValue(MeshProperty, value); }
    }

    public class MeshRenderer : Component<UnityEngine.MeshRenderer>
    {
        public static readonly BindableProperty MaterialProperty = CreateBindableBodyProperty<Material>(
            nameof(Material), typeof(MeshRenderer), (body, value) => body.sharedMaterial = value);

        public Material Material { get => (Material)GetValue(MaterialProperty); set => SetValue(MaterialProperty, value); }
    }

    public class MeshCollider : Component<UnityEngine.MeshCollider>
    {
        public static readonly BindableProperty SharedMeshProperty = CreateBindableBodyProperty<Mesh>(
            nameof(SharedMesh), typeof(MeshCollider), (body, value) => body.sharedMesh = value);

        public Mesh SharedMesh { get => (Mesh)GetValue(SharedMeshProperty); set => SetValue(SharedMeshProperty, value); }
    }

    public class SphereCollider : Component<UnityEngine.SphereCollider>
    {
        public static readonly BindableProperty RadiusProperty = CreateBindableBodyProperty<float>(
            nameof(Radius), typeof(SphereCollider), (body, value) => body.radius = value, 0.5f);

        public float Radius { get => (float)GetValue(RadiusProperty); set => SetValue(RadiusProperty, value); }
    }
}
