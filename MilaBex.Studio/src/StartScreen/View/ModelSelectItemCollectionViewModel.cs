/*
 * A view model with no members of its own; it only passes resources to ViewModelBase.
 */
using MilaBex.UI;
using Xamarin.Forms;

namespace MilaBex.Studio.StartScreen.View
{
    public class ModelSelectItemCollectionViewModel : ViewModelBase
    {
        public ModelSelectItemCollectionViewModel(BindableResources resources) : base(resources)
        {
        }
    }
}
