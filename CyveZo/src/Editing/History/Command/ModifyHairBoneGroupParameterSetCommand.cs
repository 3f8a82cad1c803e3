/*
 * Re-runs automatic joint generation for one hair bone group after a caller-supplied modifier
 * edits it, as an undoable and mergeable command. The first roll forward deep-clones the group,
 * and the skeleton stored under its AdditionalSkeletonId, into a memento. Each roll forward or
 * merge then applies a modifier, gathers axis hint strands, regenerates joints and writes the new
 * skeleton back under that id. Rollback installs deep clones of the memento, so the memento itself
 * never changes across repeated undo and redo.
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
using CyveZo.Editing.History.Command;
using CyveZo.Restorable;
namespace CyveZo.Editing.History.Command
{
  public sealed class ModifyHairBoneGroupParameterSetCommand : LegacySyncCommandBase
  {
    public ModifyHairBoneGroupParameterSetCommand(string discriminationKey, HairBoneGroupPath hairBoneGroupPath, Action<HairBoneGroup> modifier, HairBoneGenerationUtil.ParameterGenerationInfo parameterGenerationInfo)
    {
      this.discriminationKey = discriminationKey;
      this.hairBoneGroupPath = hairBoneGroupPath;
      this.modifier = modifier;
      this.parameterGenerationInfo = parameterGenerationInfo;
    }

    protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
    {
      // Undo depends on a prior RollForwardSync having filled the memento.
      if (memento == null)
        throw new InvalidOperationException();
      model.MarkTransferableUpdatedSinceLastRevision(hairBoneGroupPath.TransferableId);
      var transferable = model.Transferables[hairBoneGroupPath.TransferableId];
      model.SetHairBoneGroup(hairBoneGroupPath, memento.hairBoneGroup.CloneSpecificDeep());
      // If no skeleton existed before the first forward step, the skeleton that step inserted is
      // removed. It is found by the saved group's AdditionalSkeletonId.
      if (memento.skeleton != null)
        transferable.Collection.Addition.Skeleton.Skeletons[memento.hairBoneGroup.AdditionalSkeletonId] = memento.skeleton.CloneDeep();
      else
        transferable.Collection.Addition.Skeleton.Skeletons.Remove(memento.hairBoneGroup.AdditionalSkeletonId);
      eventNotifier.NotifyNeedsUpdate(true, false);
    }

    private static HairBoneGenerationUtil.AxisHintHair[] GetAxisHintHairs(Hair hair, HairBoneGroup hairBoneGroup)
    {
      var hintHairIds = new HashSet<string>(hairBoneGroup.AxisHintHairIds);
      var allHairIds = new HashSet<string>(hairBoneGroup.HairIds);
      // Pairs each strand with its owning group, brush groups first and then procedural groups. It
      // drops pairs with a null side and keeps strands whose Id is a hint id. For example, hint
      // ids {a} with group hairs {a, b} yields only a.
      var axisHintHairs = hair.BrushHairGroups.SelectMany(g => g.HairStrands.Select(h => new HairBoneGenerationUtil.AxisHintHair(
        g,
        h)))
        .Concat(hair.ProceduralHairGroups.SelectMany(g => g.HairStrands.Select(h => new HairBoneGenerationUtil.AxisHintHair(
          g,
          h))))
        .Where(x => (x.hairStrand != null && x.hairGroup != null))
        .Where(s => hintHairIds.Contains(s.hairStrand.Id))
        .ToArray();
      // If there are no hint ids, or none of them matches a present strand, this falls back to
      // every strand listed in HairIds. Hint ids {} with hairs {a, b} yields a and b, and if
      // nothing matches at all the array stays empty.
      if (axisHintHairs.Length == 0)
        axisHintHairs = hair.BrushHairGroups.SelectMany(g => g.HairStrands.Select(h => new HairBoneGenerationUtil.AxisHintHair(
          g,
          h)))
          .Concat(hair.ProceduralHairGroups.SelectMany(g => g.HairStrands.Select(h => new HairBoneGenerationUtil.AxisHintHair(
            g,
            h))))
          .Where(x => (x.hairStrand != null && x.hairGroup != null))
          .Where(s => allHairIds.Contains(s.hairStrand.Id))
          .ToArray();
      return axisHintHairs;
    }

    protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
    {
      var hairBoneGroup = model.GetHairBoneGroup(hairBoneGroupPath);
      var transferable = model.Transferables[hairBoneGroupPath.TransferableId];
      // The memento is captured only before the first modification, so a redo after undo keeps the
      // original state. TryGetValue leaves skeleton null when there is no entry, which
      // RollBackSync later treats as a removal.
      if (memento == null)
      {
        UnresolvedSkeleton skeleton;
        transferable.Collection.Addition.Skeleton.Skeletons.TryGetValue(hairBoneGroup.AdditionalSkeletonId, out skeleton);
        memento = new Memento
        {
          hairBoneGroup = hairBoneGroup.CloneSpecificDeep(),
          skeleton = skeleton?.CloneDeep()
        };
      }
      // The modifier runs on the live group before hint hairs are gathered, so changed hint or
      // hair ids take effect in this same step.
      modifier.Invoke(hairBoneGroup);
      var axisHintHairs = GetAxisHintHairs(transferable.Collection.Addition.Hair, hairBoneGroup);
      UnresolvedSkeleton unresolvedSkeleton;
      HairBoneGenerationUtil.GenerateJointsAutomatically(hairBoneGroup, new UnresolvedBoneId("J_Bip_C_Head"), HairBoneGenerationUtil.HairBoneGenerateMode.Manual, axisHintHairs, hairBoneGroupPath.BoneGroupId, parameterGenerationInfo, out unresolvedSkeleton);
      // The generated skeleton replaces whatever entry sits under the group's
      // AdditionalSkeletonId. That id is read after the modifier has run.
      transferable.Collection.Addition.Skeleton.Skeletons[hairBoneGroup.AdditionalSkeletonId] = unresolvedSkeleton;
      model.MarkTransferableUpdatedSinceLastRevision(hairBoneGroupPath.TransferableId);
      eventNotifier.NotifyNeedsUpdate(true, true);
      eventNotifier.NotifyTransferableContentUpdated(hairBoneGroupPath.TransferableId, TransferableContentType.HairStrand, null);
      return true;
    }

    protected override bool IsMergableWith(LegacySyncCommandBase command)
    {
      var hairBoneGroupAttributesCommand = command as ModifyHairBoneGroupParameterSetCommand;
      // Merging requires the same command type, the same discrimination key and an equal bone
      // group path, compared with ==.
      if (hairBoneGroupAttributesCommand != null && hairBoneGroupAttributesCommand.discriminationKey == discriminationKey)
        return hairBoneGroupAttributesCommand.hairBoneGroupPath == hairBoneGroupPath;
      return false;
    }

    protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
    {
      // The direct cast assumes IsMergableWith accepted the command; any other type throws
      // InvalidCastException. The memento is left alone, so undoing the merged entry restores the
      // state from before the first command in the run.
      var guideParameterSetCommand = (ModifyHairBoneGroupParameterSetCommand) command;
      var hairBoneGroup = model.GetHairBoneGroup(hairBoneGroupPath);
      // Only the incoming modifier is adopted, and generation still uses this command's
      // parameterGenerationInfo. A later redo replays just this latest modifier on the restored
      // group.
      modifier = guideParameterSetCommand.modifier;
      guideParameterSetCommand.modifier.Invoke(hairBoneGroup);
      var transferable = model.Transferables[hairBoneGroupPath.TransferableId];
      var axisHintHairs = GetAxisHintHairs(transferable.Collection.Addition.Hair, hairBoneGroup);
      UnresolvedSkeleton unresolvedSkeleton;
      HairBoneGenerationUtil.GenerateJointsAutomatically(hairBoneGroup, new UnresolvedBoneId("J_Bip_C_Head"), HairBoneGenerationUtil.HairBoneGenerateMode.Manual, axisHintHairs, hairBoneGroupPath.BoneGroupId, parameterGenerationInfo, out unresolvedSkeleton);
      transferable.Collection.Addition.Skeleton.Skeletons[hairBoneGroup.AdditionalSkeletonId] = unresolvedSkeleton;
      model.MarkTransferableUpdatedSinceLastRevision(hairBoneGroupPath.TransferableId);
      eventNotifier.NotifyNeedsUpdate(true, true);
      eventNotifier.NotifyTransferableContentUpdated(hairBoneGroupPath.TransferableId, TransferableContentType.HairStrand, null);
      return true;
    }

    public override string ToString() => $"{GetType()} ()";

    private readonly string discriminationKey;
    private readonly HairBoneGroupPath hairBoneGroupPath;
    private Action<HairBoneGroup> modifier;
    private readonly HairBoneGenerationUtil.ParameterGenerationInfo parameterGenerationInfo;
    private Memento memento;

    private sealed class Memento
    {
      public HairBoneGroup hairBoneGroup;
      public UnresolvedSkeleton skeleton;
    }
  }
}
