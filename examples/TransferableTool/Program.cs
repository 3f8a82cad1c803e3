// The host's part of the transferable tool's start (shared/PLAN.md, Starts): the scene's objects with their
// serialized fields, the load hooks, Awake, Start and frames. Usage: TransferableTool [maxFrames]
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using CyveZo.Common.ScriptableObjects;
using MilaBex.Tools.Transferable;
using MilaBex.UI;
using MilaBex.UI.Component;
using UnityEngine;
using UnityEngine.StandIn;

var maxFrames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
var tool = typeof(MainViewModel).Assembly;

static void Set(object target, string field, object value) =>
    target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(target, value);

// The assets the build holds: the shader library (from the shipped data beside the code) and the plugins' materials.
static ShaderLibrary LoadShaderLibrary()
{
    var directory = AppContext.BaseDirectory;
    while (directory != null && !File.Exists(Path.Combine(directory, "StreamingAssets", "shader_library.json"))) directory = Path.GetDirectoryName(directory);
    if (directory == null) return null;
    var library = ScriptableObject.CreateInstance<ShaderLibrary>();
    JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(directory, "StreamingAssets", "shader_library.json")), library);
    foreach (var entry in library.entries)
    {
        entry.shader = Shader.Find(entry.shaderName);
        entry.UpdateTable();
        foreach (var property in entry.propertyDefinitions) property.UpdateId();
    }
    foreach (var path in new[] { "AlphaMask/AlphaMask", "ColorOverlay/ColorOverlay", "GradientMap/GradientMap", "GradientMap/GradientMapOverlay",
                 "MatcapWarp/MatcapWarp", "TextureOverlay/Copy", "TextureOverlay/TextureOverlay" })
        UnityEngine.Resources.Register("CyveZo/Plugins/" + path, new Material(Shader.Find("CyveZo/Plugins/" + path)));
    UnityEngine.Resources.Register("CyveZo/Plugins/MeshBake/NormalSmoothingMaskTexture", new Texture2D(4, 4));
    return library;
}

Component main = null;
Engine.Start(() =>
{
    var resources = ScriptableObject.CreateInstance<BindableResources>();
    Set(resources, "_cyveZoShaderLibrary", LoadShaderLibrary());

    var compositionRenderer = new GameObject("Main Camera").AddComponent<CompositionRenderer>();

    var avatarCamera = new GameObject("Avatar Camera").AddComponent<MultipleRenderTextureCamera>();
    var template = new GameObject("Template Camera");
    template.transform.SetParent(avatarCamera.transform, false);
    Set(template.AddComponent<CameraGroup>(), "_cameras", new[] { template.AddComponent<Camera>() });
    Set(avatarCamera, "_resources", resources);
    Set(avatarCamera, "_templateCamera", template.GetComponent<CameraGroup>());

    main = new GameObject("TransferableToolMain").AddComponent(tool.GetType("MilaBex.Tools.Transferable.TransferableToolMain"));
    Set(main, "_resources", resources);
    Set(main, "_compositionRenderer", compositionRenderer);
    Set(main, "_avatarCamera", avatarCamera);
    Set(main, "_animatorController", new RuntimeAnimatorController());
}, tool, typeof(BindableResources).Assembly);

var viewModel = (MainViewModel)main.GetType().GetField("_mainViewModel", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(main);
var frames = Engine.Run(maxFrames);
Console.WriteLine($"{frames} frames; active panel: {viewModel?.ActivePanel.DisplayName} of {string.Join(", ", viewModel?.Panels.Select(p => p.DisplayName) ?? new string[0])}");
