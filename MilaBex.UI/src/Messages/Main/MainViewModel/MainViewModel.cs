/*
 * Groups three single-string bundles into one read-only node. Each bundle exposes a property
 * called Toast, so only the property name on this node tells the three texts apart.
 */
using MilaBex.UI.Messages.Main.MainViewModel.ARNotSupportedError;
using MilaBex.UI.Messages.Main.MainViewModel.CreateModelFailed;
using MilaBex.UI.Messages.Main.MainViewModel.LoadModelFailed;

namespace MilaBex.UI.Messages.Main.MainViewModel
{
    public sealed class MainViewModel
    {
        public ARNotSupportedError.ARNotSupportedError ARNotSupportedError { get; }
        public CreateModelFailed.CreateModelFailed CreateModelFailed { get; }
        public LoadModelFailed.LoadModelFailed LoadModelFailed { get; }

        /// <summary>
        /// The three parameters have different types, so a misordered call fails to compile. The
        /// this. prefix is needed because each parameter shadows the property with its name.
        /// </summary>
        public MainViewModel(ARNotSupportedError.ARNotSupportedError ARNotSupportedError, CreateModelFailed.CreateModelFailed CreateModelFailed, LoadModelFailed.LoadModelFailed LoadModelFailed)
        {
            this.ARNotSupportedError = ARNotSupportedError;
            this.CreateModelFailed = CreateModelFailed;
            this.LoadModelFailed = LoadModelFailed;
        }
    }
}
