/*
 * Shows or hides several hair strands at once, and all of them must belong to one transferable.
 * The constructor derives that single transferable id for the base class and copies the paths into
 * an array. ModifyTransferable then sets the same visibility on each strand in turn and returns
 * true.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.History.Command
{
    //legacy
    public sealed class SetHairStrandIsVisibleCommand : EasyTransferableModificationSyncCommandBase
    {
        private readonly IHairStrandPath[] hairStrandPaths;
        private readonly bool value;

        public SetHairStrandIsVisibleCommand(IEnumerable<IHairStrandPath> hairStrandPaths, bool value)
            : base(GetTransferableId(hairStrandPaths), true)
        {
            this.hairStrandPaths = hairStrandPaths.ToArray();
            this.value = value;
        }

        /// <summary>
        /// Example: paths in transferables "a", "a" and "b" give two distinct ids, so the method
        /// throws. An empty sequence gives zero ids and throws too. Only exactly one distinct id
        /// passes.
        /// </summary>
        private static string GetTransferableId(IEnumerable<IHairStrandPath> hairStrandPaths)
        {
            var ids = hairStrandPaths.Select(h => h.TransferableId).Distinct().ToArray();
            if (ids.Length != 1)
            {
                throw new System.ArgumentException("hairStrandPaths");
            }

            return ids[0];
        }
        
        protected override bool ModifyTransferable
            (Restorable.RestorationInfo restorationInfo, Common.AssetTypes.AssetUpdateInfo updateInfo, Model model,
            Common.TransferableTypes.Transferable transferable)
        {
            foreach (var hairStrandPath in hairStrandPaths)
            {
                var hairStrand = model.GetHairStrand(hairStrandPath);
                hairStrand.IsVisible = value;
            }

            return true;
        }

        public override string ToString()
        {
            return string.Format("{0} (hairStrandPaths: {1}, value: {2})", GetType(), hairStrandPaths, value);
        }
    }
}
