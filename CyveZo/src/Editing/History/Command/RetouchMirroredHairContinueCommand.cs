/*
 * Carries the pair of guide points for one step of a mirrored retouch stroke in public read-only
 * fields that RetouchMirroredHairCommand reads when it merges this command. hairGuidePoint drives
 * the primary strand and mirroredHairGuidePoint the opposite one.
 */
using System;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
	public sealed class RetouchMirroredHairContinueCommand : LegacySyncCommandBase
	{

		public readonly HairGuidePoint hairGuidePoint;
		public readonly HairGuidePoint mirroredHairGuidePoint;

		public RetouchMirroredHairContinueCommand(HairGuidePoint hairGuidePoint, HairGuidePoint mirroredHairGuidePoint)
		{
			this.hairGuidePoint = hairGuidePoint;
			this.mirroredHairGuidePoint = mirroredHairGuidePoint;
		}

		/// <summary>
		/// All of the roll methods throw, because this command exists only to be merged into the
		/// stroke command and is never applied on its own.
		/// </summary>
		protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
			=> throw new InvalidOperationException();

		protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
			=> throw new InvalidOperationException();

		protected override bool IsMergableWith(Command.LegacySyncCommandBase command) => false;

		protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, Command.LegacySyncCommandBase command, Model model, Context.IEventNotifier eventNotifier)
			=> throw new InvalidOperationException();

		public override string ToString()
			=> $"{GetType()} ()";

	}
}
