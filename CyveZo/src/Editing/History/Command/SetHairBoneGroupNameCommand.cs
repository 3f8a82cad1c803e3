/*
 * Undoable rename of a hair bone group, writing the user-defined string of its Name, built on the
 * legacy sync command base. The first roll-forward saves the previous user-defined string in a
 * Memento, and undo writes it back. Both directions mark the group's transferable as updated and
 * raise a BoneGroupAttributes content event. This command never merges with another.
 */
using System;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class SetHairBoneGroupNameCommand : LegacySyncCommandBase
    {
        private readonly HairBoneGroupPath boneGroupPath;
        private readonly string value;

        private Memento memento;

        public SetHairBoneGroupNameCommand(HairBoneGroupPath hairBoneGroupPath, string value)
        {
            boneGroupPath = hairBoneGroupPath;
            this.value = value;
        }


        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            // Undo needs the name saved by the first roll-forward.
            if (memento is null)
                throw new InvalidOperationException();

            model.GetHairBoneGroup(boneGroupPath).Name.UserDefinedString = memento.value;

            model.MarkTransferableUpdatedSinceLastRevision(boneGroupPath.TransferableId);

            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyTransferableContentUpdated(boneGroupPath.TransferableId, TransferableContentType.BoneGroupAttributes);
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            var boneGroup = model.GetHairBoneGroup(boneGroupPath);
            // Saved only on the first roll-forward, so repeated redos keep the original name; a
            // null previous name is stored as it is.
            if (memento is null)
            {
                memento = new Memento
                {
                    value = boneGroup.Name.UserDefinedString
                };
            }

            boneGroup.Name.UserDefinedString = value;

            model.MarkTransferableUpdatedSinceLastRevision(boneGroupPath.TransferableId);

            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyTransferableContentUpdated(boneGroupPath.TransferableId, TransferableContentType.BoneGroupAttributes);

            return true;
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command) => false;

        /// <summary>
        /// IsMergableWith returns false for every command, so no merge is defined and this throws.
        /// </summary>
        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
        {
            throw new InvalidOperationException();
        }

        public override string ToString() => $"{GetType()} (hairStrandPath: {boneGroupPath}, value: {value})";

        private sealed class Memento
        {
            /// <summary>
            /// User-defined name from before the first roll-forward.
            /// </summary>
            public string value;
        }
    }
}
