// The host's part of the transferable tool's start (README, Starts): the build's assets, the load hooks and the scene's
// TransferableToolMain with its serialized fields, whose Awake builds the tool's view model. The caller runs frames.
using MilaBex.Tools.Transferable;
using MilaBex.UI;
using UnityEngine;
using UnityEngine.StandIn;

static class ToolHost
{
    // Returns the main view model that the TransferableToolMain built.
    public static MainViewModel Start()
    {
        var tool = typeof(MainViewModel).Assembly;
        Component main = null;
        Engine.Start(() =>
        {
            var resources = Host.Resources();
            var compositionRenderer = new GameObject("Main Camera").AddComponent<CompositionRenderer>();
            main = new GameObject("TransferableToolMain").AddComponent(tool.GetType("MilaBex.Tools.Transferable.TransferableToolMain", true));
            Host.Set(main, "_resources", resources);
            Host.Set(main, "_compositionRenderer", compositionRenderer);
            Host.Set(main, "_avatarCamera", Host.AvatarCamera(resources));
            Host.Set(main, "_animatorController", new RuntimeAnimatorController());
        }, tool, typeof(BindableResources).Assembly);
        return Host.Get<MainViewModel>(main, "_mainViewModel");
    }
}
