using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static Frames;
using static StudioJobTests;

/// <summary>The studio's keys and menus in the window that the host's scene holds, through the views that the main window places.</summary>
[Collection("ModelGraph")]
public class StudioHostSceneTests
{
    [Fact]
    public void CtrlSOnTheEditScreenSavesAsTheMenusSaveDoes()
    {
        var main = StartStudio();
        NewCharacter(main);
        // A new character's first save asks for a path in the system's save dialog.
        var path = Path.Combine(TempDirectory(), "character.vroid");
        FileDialog_SetAnswer(path);
        NothingThrown(() => BindingLogStaysEmpty(() =>
        {
            Press(KeyCode.LeftControl, KeyCode.S);
            RunFramesWhile(() => !File.Exists(path) || main.ActionHandler.IsUnSaved);
        }));
        FileDialog_SetAnswer(null);
    }

    [Fact]
    public void TheAccountMenuClosesOnAnItemAndOnAClickOutside()
    {
        var main = StartStudio();
        Engine.RunFrame(0.016f);
        Agree(Assert.IsType<MilaBex.Studio.StartScreen.ViewModel>(main.GlobalBus.ScreenNavigation.ActiveScreen));
        NothingThrown(() => BindingLogStaysEmpty(() =>
        {
            // The start screen's account icon opens its menu, whose account row shows; its Help and For beginners items, and a click
            // outside (on the popup layer), close it.
            var icon = GameObject.Find("AccountIconTransform");
            MilaBex.UI.Component.ContextMenuItem[] Items() => icon.GetComponentsInChildren<MilaBex.UI.Component.ContextMenuItem>();
            var help = MilaBex.UI.Messages.Messages.Current.V1.Studio.AccountIcon.ViewModel.AccountMenuItemDataSources.Help;
            foreach (var text in new[] { help, MilaBex.UI.Messages.Messages.Current.V1.Studio.StartScreen.TutorialSelectDialog.ForBeginners })
            {
                Click(icon.GetComponentInChildren<UnityEngine.UI.Button>().gameObject);
                AssertOnScreen(icon.GetComponentsInChildren<Transform>().Single(t => t.name == "AccountFieldTransform").gameObject);
                Click(Items().Single(item => item.name.EndsWith(": " + text)).gameObject);
                Assert.Empty(Items());
            }
            Click(icon.GetComponentInChildren<UnityEngine.UI.Button>().gameObject);
            Assert.NotEmpty(Items());
            Click(GameObject.Find("Popup"));
            Assert.Empty(Items());
            // Its Settings item opens the settings dialog. In each pair of its theme, language and preview quality rows a click on
            // either toggle turns the other off (the theme's switch the colours to dark and back); a click on the dialog's backdrop
            // closes it.
            var settings = MilaBex.UI.Messages.Messages.Current.V1.Studio.AccountIcon.ViewModel.AccountMenuItemDataSources.Settings;
            Click(icon.GetComponentInChildren<UnityEngine.UI.Button>().gameObject);
            Click(Items().Single(item => item.name.EndsWith(": " + settings)).gameObject);
            foreach (var view in new[] { "ThemeSettingTransform", "LanguageSettingTransform", "PreviewQualitySettingTransform" })
            {
                var pair = GameObject.Find(view).GetComponentsInChildren<UnityEngine.UI.Toggle>();
                foreach (var (on, off) in new[] { (pair[1], pair[0]), (pair[0], pair[1]) })
                {
                    Click(on.gameObject);
                    Assert.True(on.isOn && !off.isOn, view);
                    if (view == "ThemeSettingTransform") Assert.Equal(on == pair[1] ? MilaBex.UI.ColorScheme.Dark : MilaBex.UI.ColorScheme.Light, main.ColorSet.Scheme);
                }
            }
            Click(GameObject.Find("FadeBackdropTransform"));
            Assert.Null(main.DialogProviderViewModel.Dialog);
        }));
    }
}
