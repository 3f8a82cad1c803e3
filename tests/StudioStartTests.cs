using System.Linq;
using System.Reflection;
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
        var createNew = Assert.Single(startScreen.ModelItemDataSources.OfType<CreateNewModelButtonViewModel>());
        var command = (System.Delegate)typeof(CreateNewModelButtonViewModel).GetField(nameof(CreateNewModelButtonViewModel.OnClickCreateNewButton), BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(createNew);
        Assert.Equal(nameof(StartScreenViewModel.InitializeCurrentFileAndMoveToEditRoot), Assert.Single(command.GetInvocationList()).Method.Name);
        Assert.Same(startScreen, command.Target);

        Application.Quit();
        Engine.Run(10, 0.016f);
        Assert.True(Engine.HasQuit);
    }
}
