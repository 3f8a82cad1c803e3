/*
 * Tree node for a single hair strand under a bone group. Its visible and editable flags and its
 * display name are read from and written to the engine on each access rather than cached. It
 * listens for engine content changes on its transferable and raises property changes when they
 * arrive. Its context menu sends rename, visibility toggle and removal through the feature view
 * model's action handler.
 */
using System.Collections.Generic;
using MilaBex.Studio.ContextMenu;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.Model;
using MilaBex.Studio.HairEditor.Tree;
using MilaBex.Studio.HairEditor.Util;
using MilaBex.UI;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.ViewModel
{
	/// <summary>
	/// 毛束系のViewModel。
	/// </summary>
	public sealed class HairStrandNodeViewModel : BoneGroupedNodeViewModel, ITransferableContentUpdatedEventListener
	{
		public readonly IHairStrandPath hairStrandPath;

		public override bool IsEditable
		{
			get
			{
				// Editable has no state of its own; it reads and writes the same strand visibility
				// as IsVisible.
				return _engine.Context.ExecuteSyncQuery(new GetHairStrandIsVisibleQuery(hairStrandPath));
			}
			set
			{
				// Wraps the strand in a one-element array so the multi-strand visibility command
				// applies to this strand alone.
				var command = new SetHairStrandIsVisibleCommand(new[] { hairStrandPath }, value);
				_engine.Context.ExecuteSyncCommand(command);
			}
		}

		public override bool IsVisible
		{
			get
			{
				return _engine.Context.ExecuteSyncQuery(new GetHairStrandIsVisibleQuery(hairStrandPath));
			}
			set
			{
				var command = new SetHairStrandIsVisibleCommand(new[] { hairStrandPath }, value);
				_engine.Context.ExecuteSyncCommand(command);
			}
		}

		public override string TranslatedDisplayName
		{
			get
			{
				// The stored name is translated for display. The setter stores whatever string it
				// is given through a rename command, without translating it.
				return HairTranslationUtil.Translate(_engine.Context.ExecuteSyncQuery(new GetHairStrandNameQuery(hairStrandPath)));
			}
			set
			{
				var command = new SetHairStrandNameCommand(hairStrandPath, value);
				_engine.Context.ExecuteSyncCommand(command);
			}
		}

		public override bool IsTranslatedDisplayNoteShown => false;

		public override bool IsCheckBoxShown => false;

		public override bool IsTextureThumbnailShown => false;

		public override bool IsMaterialColorShown => false;

		public override bool IsGroupColorShown => true;

		public override IEnumerable<MenuItem> MenuItems =>
			new[]
			{
				new MenuItem(
					"GUI.AvatarEditor.HairEditor.HairEditorToolPanel.Rename",
					() => featureViewModel.actionHandler.RenameHairStrand(hairStrandPath),
					true,
					false),
				new MenuItem(
					"GUI.AvatarEditor.HairEditor.HairBoneEditorToolPanel.ToggleVisibility",
					() => featureViewModel.actionHandler.ToggleHairStrandVisibility(hairStrandPath),
					true,
					false),
				new MenuItem(
					"GUI.AvatarEditor.HairEditor.HairBoneEditorToolPanel.RemoveHairFromBoneGroup",
					() =>
					{
						// Removes this strand from its bone group first, then deletes the bone
						// group at this node's path.
						featureViewModel.actionHandler.RemoveHairStrandFromBoneGroup(boneGroupPath, hairStrandPath);
						featureViewModel.DeleteBoneGroup(boneGroupPath);
					},
					true,
					false),
			};

		public HairStrandNodeViewModel(
			BindableResources resources,
			BoneEditor.ViewModel boneEditor,
			Engine.Model engine,
			BoneGroupedModel boneGrouped,
			HairBoneGroupPath boneGroupPath,
			IHairStrandPath hairStrandPath,
			NodeViewModel<BoneEditor.ViewModel> parent)
			: base(resources, boneEditor, engine, boneGrouped, boneGroupPath, parent)
		{
			this.hairStrandPath = hairStrandPath;
			// Registers for engine content changes so that edits made elsewhere refresh this node.
			_engine.AddTransferableContentUpdatedEventListener(this);
		}

		public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
		{
			if (transferableId != hairStrandPath.TransferableId)
			{
				return;
			}

			// Only strand and strand attribute changes raise notifications, and only for IsVisible
			// and TranslatedDisplayName.
			if (type == TransferableContentType.HairStrand ||
				type == TransferableContentType.HairStrandAttributes)
			{
				OnPropertyChanged(nameof(IsVisible));
				OnPropertyChanged(nameof(TranslatedDisplayName));
			}
		}
	}
}
