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
