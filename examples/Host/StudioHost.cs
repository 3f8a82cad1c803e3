// The host's part of the studio's start (README, Starts): the build's assets, the load hooks and the scene's
// AvatarEditor with its serialized fields, whose Awake builds the studio's model and view model. The caller runs frames.
using System.Reflection;
using MilaBex.Studio;
using MilaBex.UI;
using MilaBex.UI.Component;
using UnityEngine;
using UnityEngine.StandIn;

static class StudioHost
{
    // Returns the main view model that the AvatarEditor built.
    public static MainViewModel Start()
    {
        var studio = Assembly.Load("Assembly-CSharp");
        Application.streamingAssetsPath = Host.StreamingAssets();
        var resources = Host.Resources();
        Component editor = null;
        Engine.Start(() =>
        {
            editor = new GameObject("AvatarEditor").AddComponent(studio.GetType("VRoidStudio.GUI.AvatarEditor.AvatarEditor", true));
            Host.Set(editor, "avatarCamera", Host.AvatarCamera(resources));
            Host.Set(editor, "editAvatarCameraPosition", new GameObject("Edit Camera Position").AddComponent<AvatarCameraPosition>());
            Host.Set(editor, "photoBoothAvatarCameraPosition", new GameObject("Photo Booth Camera Position").AddComponent<AvatarCameraPosition>());
            Host.Set(editor, "compositionRenderer", new GameObject("Main Camera").AddComponent<CompositionRenderer>());
            Host.Set(editor, "unityTabletPlugin", new GameObject("Tablet").AddComponent<UnityTablet.UnityTabletPlugin>());
            Host.Set(editor, "sdkConfiguration", ScriptableObject.CreateInstance<VRoidSDK.SDKConfiguration>());
        }, studio);
        return Host.Get<MainViewModel>(editor, "_viewModel");
    }
}
