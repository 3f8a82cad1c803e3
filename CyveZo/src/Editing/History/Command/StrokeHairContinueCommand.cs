/*
 * Carries one further guide point of a hair stroke as a data-only command. StrokeHairCommand's
 * merge reads its hairGuidePoint; applying, undoing or merging it on its own throws, and it
 * accepts no merges itself.
 */
using System;
using UnityEngine;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Restorable;
using static CyveZo.Editing.Context;

namespace CyveZo.Editing.History.Command
{
	public sealed class StrokeHairContinueCommand : LegacySyncCommandBase
	{
		/// <summary>
		/// Read directly by StrokeHairCommand when merging; each instance adds at most one point to
		/// the stroke.
		/// </summary>
		public readonly HairGuidePoint hairGuidePoint;

		public StrokeHairContinueCommand(HairGuidePoint hairGuidePoint)
		{
			this.hairGuidePoint = hairGuidePoint;
		}

		protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
		{
			throw new InvalidOperationException();
		}

		protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
		{
			throw new InvalidOperationException();
		}

		protected override bool IsMergableWith(LegacySyncCommandBase command)
		{
			return false;
		}

		protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
		{
			throw new InvalidOperationException();
		}

		public override string ToString()
		{
			return $"{GetType()} ()";
		}
	}
}
