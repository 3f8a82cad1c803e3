/*
 * Undo/redo command for a brush retouch of one hair strand. It grows by merging
 * RetouchHairContinueCommand steps and is committed by Flush. The first roll-forward snapshots the
 * hair group, splits a paired grouplet into two unpaired ones, and splices the initial guide point
 * into the strand's control points. Each merged continue step appends another point through the
 * shared RetouchState. Once Flush has recorded the resulting group, redo reinstalls that copy and
 * undo reinstalls the earlier snapshot. BeginRetouch picks where the stroke joins the strand, and
 * ContinueRetouch drops original points the stroke has passed.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Restorable;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Algorithm;

namespace CyveZo.Editing.History.Command
{
	public sealed class RetouchHairCommand : LegacySyncCommandBase
	{
		#region Command
		/// <summary>
		/// Minimum spacing between the last two stroke points; when they are closer than this, the
		/// newest point replaces the previous one instead of extending the stroke.
		/// </summary>
		const float brushSamplingInterval = 0.025f;

		private readonly BrushHairStrandPath hairStrandPath;
		/// <summary>
		/// Built from the guide point at construction and used only when the first roll-forward
		/// starts the stroke.
		/// </summary>
		private readonly ControlPoint initialControlPoint;
		private Memento memento;

		public RetouchHairCommand(BrushHairStrandPath hairStrandPath, HairGuidePoint hairGuidePoint)
		{
			this.hairStrandPath = hairStrandPath;
			this.initialControlPoint = new ControlPoint()
			{
				Point = hairGuidePoint.position,
				Normal = hairGuidePoint.normal,
				Uv = hairGuidePoint.uv,
			};
		}

		protected override void RollBackSync(
			RestorationInfo restorationInfo,
			AssetUpdateInfo updateInfo,
			Model model,
			Context.IEventNotifier eventNotifier
		)
		{
			if (memento == null)
			{
				throw new InvalidOperationException();
			}

			// A copy is installed, so the stored snapshot survives repeated undo and redo.
			model.SetBrushHairGroup(hairStrandPath.HairGroupPath, memento.brushHairGroupBefore.CloneSpecificDeep());
			model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);

			eventNotifier.NotifyNeedsUpdate(false, true);
			eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.Anything, null);
		}

		protected override bool RollForwardSync(
			RestorationInfo restorationInfo,
			AssetUpdateInfo updateInfo,
			Model model,
			Context.IEventNotifier eventNotifier
		)
		{
			var hairGroup = model.GetBrushHairGroup(hairStrandPath.HairGroupPath);
			var grouplet = model.GetBrushHairGrouplet(hairStrandPath.HairGroupletPath);
			// The memento is created before any split, so brushHairGroupBefore holds the unsplit
			// group.
			if (memento == null)
			{
				memento = new Memento()
				{
					brushHairGroupBefore = hairGroup.CloneSpecificDeep(),
					grouplet0Id = null,
					grouplet1Id = null,
				};
			}

			// Before Flush, the edit is applied in place to the group returned by the model.
			if (memento.brushHairGroupAfter == null)
			{
				switch (grouplet.GroupletType)
				{
					case BrushHairGroupletType.UnpairedGrouplet:
						break;

					case BrushHairGroupletType.PairedGrouplet:
						{
							// A paired grouplet is replaced by the two unpaired grouplets it
							// breaks into, and their ids are kept so later steps can find the
							// target strand.
							var tuple = grouplet.PairedGrouplet.BreakIntoUnpairedGrouplets(hairStrandPath.HairGroupletId, hairStrandPath.HairStrandId);
							var g0 = tuple.Item1;
							var g1 = tuple.Item2;

							memento.grouplet0Id = g0.Id;
							memento.grouplet1Id = g1.Id;

							hairGroup.Remove(hairStrandPath.HairGroupletId);
							hairGroup.Add(g0);
							hairGroup.Add(g1);
							break;
						}

					default:
						throw new InvalidOperationException();
				}

				// NOTE: ブラシの再描画継続時に次の段階でこのPathの示すHairStrandが必要なので、対象予定のpairedgrouplet対を分解しておく
				// さらに復習時に参照するためBreakIntoUnpairedGrouplets後のgrouplet.Idを保持しておく
				var hairStrand = GetDividedBrushHairWithMemento(hairGroup, hairStrandPath, memento);
				// The retouch state lives on the command, so later merges continue from where this
				// call leaves it.
				BeginRetouch(hairGroup, hairStrand, state, initialControlPoint);
			}
			else
			{
				// After Flush, redo only reinstalls a copy of the recorded result.
				model.SetBrushHairGroup(hairStrandPath.HairGroupPath, memento.brushHairGroupAfter.CloneSpecificDeep());
			}
			model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);

			eventNotifier.NotifyNeedsUpdate(false, true);

			// NOTE: 分割復習動作からmemento復習に切り替わった時一旦Unloadして切りなおす
			if (memento.grouplet0Id != null && memento.grouplet1Id != null)
			{
				eventNotifier.NotifyTransferableContentUpdated(hairStrandPath.TransferableId, TransferableContentType.Anything, null);
			}
			else
			{
				eventNotifier.NotifyTransferableContentUpdated(
					hairStrandPath.TransferableId,
					TransferableContentType.HairStrand,
					new HairStrandUpdatedEventArgs(hairStrandPath.HairGroupPath, null)
				);
			}

			return true;
		}

		protected override bool IsMergableWith(LegacySyncCommandBase command)
		{
			// Only continue steps merge; each one extends this stroke instead of adding a history
			// entry.
			return command is RetouchHairContinueCommand;
		}

		protected override bool MergeAndRollForwardSync(
			RestorationInfo restorationInfo,
			LegacySyncCommandBase command,
			Model model,
			Context.IEventNotifier eventNotifier
		)
		{
			var hairGroup = model.GetBrushHairGroup(hairStrandPath.HairGroupPath);
			// The strand is located through the memento from the first roll-forward, because after
			// a split it lives under a new grouplet id.
			var hairStrand = GetDividedBrushHairWithMemento(hairGroup, hairStrandPath, memento);

			var cmd = (RetouchHairContinueCommand)command;
			ContinueRetouch(hairGroup, hairStrand, state, cmd.hairGuidePoint);

			model.MarkTransferableUpdatedSinceLastRevision(hairStrandPath.TransferableId);

			eventNotifier.NotifyNeedsUpdate(false, true);
			eventNotifier.NotifyTransferableContentUpdated(
				hairStrandPath.TransferableId,
				TransferableContentType.HairStrand,
				new HairStrandUpdatedEventArgs(hairStrandPath.HairGroupPath, null)
			);

			return true;
		}

		#endregion

		#region CommandContinue
		/// <summary>
		/// State for one stroke: end is the splice index into originalHairPoints, retouchPoints
		/// holds the stroke so far, and originalHairPoints holds the strand points kept around it.
		/// </summary>
		internal sealed class RetouchState
		{
			internal int end;
			internal readonly List<ControlPoint> retouchPoints = new List<ControlPoint>();
			internal readonly List<ControlPoint> originalHairPoints = new List<ControlPoint>();
		}

		private readonly RetouchState state = new RetouchState();

		/// ContinueRetouch終了時に呼ばれて、Commitする
		override public void Flush(
			Context.HistoryManagerContext context,
			Model model,
			Context.IEventNotifier eventNotifier
		)
		{
			var hairGroup = model.GetBrushHairGroup(hairStrandPath.HairGroupPath);
			// If no roll-forward ran, the before and after snapshots are both taken from the
			// current group.
			if (memento == null)
			{
				memento = new Memento()
				{
					brushHairGroupBefore = hairGroup.CloneSpecificDeep(),
				};
			}

			memento.brushHairGroupAfter = hairGroup.CloneSpecificDeep();
		}
		override public string ToString()
		{
			return $"{GetType()} ()";
		}
		#endregion

		#region Memento
		private static BrushHair GetDividedBrushHairWithMemento(BrushHairGroup hairGroup, BrushHairStrandPath hairStrandPath, Memento memento)
		{
			if (memento.grouplet0Id != null && memento.grouplet1Id != null)
			{
				var hairStrand0 = hairGroup.ChildrenMap[memento.grouplet0Id].UnpairedGrouplet.Hair;
				var hairStrand1 = hairGroup.ChildrenMap[memento.grouplet1Id].UnpairedGrouplet.Hair;
				// After a split, the strand is whichever half carries the requested strand id;
				// otherwise it is looked up under the original grouplet id.
				return (hairStrand0.Id == hairStrandPath.HairStrandId) ? hairStrand0 : hairStrand1;
			}
			else
			{
				return hairGroup.ChildrenMap[hairStrandPath.HairGroupletId].UnpairedGrouplet.Hair;
			}
		}

		private sealed class Memento
		{
			public BrushHairGroup brushHairGroupBefore;
			public BrushHairGroup brushHairGroupAfter;
			public string grouplet0Id;
			public string grouplet1Id;
		}

		#endregion

		#region Hair
		internal static void BeginRetouch(BrushHairGroup hairGroup, BrushHair hairStrand, RetouchState s, ControlPoint initialControlPoint)
		{
			// A strand with fewer than two points is left as it is, and retouchPoints stays empty,
			// so ContinueRetouch then does nothing.
			if (hairStrand.ControlPoints.Count < 2)
			{
				return;
			}

			var retouchPoints = s.retouchPoints;
			retouchPoints.Add(new ControlPoint
			{
				Point = initialControlPoint.Point,
				Normal = initialControlPoint.Normal,
				Uv = HairDeoffsetUvUtil.DeoffsetUv(initialControlPoint.Uv, hairGroup.ParameterSet.HairParameterSet, hairStrand.ParameterSet.HairParameterSet),
			});

			s.originalHairPoints.AddRange(hairStrand.ControlPoints);

			// The candidate join points are both ends, plus each interior point whose next segment
			// points away from the initial point, meaning a negative dot product.
			var candidates = new List<int>()
			{
				0,
				s.originalHairPoints.Count - 1
			};

			for (int i = 1; i < s.originalHairPoints.Count - 1; ++i)
			{
				Vector3 vnext;
				if (i + 1 >= s.originalHairPoints.Count)
				{
					vnext = s.originalHairPoints[i].Point - s.originalHairPoints[i - 1].Point;
				}
				else
				{
					vnext = s.originalHairPoints[i + 1].Point - s.originalHairPoints[i].Point;
				}

				if (Vector3.Dot(vnext, initialControlPoint.Point - s.originalHairPoints[i].Point) < 0.0f)
				{
					candidates.Add(i);
				}
			}

			// The candidate nearest the initial point becomes end. Example: points at x=0,1,2,3
			// with a start at x=1.2; only point 2 qualifies as an interior candidate (dot of +1
			// and −0.8), and at distance 0.8 it wins, so end=2.
			s.end = candidates.OrderBy(i => (s.originalHairPoints[i].Point - initialControlPoint.Point).magnitude).First();
			// 内積が負になる位置が mouse 位置の後ろの時はお尻を切り取る
			if (s.end < s.originalHairPoints.Count)
			{
				// The point at end is dropped and the stroke is inserted in its place; in the
				// example the strand becomes x=0, 1, 1.2, 3.
				s.originalHairPoints.RemoveAt(s.end);
			}

			var controlPoints = new List<ControlPoint>(s.originalHairPoints);
			controlPoints.InsertRange(s.end, s.retouchPoints);

			hairStrand.ControlPoints = controlPoints;
		}

		internal static void ContinueRetouch(BrushHairGroup hairGroup, BrushHair hairStrand, RetouchState s, HairGuidePoint hairGuidePoint)
		{
			if (s.retouchPoints.Count == 0)
			{
				return;
			}

			if (s.retouchPoints.Count >= 2)
			{
				if ((s.retouchPoints[s.retouchPoints.Count - 2].Point - s.retouchPoints[s.retouchPoints.Count - 1].Point).magnitude < brushSamplingInterval)
				{
					// 最後尾から2番目の点が近い場合, ドローイングに点が追加されていないのでブラシ軌跡が重複して変化することを避けるために置きかえる
					s.retouchPoints.RemoveAt(s.retouchPoints.Count - 1);
				}
				else
				{
					// 新しいガイドポイントがマウスを戻してきた時に、既に軌跡が伸びている場合に元の軌跡より前に戻せるのであれば戻す
					var forwardWeightIndices = new List<int>();
					// diff is the movement since the last stroke point. Starting from end, the
					// original points that lie behind the new guide point along diff are
					// collected, stopping at the first one that does not.
					var diff = hairGuidePoint.position - s.retouchPoints[s.retouchPoints.Count - 1].Point;
					// まず controlPoints を順にたどる
					for (var j = s.end; j < s.originalHairPoints.Count; j++)
					{
						if (!(Vector3.Dot(diff, s.originalHairPoints[j].Point - hairGuidePoint.position) < 0.0f))
						{
							break;
						}
						forwardWeightIndices.Add(j);
					}

					// 逆順になるので, つまり後ろ側から削除
					foreach (var index in Enumerable.Reverse(forwardWeightIndices))
					{
						s.originalHairPoints.RemoveAt(index);
					}
				}
			}

			s.retouchPoints.Add(new ControlPoint
			{
				Point = hairGuidePoint.position,
				Normal = hairGuidePoint.normal,
				Uv = HairDeoffsetUvUtil.DeoffsetUv(hairGuidePoint.uv, hairGroup.ParameterSet.HairParameterSet, hairStrand.ParameterSet.HairParameterSet),
			});
			// The strand is rebuilt on every step as originalHairPoints with the whole stroke
			// spliced in at end, so the points after end remain as the tail.
			var controlPoints = new List<ControlPoint>(s.originalHairPoints);
			controlPoints.InsertRange(s.end, s.retouchPoints);
			hairStrand.ControlPoints = controlPoints;
		}
		#endregion
	}
}
