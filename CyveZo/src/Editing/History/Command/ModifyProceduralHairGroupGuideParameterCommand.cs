/*
 * Applies a caller-supplied edit to a procedural hair group's guide parameters, then regenerates
 * the guide, its generalized cylinder and the hair ring, as an undoable and mergeable command. The
 * first roll forward deep-clones the whole group into a memento. Rollback installs a clone of that
 * memento and raises guide and strand update events. Merging takes over the newer command's
 * modifier and repeats the regeneration without touching the memento.
 */
using System;
using CyveZo.Common.Algorithm;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using static CyveZo.Editing.Context;
using CyveZo.Editing.History;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
  public sealed class ModifyProceduralHairGroupGuideParameterCommand : LegacySyncCommandBase
  {
    public ModifyProceduralHairGroupGuideParameterCommand(string discriminationKey, ProceduralHairGroupPath hairGroupPath, Action<GuideParameterSet> modifier, GuideUtil.Reference guideReference)
    {
      this.discriminationKey = discriminationKey;
      this.hairGroupPath = hairGroupPath;
      this.modifier = modifier;
      this.guideReference = guideReference;
    }

    protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
    {
      // Undo depends on a prior RollForwardSync having filled the memento.
      if (memento == null)
        throw new InvalidOperationException();
      model.MarkTransferableUpdatedSinceLastRevision(hairGroupPath.TransferableId);
      // A fresh clone keeps the memento intact for later undo cycles. The guide event raised here
      // carries only the path and no mesh.
      model.SetProceduralHairGroup(hairGroupPath, memento.hairGroup.CloneSpecificDeep());
      eventNotifier.NotifyNeedsUpdate(false, false);
      eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairGuide, new HairGuideUpdatedEventArgs(hairGroupPath));
      eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(hairGroupPath));
    }

    protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
    {
      var hairGroup = model.GetProceduralHairGroup(hairGroupPath);
      // The memento is captured only on the first forward step, so a redo after undo does not
      // overwrite the original state.
      if (memento == null)
        memento = new Memento
        {
          hairGroup = hairGroup.CloneSpecificDeep()
        };
      modifier(hairGroup.ParameterSet.GuideParameterSet);
      // Generate receives the current guide together with the just-modified parameters and
      // guideReference. The step order matters because the cylinder and hair ring below are built
      // from the guide assigned here.
      hairGroup.Guide = GuideUtil.Generate(hairGroup.Guide, hairGroup.ParameterSet.GuideParameterSet, guideReference, false);
      var generalizedCylinder = hairGroup.Guide.GenerateGeneralizedCylinder();
      ProceduralHairUtil.GenerateHairRing(hairGroup, generalizedCylinder, true);
      model.MarkTransferableUpdatedSinceLastRevision(hairGroupPath.TransferableId);
      eventNotifier.NotifyNeedsUpdate(false, true);
      // The guide event carries the cylinder's Mesh along with the path, and the strand event
      // follows once the ring has been rebuilt.
      eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairGuide, new HairGuideUpdatedEventArgs(hairGroupPath, generalizedCylinder.Mesh));
      eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(hairGroupPath));
      return true;
    }

    protected override bool IsMergableWith(LegacySyncCommandBase command)
    {
      var hairGroupCommand = command as ModifyProceduralHairGroupGuideParameterCommand;
      // Merging requires the same command type, the same discrimination key and an equal hair
      // group path, compared with ==.
      if (hairGroupCommand != null && hairGroupCommand.discriminationKey == discriminationKey)
        return hairGroupCommand.hairGroupPath == hairGroupPath;
      return false;
    }

    protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
    {
      // An as-cast with a null check turns a wrong command type into InvalidOperationException.
      var hairGroupCommand = command as ModifyProceduralHairGroupGuideParameterCommand;
      if (hairGroupCommand == null)
        throw new InvalidOperationException();
      var hairGroup = model.GetProceduralHairGroup(hairGroupPath);
      // Only the modifier is replaced, while guideReference stays this command's own. A later redo
      // replays just this latest modifier on the restored group.
      modifier = hairGroupCommand.modifier;
      hairGroupCommand.modifier(hairGroup.ParameterSet.GuideParameterSet);
      hairGroup.Guide = GuideUtil.Generate(hairGroup.Guide, hairGroup.ParameterSet.GuideParameterSet, guideReference, false);
      var generalizedCylinder = hairGroup.Guide.GenerateGeneralizedCylinder();
      ProceduralHairUtil.GenerateHairRing(hairGroup, generalizedCylinder, true);
      model.MarkTransferableUpdatedSinceLastRevision(hairGroupPath.TransferableId);
      eventNotifier.NotifyNeedsUpdate(false, true);
      eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairGuide, new HairGuideUpdatedEventArgs(hairGroupPath, generalizedCylinder.Mesh));
      eventNotifier.NotifyTransferableContentUpdated(hairGroupPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(hairGroupPath));
      return true;
    }

    public override string ToString() => $"{GetType()} ()";

    private readonly string discriminationKey;
    private readonly ProceduralHairGroupPath hairGroupPath;
    private Action<GuideParameterSet> modifier;
    private readonly GuideUtil.Reference guideReference;
    private Memento memento;

    private sealed class Memento
    {
      public ProceduralHairGroup hairGroup;
    }
  }
}
