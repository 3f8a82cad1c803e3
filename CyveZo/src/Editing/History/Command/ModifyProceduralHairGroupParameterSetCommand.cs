/*
 * Applies a caller-supplied edit to a procedural hair group's parameter set and rebuilds its hair
 * ring from the existing guide's generalized cylinder, as an undoable and mergeable command. Ring
 * generation receives the collection's current hair bone groups. When the discrimination key is
 * HairCount, the command afterwards removes any hair bone group left with no hair ids. The first
 * forward step deep-clones the group into a memento, which rollback restores through fresh clones.
 * Merging adopts the newer modifier and repeats the rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.Algorithm;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using static CyveZo.Editing.Context;
using CyveZo.Editing.History;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
  public sealed class ModifyProceduralHairGroupParameterSetCommand : LegacySyncCommandBase
  {
    public ModifyProceduralHairGroupParameterSetCommand(string discriminationKey, ProceduralHairGroupPath hairGroupPath, Action<ProceduralHairGroupParameterSet> modifier, bool reuseStrands)
    {
      this.discriminationKey = discriminationKey;
      this.hairGroupPath = hairGroupPath;
      this.modifier = modifier;
      this.reuseStrands = reuseStrands;
    }

    protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
    {
      if (memento == null)
        throw new InvalidOperationException();
      model.MarkTransferableUpdatedSinceLastRevision(hairGroupPath.TransferableId);
      // Restoring a clone keeps the memento reusable. The memento holds only this procedural hair
      // group.
      model.SetProceduralHairGroup(hairGroupPath, memento.hairGroup.CloneSpecificDeep());
      eventNotifier.NotifyNeedsUpdate(false, false);
      eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairGroupAttributes);
      eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairGroupChildren);
      eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(hairGroupPath));
    }

    protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
    {
      var proceduralHairGroup = model.GetProceduralHairGroup(hairGroupPath);
      // The memento is captured only on the first forward step, so a redo after undo keeps the
      // pre-edit group.
      if (memento == null)
        memento = new Memento
        {
          hairGroup = proceduralHairGroup.CloneSpecificDeep()
        };
      modifier(proceduralHairGroup.ParameterSet);
      // The guide itself is not regenerated here; the cylinder is built from the existing Guide
      // after the parameter edit.
      var generalizedCylinder = proceduralHairGroup.Guide.GenerateGeneralizedCylinder();
      // Snapshots the collection's bone group values into a list. The list is passed to
      // GenerateHairRing together with reuseStrands, the flag fixed at construction.
      var currentHairBoneGroups = model.GetCollection(hairGroupPath.TransferableId).Addition.Hair.HairBoneGroups.Select(x => x.Value).ToList();
      ProceduralHairUtil.GenerateHairRing(proceduralHairGroup, generalizedCylinder, reuseStrands, currentHairBoneGroups);
      model.MarkTransferableUpdatedSinceLastRevision(hairGroupPath.TransferableId);
      eventNotifier.NotifyNeedsUpdate(false, true);
      eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairGroupAttributes);
      eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairGroupChildren);
      eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(hairGroupPath));
      // Pruning runs after the ring rebuild and the notifications. Bone groups whose HairIds
      // became empty through this edit are removed only at this point.
      CheckAndRemoveEmptyProceduralHairBoneGroup(model);
      return true;
    }

    protected override bool IsMergableWith(LegacySyncCommandBase command)
    {
      var hairGroupAttributesCommand = command as ModifyProceduralHairGroupParameterSetCommand;
      if (hairGroupAttributesCommand != null && hairGroupAttributesCommand.discriminationKey == discriminationKey)
        return hairGroupAttributesCommand.hairGroupPath == hairGroupPath;
      return false;
    }

    protected override bool MergeAndRollForwardSync(
      RestorationInfo restorationInfo,
      LegacySyncCommandBase command,
      Model model,
      IEventNotifier eventNotifier)
    {
      // An as-cast with a null check turns a wrong command type into InvalidOperationException.
      var groupAttributesCommand = command as ModifyProceduralHairGroupParameterSetCommand;
      if (groupAttributesCommand == null)
        throw new InvalidOperationException();
      var proceduralHairGroup = model.GetProceduralHairGroup(hairGroupPath);
      // Only the modifier is adopted, and reuseStrands stays this command's value. The memento is
      // untouched, so undo returns to the state from before the first merged edit.
      modifier = groupAttributesCommand.modifier;
      groupAttributesCommand.modifier(proceduralHairGroup.ParameterSet);
      var generalizedCylinder = proceduralHairGroup.Guide.GenerateGeneralizedCylinder();
      var currentHairBoneGroups = model.GetCollection(hairGroupPath.TransferableId).Addition.Hair.HairBoneGroups.Select(x => x.Value).ToList();
      ProceduralHairUtil.GenerateHairRing(proceduralHairGroup, generalizedCylinder, reuseStrands, currentHairBoneGroups);
      model.MarkTransferableUpdatedSinceLastRevision(hairGroupPath.TransferableId);
      eventNotifier.NotifyNeedsUpdate(false, true);
      eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairGroupAttributes);
      eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairGroupChildren);
      eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(hairGroupPath));
      CheckAndRemoveEmptyProceduralHairBoneGroup(model);
      return true;
    }

    private void CheckAndRemoveEmptyProceduralHairBoneGroup(Model model)
    {
      // Only the HairCount key prunes. Other parameter edits leave bone groups in place, even
      // empty ones.
      if (discriminationKey != "HairCount")
        return;
      var hairBoneGroups = model.GetCollection(hairGroupPath.TransferableId).Addition.Hair.HairBoneGroups;
      // Iterating an array copy lets Remove change the dictionary without breaking the loop.
      // CollectGarbage runs once per removed group: two empty groups trigger it twice, and none
      // trigger it not at all.
      foreach (var hairBoneGroup in hairBoneGroups.Select(x => x.Value).ToArray())
      {
        if (hairBoneGroup.HairIds.Count == 0)
        {
          hairBoneGroups.Remove(hairBoneGroup.Id);
          model.CollectGarbage();
        }
      }
    }

    public override string ToString() => $"{GetType()} ()";

    private readonly string discriminationKey;
    private readonly ProceduralHairGroupPath hairGroupPath;
    private Action<ProceduralHairGroupParameterSet> modifier;
    private readonly bool reuseStrands;
    private List<string> _prevHairIds;
    private Memento memento;

    private sealed class Memento
    {
      public ProceduralHairGroup hairGroup;
    }
  }
}
