/*
 * Undoable command that draws one new brush hair strand from a stroke of guide points. The first
 * forward run snapshots the hair group and records the start point; each merged
 * StrokeHairContinueCommand appends a point, creates the strand, its grouplet and an optional
 * width curve once two points exist, and afterwards replaces that strand's control points. Flush
 * snapshots the resulting group as the after state, so a redo restores that clone and re-adds the
 * curve instead of replaying the stroke, while undo restores the before clone and removes the
 * curve. Forward runs and merges return true only once a strand exists.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.AssetTypes;
using CyveZo.Restorable;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using static CyveZo.Editing.Context;
using CyveZo.Protobuf;
using Curve = CyveZo.Common.SpecificTypes.Curve;
using Vector3 = UnityEngine.Vector3;

namespace CyveZo.Editing.History.Command
{
	public sealed class StrokeHairCommand : LegacySyncCommandBase
	{
		/// <summary>
		/// Before and after clones of the hair group plus the id and clone of any added width
		/// curve, filled across the first forward run, merges and Flush.
		/// </summary>
		private sealed class Memento
		{
			[CanBeNull]
			public BrushHairGroup brushHairGroupBefore;

			[CanBeNull]
			public BrushHairGroup brushHairGroupAfter;

			[CanBeNull]
			public string addedHairWidthCurveId;

			[CanBeNull]
			public CyveZo.Common.Types.Curve addedCurve;
		}

		private readonly StrokeHairParameter parameter;

		private readonly HairGuidePoint initialHairGuidePoint;

		/// <summary>
		/// Name given to the created strand.
		/// </summary>
		private readonly LocalizedString name;

		private Memento memento;

		/// <summary>
		/// Null until the second stroke point arrives; merges use it to choose between creating the
		/// strand and updating its points.
		/// </summary>
		private BrushHairStrandPath addedHairStrandPath;

		/// <summary>
		/// Stroke points in order; the strand receives a new list made by ToList from it.
		/// </summary>
		private readonly List<ControlPoint> hairPoints = new List<ControlPoint>();

		public StrokeHairCommand(StrokeHairParameter parameter, HairGuidePoint hairGuidePoint, LocalizedString name)
		{
			this.parameter = parameter;
			initialHairGuidePoint = hairGuidePoint;
			this.name = name;
		}

		protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
		{
			if (memento == null)
			{
				throw new InvalidOperationException();
			}
			// Sets a clone so the memento's before copy stays untouched for later undo and redo
			// cycles.
			model.SetBrushHairGroup(parameter.hairGroupPath, memento.brushHairGroupBefore.CloneSpecificDeep());
			// The width curve lives in the transferable's common collection, outside the group, so
			// it has to be removed separately.
			if (memento.addedHairWidthCurveId != null)
			{
				model.Transferables[parameter.hairGroupPath.TransferableId].Collection
					.Common.RemoveCurve(memento.addedHairWidthCurveId);
			}
			model.MarkTransferableUpdatedSinceLastRevision(parameter.hairGroupPath.TransferableId);
			eventNotifier.NotifyNeedsUpdate(false, false);
			eventNotifier.NotifyTransferableContentUpdated(parameter.hairGroupPath.TransferableId);
		}

		protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
		{
			BrushHairGroup brushHairGroup = model.GetBrushHairGroup(parameter.hairGroupPath);
			// The before snapshot is taken only on the first run, before any point is added.
			if (memento == null)
			{
				memento = new Memento
				{
					brushHairGroupBefore = brushHairGroup.CloneSpecificDeep()
				};
			}
			// Without an after snapshot Flush has not run, so only the start point is recorded and
			// nothing is added to the model yet.
			if (memento.brushHairGroupAfter == null)
			{
				hairPoints.Add(new ControlPoint
				{
					Point = initialHairGuidePoint.position,
					Normal = initialHairGuidePoint.normal,
					Uv = HairDeoffsetUvUtil.DeoffsetUv(initialHairGuidePoint.uv, brushHairGroup.ParameterSet.HairParameterSet,
						parameter.brushHairParameterSet.HairParameterSet)
				});
			}
			else
			{
				if (memento.addedHairWidthCurveId != null)
				{
					// Redo re-adds the width curve under the id recorded at creation, so the
					// HairWidthCurveId inside the after snapshot still refers to it.
					model.Transferables[parameter.hairGroupPath.TransferableId].Collection
						.Common.AddCurve(new Curve
						{
							Id = memento.addedHairWidthCurveId,
							Name = new LocalizedString
							{
								UserDefinedString = "Hair Width Curve"
							},
							Value = memento.addedCurve.CloneDeep()
						});
				}
				model.SetBrushHairGroup(parameter.hairGroupPath, memento.brushHairGroupAfter.CloneSpecificDeep());
			}
			model.MarkTransferableUpdatedSinceLastRevision(parameter.hairGroupPath.TransferableId);
			eventNotifier.NotifyNeedsUpdate(false, true);
			if (addedHairStrandPath != null)
			{
				eventNotifier.NotifyTransferableContentUpdated(parameter.hairGroupPath.TransferableId,
					TransferableContentType.HairGroupChildren,
					new HairGroupChildrenUpdatedEventArgs(parameter.hairGroupPath,
						new[] {addedHairStrandPath.HairStrandId}, Array.Empty<string>()));
			}
			// On a first live run addedHairStrandPath is still null, so this returns false.
			return addedHairStrandPath != null;
		}

		protected override bool IsMergableWith(LegacySyncCommandBase command)
		{
			// Only continuation points merge into a stroke; another StrokeHairCommand is never
			// merged.
			return command is StrokeHairContinueCommand;
		}

		protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
		{
			StrokeHairContinueCommand strokeHairContinueCommand = command as StrokeHairContinueCommand;
			if (strokeHairContinueCommand == null)
			{
				throw new InvalidOperationException();
			}
			BrushHairGroup brushHairGroup = model.GetBrushHairGroup(parameter.hairGroupPath);
			bool strandCreated;
			// If the last two points are closer than brushSamplingInterval (0.025), the last one
			// is dropped before the new point is appended, so with points 0.01 apart the newer
			// sample replaces the older.
			if (hairPoints.Count >= 2)
			{
				ControlPoint controlPoint = hairPoints[hairPoints.Count - 2];
				Vector3 point = controlPoint.Point;
				controlPoint = hairPoints.Last();
				if ((point - controlPoint.Point).magnitude < StrokeHairParameter.brushSamplingInterval)
				{
					hairPoints.RemoveAt(hairPoints.Count - 1);
				}
			}
			ControlPoint newControlPoint = new ControlPoint();
			newControlPoint.Point = strokeHairContinueCommand.hairGuidePoint.position;
			newControlPoint.Normal = strokeHairContinueCommand.hairGuidePoint.normal;
			newControlPoint.Uv = HairDeoffsetUvUtil.DeoffsetUv(strokeHairContinueCommand.hairGuidePoint.uv, brushHairGroup.ParameterSet.HairParameterSet,
				parameter.brushHairParameterSet.HairParameterSet);
			hairPoints.Add(newControlPoint);
			strandCreated = false;
			// Strand creation waits for two points; with only the start point nothing is added to
			// the model and the merge returns false.
			if (addedHairStrandPath == null)
			{
				if (hairPoints.Count >= 2)
				{
					// Grouplet and strand ids are new GUIDs formatted as 32 hex digits without
					// hyphens.
					string hairGroupletId = Guid.NewGuid().ToString("N");
					BrushHairGroupletPath hairGroupletPath = new BrushHairGroupletPath(parameter.hairGroupPath, hairGroupletId);
					addedHairStrandPath = new BrushHairStrandPath(hairGroupletPath, Guid.NewGuid().ToString("N"));
					strandCreated = true;
					// Cloned so setting the width curve id below leaves the shared stroke
					// parameters unchanged.
					BrushHairParameterSet brushHairParameterSet = parameter.brushHairParameterSet.CloneSpecificDeep();
					
					if (parameter.hairWidthCurve != null)
					{
						// Writes into the memento created by the earlier forward run; the id and a
						// curve clone are kept for undo and redo.
						memento.addedHairWidthCurveId = Guid.NewGuid().ToString("N");
						memento.addedCurve = parameter.hairWidthCurve.CloneDeep();
						model.Transferables[parameter.hairGroupPath.TransferableId].Collection
							.Common.AddCurve(new Curve
							{
								Id = memento.addedHairWidthCurveId,
								Name = new LocalizedString
								{
									UserDefinedString = "Hair Width Curve"
								},
								Value = parameter.hairWidthCurve.CloneDeep()
							});
						// Points the new strand's parameters at the curve just added.
						brushHairParameterSet.HairParameterSet.HairWidthCurveId = memento.addedHairWidthCurveId;
					}

					BrushHair brushHair = new BrushHair
					{
						Id = addedHairStrandPath.HairStrandId,
						TransferElementInfo = null,
						Name = new LocalizedString(name),
						IsVisible = true,
						ParameterSet = brushHairParameterSet,
						ControlPoints = hairPoints.ToList()
					};
					UnpairedBrushHairGrouplet unpairedBrushHairGrouplet = new UnpairedBrushHairGrouplet
					{
						Hair = brushHair
					};
					BrushHairGrouplet brushHairGrouplet = BrushHairGrouplet.CreateUnpaired(addedHairStrandPath.HairGroupletId, null, unpairedBrushHairGrouplet);
					model.GetBrushHairGroup(parameter.hairGroupPath).Add(brushHairGrouplet);
				}
			}
			else
			{
				BrushHair brushHairStrand = model.GetBrushHairStrand(addedHairStrandPath);
				// Later points replace the whole control point list with a fresh copy.
				brushHairStrand.ControlPoints = hairPoints.ToList();
			}
			model.MarkTransferableUpdatedSinceLastRevision(parameter.hairGroupPath.TransferableId);
			eventNotifier.NotifyNeedsUpdate(false, true);
			// The children-updated event is raised only on the merge that creates the strand, not
			// on each later point.
			if (addedHairStrandPath != null && strandCreated)
			{
				eventNotifier.NotifyTransferableContentUpdated(parameter.hairGroupPath.TransferableId,
					TransferableContentType.HairGroupChildren,
					new HairGroupChildrenUpdatedEventArgs(parameter.hairGroupPath,
						new[] { addedHairStrandPath.HairStrandId }, Array.Empty<string>()));
			}
			return addedHairStrandPath != null;
		}

		public override void Flush(HistoryManagerContext context, Model model, IEventNotifier eventNotifier)
		{
			BrushHairGroup brushHairGroup = model.GetBrushHairGroup(parameter.hairGroupPath);
			if (memento == null)
			{
				memento = new Memento
				{
					brushHairGroupBefore = brushHairGroup.CloneSpecificDeep()
				};
			}
			// Taking the after snapshot switches RollForwardSync to its restore branch for every
			// later redo.
			memento.brushHairGroupAfter = brushHairGroup.CloneSpecificDeep();
		}

		public override string ToString()
		{
			return $"{GetType()} ()";
		}
	}
}
