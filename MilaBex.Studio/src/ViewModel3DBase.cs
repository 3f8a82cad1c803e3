/*
 * Base for view models that need a shared Common3DViewModel, which is stored once at construction
 * and exposed read-only.
 */
using MilaBex.UI;
using MilaBex.UI.Component;

namespace MilaBex.Studio
{
    public abstract class ViewModel3DBase : ViewModelBase
    {
        public Common3DViewModel Common3D { get; }

        public ViewModel3DBase(
            BindableResources resources,
            Common3DViewModel common3d)
                : base(resources)
        {
            Common3D = common3d;
        }
    }
}
