/*
 * Base for feature view models. It shares a GlobalBus with subclasses and requires each to handle
 * entering and leaving its feature.
 */
using MilaBex.UI;

namespace MilaBex.Studio
{
    public abstract class FeatureViewModelBase : ViewModelBase
    {
        protected readonly GlobalBus globalBus;

        public GlobalBus GlobalBus => globalBus;

        protected FeatureViewModelBase(BindableResources resources, GlobalBus globalBus) : base(resources)
        {
            this.globalBus = globalBus;
        }

        internal abstract void OnEnterFeature();
        internal abstract void OnLeaveFeature();
    }
}
