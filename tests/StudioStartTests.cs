using System.Linq;
using MilaBex.Studio.StartScreen.View;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using StartScreenViewModel = MilaBex.Studio.StartScreen.ViewModel;

// Every test drives the one engine stand-in (its frame loop, scene and caches are process-wide): one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The studio's start as examples/Studio runs it (examples/Host): the load hooks, the scene's AvatarEditor, frames.</summary>
[Collection("ModelGraph")]
public class StudioStartTests
{
    [Fact]
    public void StartShowsTheStartScreenWithItsModelListAndCreateNewButton()
    {
        var main = StudioJobTests.StartStudio();
        Engine.Run(10, 0.016f);

        // The main window view has loaded and handed the view model its model views.
        Assert.NotNull(main.EditModelTransform);
        Assert.NotNull(main.PreviewModelTransform);
        var startScreen = Assert.IsType<StartScreenViewModel>(main.GlobalBus.ScreenNavigation.ActiveScreen);
        Assert.Single(startScreen.ModelItemDataSources.OfType<CreateNewModelButtonViewModel>());

        StudioJobTests.Agree(startScreen);
        // The list's create-new button asks for a base, in a dialog whose window holds the two bases with their thumbnails.
        var list = GameObject.Find("StartScreenTransform");
        Frames.Click(list.GetComponentsInChildren<UnityEngine.UI.Button>().Single(button => button.name == "CreateNewModelButtonTransform").gameObject);
        Assert.IsType<MilaBex.Studio.StartScreen.BaseSelectDialog.ViewModel.BaseSelectDialogViewModel>(main.DialogProviderViewModel.Dialog);
        var bases = GameObject.Find("BaseSelectDialogTransform").transform.Find("Window").GetComponentsInChildren<Transform>().Where(t => t.name == "BaseItemTransform").ToArray();
        Assert.Equal(2, bases.Length);
        Assert.All(bases, item => Assert.NotNull(item.GetComponentInChildren<UnityEngine.UI.Image>().sprite));

        Application.Quit();
        Engine.Run(10, 0.016f);
        Assert.True(Engine.HasQuit);
    }
}
