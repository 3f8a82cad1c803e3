/*
 * Records a brush stroke that retouches a hair strand as one undoable step, along with the
 * opposite strand when the grouplet is paired. The first roll-forward deep-clones the hair group
 * as the before state and starts the retouch from the initial control points. Each
 * RetouchMirroredHairContinueCommand merged in then extends the stroke through ContinueRetouch
 * with its two guide points. Flush clones the group again as the after state, so a later
 * roll-forward restores that snapshot instead of replaying the stroke, and roll-back restores the
 * before snapshot. Every path ends by marking the transferable updated and raising the same two
 * notifications.
 */
using System;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
	public sealed class RetouchMirroredHairCommand : LegacySyncCommandBase
	{

		private const float brushSamplingInterval = 0.025f;

		private readonly Common.SpecificTypes.BrushHairStrandPath hairStrandPath;
		/// <summary>
		/// Built from the guide points passed to the constructor, these seed BeginRetouch on the
		/// first roll-forward; the mirrored one is used only for paired grouplets.
		/// </summary>
		private readonly ControlPoint initialControlPoint;
		private readonly ControlPoint mirroredInitialControlPoint;

		/// <summary>
		/// Null until the first roll-forward or Flush; brushHairGroupAfter stays null until Flush,
		/// and that is what tells roll-forward whether to replay the stroke or restore the
		/// snapshot.
		/// </summary>
		private Memento memento;

		/// <summary>
		/// Each strand has its own retouch state, so the primary and opposite strokes advance
		/// independently across merges; an unpaired grouplet uses only state.
		/// </summary>
		private readonly RetouchHairCommand.RetouchState state = new RetouchHairCommand.RetouchState();
		private readonly RetouchHairCommand.RetouchState mirroredState = new RetouchHairCommand.RetouchState();

		public RetouchMirroredHairCommand(Common.SpecificTypes.BrushHairStrandPath hairStrandPath, HairGuidePoint hairGuidePoint, HairGuidePoint mirroredHairGuidePoint)
		{
			this.hairStrandPath = hairStrandPath;
			initialControlPoint = new ControlPoint() { Point = hairGuidePoint.position, Normal = hairGuidePoint.normal, Uv = hairGuidePoint.uv };
			mirroredInitialControlPoint = new ControlPoint() { Point = mirroredHairGuidePoint.position, Normal = mirroredHairGuidePoint.normal, Uv = mirroredHairGuidePoint.uv };
		}

		protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
		{
			// Undo is valid only once the before snapshot exists.
			if (memento == null)
				throw new InvalidOperationException();

			// The model gets a fresh clone rather than the stored instance, so the snapshot stays
			// intact for the next undo.
			model.SetBrushHairGroup(hairStrandPath.HairGroupPath, memento.brushHairGroupBefore.CloneSpecificDeep());
			model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);

			eventNotifier.NotifyNeedsUpdate(false, true);
			eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(hairStrandPath.HairGroupPath, null));
		}

		protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
		{
			var group = model.GetBrushHairGroup(hairStrandPath.HairGroupPath);
			var grouplet = model.GetBrushHairGrouplet(hairStrandPath.HairGroupletPath);

			// The before snapshot is taken only once, so a redo does not overwrite it with the
			// edited group.
			if (memento == null)
			{
				memento = new Memento() { brushHairGroupBefore = group.CloneSpecificDeep() };
			}

			// With no after snapshot the stroke is still being recorded, so it starts on the live
			// group; once Flush has run, redo only reinstates the snapshot.
			if (memento.brushHairGroupAfter == null)
			{
				switch (grouplet.GroupletType)
				{
					case BrushHairGroupletType.UnpairedGrouplet:
						{
							var hair = grouplet.UnpairedGrouplet.Hair;
							RetouchHairCommand.BeginRetouch(group, hair, state, initialControlPoint);
							break;
						}
					case BrushHairGroupletType.PairedGrouplet:
						{
							{
								var hair = grouplet.PairedGrouplet.FindHairStrand(hairStrandPath.HairStrandId);
								RetouchHairCommand.BeginRetouch(group, hair, state, initialControlPoint);
							}
							{
								// The opposite strand gets its own state and the mirrored control
								// point, so both sides start from matching points.
								var hair = grouplet.PairedGrouplet.FindOppositeHairStrand(hairStrandPath.HairStrandId);
								RetouchHairCommand.BeginRetouch(group, hair, mirroredState, mirroredInitialControlPoint);
							}
							break;
						}
					default:
						throw new InvalidOperationException();
				}
			}
			else
			{
				model.SetBrushHairGroup(hairStrandPath.HairGroupPath, memento.brushHairGroupAfter.CloneSpecificDeep());
			}
			model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);

			eventNotifier.NotifyNeedsUpdate(false, true);
			eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(hairStrandPath.HairGroupPath, null));

			return true;
		}

		protected override bool IsMergableWith(Command.LegacySyncCommandBase command)
		{
			// Only mirrored continue commands extend this stroke; the plain
			// RetouchHairContinueCommand is not accepted.
			return command is RetouchMirroredHairContinueCommand;
		}

		protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, Command.LegacySyncCommandBase command, Model model, Context.IEventNotifier eventNotifier)
		{
			var group = model.GetBrushHairGroup(hairStrandPath.HairGroupPath);
			var grouplet = model.GetBrushHairGrouplet(hairStrandPath.HairGroupletPath);
			var c = (RetouchMirroredHairContinueCommand)command;
			switch (grouplet.GroupletType)
			{
				case BrushHairGroupletType.UnpairedGrouplet:
					{
						var hair = grouplet.UnpairedGrouplet.Hair;
						// An unpaired grouplet ignores the continue command's
						// mirroredHairGuidePoint.
						RetouchHairCommand.ContinueRetouch(group, hair, state, c.hairGuidePoint);
						break;
					}
				case BrushHairGroupletType.PairedGrouplet:
					{
						{
							var hair = grouplet.PairedGrouplet.FindHairStrand(hairStrandPath.HairStrandId);
							RetouchHairCommand.ContinueRetouch(group, hair, state, c.hairGuidePoint);
						}
						{
							var hair = grouplet.PairedGrouplet.FindOppositeHairStrand(hairStrandPath.HairStrandId);
							RetouchHairCommand.ContinueRetouch(group, hair, mirroredState, c.mirroredHairGuidePoint);
						}
						break;
					}
				default:
					throw new InvalidOperationException();
			}
			model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);

			eventNotifier.NotifyNeedsUpdate(false, true);
			eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.HairStrand, new HairStrandUpdatedEventArgs(hairStrandPath.HairGroupPath, null));

			return true;
		}

		public override void Flush(Context.HistoryManagerContext context, Model model, Context.IEventNotifier eventNotifier)
		{
			var group = model.GetBrushHairGroup(hairStrandPath.HairGroupPath);

			// Without a prior roll-forward, the before and after snapshots both come from the
			// current group, so undo and redo leave it unchanged.
			if (memento == null)
				memento = new Memento() { brushHairGroupBefore = group.CloneSpecificDeep() };

			memento.brushHairGroupAfter = group.CloneSpecificDeep();
		}

		public override string ToString()
			=> $"{GetType()} ()";

		private sealed class Memento
		{
			public BrushHairGroup brushHairGroupBefore;
			public BrushHairGroup brushHairGroupAfter;
		}

	}
}
