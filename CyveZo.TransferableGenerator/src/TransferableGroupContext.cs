/*
 * Holds what every transferable in one group shares: the bundle context, the group's type string
 * and a PointerCollector. All three fields are readonly and set once in the constructor.
 * TransferableContext keeps a reference to an instance of this class.
 */
using CyveZo.TransferableGenerator.EditableElement;

namespace CyveZo.TransferableGenerator {
    public sealed class TransferableGroupContext {
        /// <summary>
        /// This context supplies the id generator and the asset services that
        /// SpecificCollectionUtil methods use.
        /// </summary>
        public readonly BundleContext bundleContext;
        public readonly string transferableGroupType;
        public readonly PointerCollector pointerCollector;

        public TransferableGroupContext(
            BundleContext bundleContext,
            string transferableGroupType,
            PointerCollector pointerCollector
        ) {
            this.bundleContext = bundleContext;
            this.transferableGroupType = transferableGroupType;
            this.pointerCollector = pointerCollector;
        }
    }
}
