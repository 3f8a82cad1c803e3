/*
 * Carries one hair guide point in a public read-only field for another command to read when it
 * merges this one. The command cannot be applied or undone by itself: rolling it back, rolling it
 * forward or merging into it throws InvalidOperationException.
 */
using System;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
	public sealed class RetouchHairContinueCommand : LegacySyncCommandBase
	{

		public readonly HairGuidePoint hairGuidePoint;

		public RetouchHairContinueCommand(HairGuidePoint hairGuidePoint)
		{
			this.hairGuidePoint = hairGuidePoint;
		}

		protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
			=> throw new InvalidOperationException();

		protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
			=> throw new InvalidOperationException();

		/// <summary>
		/// Refusing every merge keeps later commands from being folded into this carrier.
		/// </summary>
		protected override bool IsMergableWith(Command.LegacySyncCommandBase command) => false;

		protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, Command.LegacySyncCommandBase command, Model model, Context.IEventNotifier eventNotifier)
			=> throw new InvalidOperationException();

		public override string ToString()
			=> $"{GetType()} ()";

	}
}
