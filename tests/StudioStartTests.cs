using System.IO;
using System.Linq;
using System.Reflection;
using MilaBex.Studio;
using MilaBex.Studio.StartScreen.View;
using MilaBex.UI;
using MilaBex.UI.Component;
using UnityEngine;
using UnityEngine.StandIn;
using VRoidSDK;
using Xunit;
using StartScreenViewModel = MilaBex.Studio.StartScreen.ViewModel;

/// <summary>The studio's start as examples/Studio runs it: the load hooks, the scene's AvatarEditor, frames.</summary>
[Collection("ModelGraph")]
public class StudioStartTests
{
    private static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(target, value);

    [Fact]
    public void StartShowsTheStartScreenWithItsModelListAndCreateNewButton()
    {
        var data = System.AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(data, "StreamingAssets"))) data = Path.GetDirectoryName(data);
        var dataRoot = Application.dataRoot;
        Application.dataRoot = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "StudioStartTests", Path.GetRandomFileName())).FullName;
        Application.streamingAssetsPath = Path.Combine(data, "StreamingAssets");
        var resources = ScriptableObject.CreateInstance<BindableResources>();
        UnityEngine.Resources.Register("BindableResources", resources);

        VRoidStudio.GUI.AvatarEditor.AvatarEditor editor = null;
        Engine.Start(() =>
        {
            var avatarCamera = new GameObject("Avatar Camera").AddComponent<MultipleRenderTextureCamera>();
            var template = new GameObject("Template Camera");
            template.transform.SetParent(avatarCamera.transform, false);
            Set(template.AddComponent<CameraGroup>(), "_cameras", new[] { template.AddComponent<Camera>() });
            Set(avatarCamera, "_resources", resources);
            Set(avatarCamera, "_templateCamera", template.GetComponent<CameraGroup>());

            editor = new GameObject("AvatarEditor").AddComponent<VRoidStudio.GUI.AvatarEditor.AvatarEditor>();
            Set(editor, "avatarCamera", avatarCamera);
            Set(editor, "editAvatarCameraPosition", new GameObject("Edit Camera Position").AddComponent<AvatarCameraPosition>());
            Set(editor, "photoBoothAvatarCameraPosition", new GameObject("Photo Booth Camera Position").AddComponent<AvatarCameraPosition>());
            Set(editor, "compositionRenderer", new GameObject("Main Camera").AddComponent<CompositionRenderer>());
            Set(editor, "unityTabletPlugin", new GameObject("Tablet").AddComponent<UnityTablet.UnityTabletPlugin>());
            Set(editor, "sdkConfiguration", ScriptableObject.CreateInstance<SDKConfiguration>());
        }, typeof(VRoidStudio.GUI.AvatarEditor.AvatarEditor).Assembly);
        try
        {
            var main = (MainViewModel)typeof(VRoidStudio.GUI.AvatarEditor.AvatarEditor).GetField("_viewModel", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(editor);
            Engine.Run(10, 0.016f);

            // The main window view has loaded and handed the view model its model views.
            Assert.NotNull(main.EditModelTransform);
            Assert.NotNull(main.PreviewModelTransform);
            var startScreen = Assert.IsType<StartScreenViewModel>(main.GlobalBus.ScreenNavigation.ActiveScreen);
            var createNew = Assert.Single(startScreen.ModelItemDataSources.OfType<CreateNewModelButtonViewModel>());
            var command = (System.Delegate)typeof(CreateNewModelButtonViewModel).GetField(nameof(CreateNewModelButtonViewModel.OnClickCreateNewButton), BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(createNew);
            Assert.Equal(nameof(StartScreenViewModel.InitializeCurrentFileAndMoveToEditRoot), Assert.Single(command.GetInvocationList()).Method.Name);
            Assert.Same(startScreen, command.Target);

            Application.Quit();
            Engine.Run(10, 0.016f);
            Assert.True(Engine.HasQuit);
        }
        finally
        {
            Engine.Reset();
            Application.streamingAssetsPath = null;
            Application.dataRoot = dataRoot;
        }
    }
}
