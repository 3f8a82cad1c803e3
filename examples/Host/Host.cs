// The host's part of a start (README, Starts), shared by the programs in examples/ and by tests/: the plain assets a
// Unity build holds, read from the shipped data in StreamingAssets/, and the scene objects both programs have.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using CyveZo.Common.ScriptableObjects;
using MilaBex.UI;
using MilaBex.UI.Component;
using UnityEngine;
using UnityEngine.StandIn;

static class Host
{
    // A serialized field, as the scene or asset sets it.
    public static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(target, value);

    public static T Get<T>(object target, string field) =>
        (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(target);

    // The shipped data's folder, found upwards from the program.
    public static string StreamingAssets()
    {
        var directory = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(directory, "StreamingAssets"))) directory = Path.GetDirectoryName(directory);
        return Path.Combine(directory, "StreamingAssets");
    }

    // The shader library asset, from the shipped entries; each shader is found by its name.
    public static ShaderLibrary LoadShaderLibrary()
    {
        var library = ScriptableObject.CreateInstance<ShaderLibrary>();
        JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(StreamingAssets(), "shader_library.json")), library);
        foreach (var entry in library.entries)
        {
            entry.shader = Shader.Find(entry.shaderName);
            entry.UpdateTable();
            foreach (var property in entry.propertyDefinitions) property.UpdateId();
        }
        return library;
    }

    // The plugins' blit materials and normal smoothing mask, and the raster layers' blit material, which the build holds as Resources.
    public static void RegisterPluginMaterials()
    {
        foreach (var path in new[] { "AlphaMask/AlphaMask", "ColorOverlay/ColorOverlay", "GradientMap/GradientMap", "GradientMap/GradientMapOverlay",
                     "MatcapWarp/MatcapWarp", "TextureOverlay/Copy", "TextureOverlay/TextureOverlay" })
            UnityEngine.Resources.Register("CyveZo/Plugins/" + path, new Material(Shader.Find("CyveZo/Plugins/" + path)));
        UnityEngine.Resources.Register("CyveZo/Plugins/MeshBake/NormalSmoothingMaskTexture", new Texture2D(4, 4));
        UnityEngine.Resources.Register("CyveZo/Draw/BlitMaterial", new Material(Shader.Find("CyveZo/Draw/BlitMaterial")));
    }

    static BindableResources resources;

    // The BindableResources asset (one for the process, as the build holds it) with the shader library and the art it
    // names (brushes and their previews, the colour pickers' materials), registered in Resources with the plugins' materials.
    public static BindableResources Resources()
    {
        if (resources is null)
        {
            resources = Engine.AsAsset(ScriptableObject.CreateInstance<BindableResources>());
            Set(resources, "_cyveZoShaderLibrary", Engine.AsAsset(LoadShaderLibrary()));
            foreach (var field in typeof(BindableResources).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                if (field.FieldType == typeof(Texture2D)) field.SetValue(resources, Placeholder(field.Name.EndsWith("BrushTexture")));
                else if (field.FieldType == typeof(Material)) field.SetValue(resources, new Material(Shader.Find("UI/Default")));
            // The control points' size (a handle's scale per unit of its distance from the camera): about a sixtieth of a view's height.
            Set(resources, "_controlPointSize", 0.02f);
            // The base-select dialog's thumbnails.
            foreach (var field in new[] { "_baseAvatarFemaleThumbnail", "_baseAvatarMaleThumbnail" })
                Set(resources, field, Sprite.Create(new Texture2D(8, 8, TextureFormat.RGBA32, false), new Rect(0, 0, 8, 8), new Vector2(0.5f, 0.5f)));
            // The gizmos' parts, in their own units (a part's rotation turns +z to its axis or the xz plane to its ring's): an arrow
            // of length 1 along +z, the scale's shaft to its knob at 0.875, a ring of radius 1 in the xz plane, a unit square plane
            // in that plane, a unit box for the sphere; the hit meshes are the drawn shapes with a thicker shaft or ring.
            Set(resources, "_arrowMesh", Arrow(0.02f, 0.8f, 1f, 0.08f));
            Set(resources, "_arrowHitMesh", Arrow(0.08f, 0.8f, 1f, 0.1f));
            Set(resources, "_scaleMesh", Arrow(0.02f, 0.8f, 0.95f, 0.15f));
            Set(resources, "_scaleHitMesh", Arrow(0.08f, 0.8f, 0.95f, 0.15f));
            Set(resources, "_rotateMesh", Ring(0.02f));
            Set(resources, "_rotateHitMesh", Ring(0.08f));
            Set(resources, "_sphereMesh", Boxes(Matrix4x4.identity));
            Set(resources, "_scaleCenterMesh", Boxes(Matrix4x4.Scale(Vector3.one * 0.15f)));
            var plane = Boxes(Matrix4x4.Scale(new Vector3(1, 0.01f, 1)));
            Set(resources, "_unitPlaneMesh", plane);
            Set(resources, "_unitPlaneHitMesh", plane);
        }
        UnityEngine.Resources.Register("BindableResources", resources);
        RegisterPluginMaterials();
        return resources;
    }

    // Missing art is blank; a brush's shape is what paints, so the brush shapes are opaque.
    static Texture2D Placeholder(bool opaque)
    {
        var texture = new Texture2D(8, 8, TextureFormat.RGBA32, false);
        if (opaque) texture.SetPixels(Enumerable.Repeat(Color.white, 64).ToArray());
        return texture;
    }

    // One mesh of unit boxes (centred on the origin), each placed by its matrix; every face looks out, so a ray hits it from any side.
    static Mesh Boxes(params Matrix4x4[] boxes)
    {
        var faces = new[] { 0, 4, 2, 2, 4, 6, 1, 3, 5, 3, 7, 5, 0, 1, 4, 1, 5, 4, 2, 6, 3, 3, 6, 7, 0, 2, 1, 1, 2, 3, 4, 5, 6, 5, 7, 6 };
        var mesh = new Mesh
        {
            vertices = boxes.SelectMany(box => Enumerable.Range(0, 8).Select(i => box.MultiplyPoint3x4(new Vector3(i & 1, i >> 1 & 1, i >> 2) - Vector3.one / 2))).ToArray(),
            triangles = Enumerable.Range(0, boxes.Length).SelectMany(box => faces.Select(corner => box * 8 + corner)).ToArray(),
        };
        mesh.RecalculateNormals();
        return mesh;
    }

    // A shaft of the given width along +z from the origin to a head (a wider box) between headStart and headEnd.
    static Mesh Arrow(float shaft, float headStart, float headEnd, float head) => Boxes(
        Matrix4x4.TRS(new Vector3(0, 0, headStart / 2), Quaternion.identity, new Vector3(shaft, shaft, headStart)),
        Matrix4x4.TRS(new Vector3(0, 0, (headStart + headEnd) / 2), Quaternion.identity, new Vector3(head, head, headEnd - headStart)));

    // A ring of radius 1 around the y axis: 32 boxes of the given width, end to end.
    static Mesh Ring(float width) => Boxes(Enumerable.Range(0, 32).Select(i => Matrix4x4.Rotate(Quaternion.Euler(0, i * 360f / 32, 0))
        * Matrix4x4.TRS(Vector3.forward, Quaternion.identity, new Vector3(2 * Mathf.PI / 32, width, width))).ToArray());

    // A scene object under a parent (null: at the scene's root).
    public static GameObject Child(string name, Transform parent)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent, false);
        return child;
    }

    // The scene's avatar camera and the template camera group under it, with its normal layer camera.
    public static MultipleRenderTextureCamera AvatarCamera(BindableResources resources)
    {
        var avatarCamera = new GameObject("AvatarMultipleRenderTextureCamera").AddComponent<MultipleRenderTextureCamera>();
        var template = Child("TemplateCameraGroup", avatarCamera.transform);
        Set(template.AddComponent<CameraGroup>(), "_cameras", new[] { Child("NormalLayerCamera", template.transform).AddComponent<Camera>() });
        Set(avatarCamera, "_resources", resources);
        Set(avatarCamera, "_templateCamera", template.GetComponent<CameraGroup>());
        return avatarCamera;
    }
}
