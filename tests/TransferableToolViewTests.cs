using System.Linq;
using MilaBex.Tools.Transferable.View;
using MilaBex.Tools.Transferable.ViewModel;
using UnityEngine;
using Xunit;

public class TransferableToolViewTests
{
    [Fact]
    public void TabClickSwitchesThePanel()
    {
        var main = TransferableToolJobTests.StartTool();
        var go = new GameObject("tool");
        Assert.IsType<SettingsPanelViewModel>(main.ActivePanel);

        var generation = main.Panels.OfType<GenerationPanelViewModel>().Single();
        var tab = new TabItemTransform { BindingContext = generation };
        tab.SetBinding(TabItemTransform.ActiveItemProperty, new Xamarin.Forms.Binding("Main.ActivePanel"));
        tab.AddTo(go);
        go.GetComponentsInChildren<UnityEngine.UI.Button>().Single().onClick.Invoke();
        Assert.Same(generation, main.ActivePanel);
        Assert.Same(generation, main.ActivePanels.Single());

        var settings = main.Panels.OfType<SettingsPanelViewModel>().Single();
        var view = (SettingsPanelTransform)new PanelTemplateSelector().SelectTemplate(settings, tab).CreateContent();
        view.BindingContext = settings;
        view.AddTo(go);
        var preview = new PreviewModelTransform { BindingContext = main };
        preview.AddTo(go);
        Assert.Same(main.PreviewModelUpdater, go.GetComponentInChildren<MilaBex.Tools.Transferable.Component.CyveZoModelUpdater>());
    }
}
