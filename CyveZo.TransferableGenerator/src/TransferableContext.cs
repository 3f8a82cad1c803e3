/*
 * Holds, for one transferable, its group context together with its own type string and generation
 * key. All three are readonly and set only in the constructor.
 */
namespace CyveZo.TransferableGenerator {
    public sealed class TransferableContext {
        /// <summary>
        /// The bundle context and pointer collector are reached through this group context.
        /// </summary>
        public readonly TransferableGroupContext transferableGroupContext;
        public readonly string transferableType;
        public readonly string transferableGenerationKey;
        
        public TransferableContext(
            TransferableGroupContext transferableGroupContext,
            string transferableType,
            string transferableGenerationKey
        ) {
            this.transferableGroupContext = transferableGroupContext;
            this.transferableType = transferableType;
            this.transferableGenerationKey = transferableGenerationKey;
        }
    }
}
