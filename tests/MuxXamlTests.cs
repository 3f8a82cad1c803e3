using System.Linq;
using MilaBex.UI;
using MilaBex.UI.View;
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

    [Fact]
    public void PaletteWellViewShowsItsColorAndItsClickAddsToThePalette()
    {
        Mux.Forms.Init();
        var palette = new ColorPaletteViewModel(ScriptableObject.CreateInstance<BindableResources>());
        var well = palette.ColorCollection.OfType<AddColorWellViewModel>().Single();
        var view = new AddColorWellTransform { BindingContext = well, Color = Color.red };
        var root = new GameObject("palette");

        view.AddTo(root);

        Assert.Equal(Color.red, root.GetComponentInChildren<UnityEngine.UI.Image>().color);
        root.GetComponentInChildren<UnityEngine.UI.Button>().onClick.Invoke();
        Assert.Equal(Color.red, palette.ColorCollection.OfType<SelectColorWellViewModel>().Last().SavedColor);
    }
}
