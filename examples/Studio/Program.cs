// The host's part of the studio's start (shared/PLAN.md, Starts): the build's Resources and streaming assets, the load
// hooks, the scene's object with its serialized fields, then frames until the application quits. Usage: Studio [maxFrames]
using System;
using System.IO;
using System.Reflection;
using MilaBex.Studio;
using MilaBex.UI;
using MilaBex.UI.Component;
using UnityEngine;
using UnityEngine.StandIn;
using VRoidSDK;

var maxFrames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
var studio = Assembly.Load("Assembly-CSharp");

static void Set(object target, string field, object value) =>
    target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(target, value);

var data = AppContext.BaseDirectory;
while (!Directory.Exists(Path.Combine(data, "StreamingAssets"))) data = Path.GetDirectoryName(data);
Application.streamingAssetsPath = Path.Combine(data, "StreamingAssets");
var resources = ScriptableObject.CreateInstance<BindableResources>();
UnityEngine.Resources.Register("BindableResources", resources);

Component editor = null;
Engine.Start(() =>
{
    var avatarCamera = new GameObject("Avatar Camera").AddComponent<MultipleRenderTextureCamera>();
    var template = new GameObject("Template Camera");
    template.transform.SetParent(avatarCamera.transform, false);
    Set(template.AddComponent<CameraGroup>(), "_cameras", new[] { template.AddComponent<Camera>() });
    Set(avatarCamera, "_resources", resources);
    Set(avatarCamera, "_templateCamera", template.GetComponent<CameraGroup>());

    editor = new GameObject("AvatarEditor").AddComponent(studio.GetType("VRoidStudio.GUI.AvatarEditor.AvatarEditor", true));
    Set(editor, "avatarCamera", avatarCamera);
    Set(editor, "editAvatarCameraPosition", new GameObject("Edit Camera Position").AddComponent<AvatarCameraPosition>());
    Set(editor, "photoBoothAvatarCameraPosition", new GameObject("Photo Booth Camera Position").AddComponent<AvatarCameraPosition>());
    Set(editor, "compositionRenderer", new GameObject("Main Camera").AddComponent<CompositionRenderer>());
    Set(editor, "unityTabletPlugin", new GameObject("Tablet").AddComponent<UnityTablet.UnityTabletPlugin>());
    Set(editor, "sdkConfiguration", ScriptableObject.CreateInstance<SDKConfiguration>());
}, studio);

var viewModel = (MainViewModel)editor.GetType().GetField("_viewModel", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(editor);
var frames = Engine.Run(maxFrames);
Console.WriteLine($"{frames} frames; active screen: {viewModel.GlobalBus.ScreenNavigation.ActiveScreen?.GetType().FullName}");
Application.Quit();
Engine.Run(10);
Console.WriteLine(Engine.HasQuit ? "quit" : "still running");
// Like the player, the host ends the process once the application has quit (worker threads end with it).
Environment.Exit(Engine.HasQuit ? 0 : 1);
