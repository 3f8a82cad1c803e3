/*
 * Base for widget view models tied to one feature view model of type T, kept in a readonly field
 * for subclasses.
 */
using MilaBex.UI;

namespace MilaBex.Studio
{
    public abstract class WidgetViewModelBase<T> : ViewModelBase
        where T : FeatureViewModelBase
    {
        protected readonly T featureViewModel;

        protected WidgetViewModelBase(BindableResources resources, T featureViewModel)
            : base(resources)
        {
            this.featureViewModel = featureViewModel;
        }
    }
}
