using MuxProbe;
using UnityEngine;
using Xunit;

/// <summary>A XAML view of Mux markup, loaded with its view model and attached to engine objects.</summary>
public class MuxXamlTests
{
    [Fact]
    public void BoundValueArrivesAndRaisedClickReachesViewModel()
    {
        Mux.Forms.Init();
        var viewModel = new ProbeViewModel { Title = "Hello" };
        var view = new ProbeView { BindingContext = viewModel };
        var root = new GameObject("root");

        view.AddTo(root);

        Assert.Equal(1, root.transform.childCount);
        var text = view.TitleText.Body;
        Assert.NotNull(text);
        Assert.Equal("Hello", text.text);
        Assert.Equal(TextAnchor.MiddleLeft, text.alignment);
        Assert.Equal(120f, ((UnityEngine.RectTransform)text.transform).sizeDelta.x);

        viewModel.Title = "Changed";
        Assert.Equal("Changed", text.text);

        view.Button.Body.onClick.Invoke();
        Assert.Equal(1, viewModel.Clicks);
        Assert.Equal(1, viewModel.Saves);
    }
}
