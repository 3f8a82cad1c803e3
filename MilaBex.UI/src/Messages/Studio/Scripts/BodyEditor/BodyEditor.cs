/*
 * Holds a ViewModel with a single string property, cs_0, set once in its constructor. BodyEditor
 * keeps that ViewModel and nothing else.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.BodyEditor
{
    public sealed class BodyEditor
    {
        public ViewModel.ViewModel ViewModel { get; }

        public BodyEditor(ViewModel.ViewModel ViewModel)
        {
            this.ViewModel = ViewModel;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.BodyEditor.ViewModel
{
    public sealed class ViewModel
    {
        public string cs_0 { get; }

        public ViewModel(string cs_0)
        {
            this.cs_0 = cs_0;
        }
    }
}
