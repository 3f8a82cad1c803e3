/*
 * Prepares the accessory images of one TransferableGroup for advanced editing, as a synchronous
 * command over a set of Transferables. It walks the Image contents of every Template element and
 * asks BeginAdvancedEditUtil to make each one editable on the default layer, merging the per-call
 * results with |=. For three glasses and attachment image keys it first reads the matching overlay
 * color and disable flag. When color application is requested, it bakes that overlay into the
 * bitmap and sets the disable flag. A revision bump follows only a meaningful edit, and whether
 * anything changed is returned to the caller.
 */
using System;
using System.Collections.Generic;
using CyveZo.AssetStorage;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Editing.History;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command.AdvancedEdit
{
	/// <summary>
	/// アクセサリを詳細編集開始状態に変更するコマンド。
	/// </summary>
	public sealed class BeginAccessoryAdvancedEditCommand : EasyMultipleTransferablesModificationSyncCommandBase
	{
		//VRMAccessoryMaterialBuilder参照
		private const string LensImageKey = "Level1Glasses_Lens_Image";
		/// <summary>
		/// Only these image keys get overlay handling; every other Image content is made editable
		/// with its pixels passed through unchanged.
		/// </summary>
		private const string FrameImageKey = "Level1Glasses_Frame_Image";
		private const string AttachmentMainImageKey = "Level1Attachment_MainImage";

		private readonly string _transferableGroupId;
		private readonly string _defaultLayerName;
		/// <summary>
		/// When true, overlay colors are baked into the editable images and the matching disable
		/// flags are set.
		/// </summary>
		private readonly bool _applyColor;

		public BeginAccessoryAdvancedEditCommand(IEnumerable<string> transferableIds, string transferableGroupId, string defaultLayerName, bool applyColor) : base(transferableIds, false)
		{
			_transferableGroupId = transferableGroupId;
			_defaultLayerName = defaultLayerName;
			_applyColor = applyColor;
		}

		protected override bool ModifyTransferable(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IReadOnlyDictionary<string, Transferable> transferables)
		{
			return ProcessTransferableGroup(model, _transferableGroupId, transferables, _defaultLayerName);
		}

		private bool ProcessTransferableGroup(Model model, string transferableGroupId, IReadOnlyDictionary<string, Transferable> transferables, string defaultLayerName)
		{
			// Starting value for the |= accumulation of every MakeImageEditable and SetBoolElement
			// result below.
			var allResult = BeginAdvancedEditUtil.MakeImageEditableResult.Default();

			var transferableGroup = model.TransferableGroups[transferableGroupId];
			foreach (var element in transferableGroup.EditableElements.Values)
			{
				if (element.Type != TransferableGroupEditableElementType.Template)
				{
					continue;
				}

				foreach (var content in element.TemplateElement.Contents.Values)
				{
					if (content.Type != TransferableGroupEditableElementType.Image)
					{
						continue;
					}

					// These paths address the image content inside its Template element by key.
					var templateElementPath = new TemplatePath(element.Key);
					var templateImagePath = new TemplateImagePath(templateElementPath, new ImagePath(content.Key));

					if (content.Key == LensImageKey || content.Key == FrameImageKey || content.Key == AttachmentMainImageKey)
					{
						TemplateColorPath overlayColorPath;
						TemplateBoolPath overlayColorDisableFlagPath;
						switch (content.Key)
						{
							case LensImageKey:
								overlayColorPath = new TemplateColorPath(templateElementPath, new ColorPath("Level1Glasses_Lens_OverlayColor"));
								overlayColorDisableFlagPath = new TemplateBoolPath(templateElementPath, new BoolPath("Level1Glasses_Lens_OverlayColorDisableFlag"));
								break;
							case FrameImageKey:
								overlayColorPath = new TemplateColorPath(templateElementPath, new ColorPath("Level1Glasses_Frame_OverlayColor"));
								overlayColorDisableFlagPath = new TemplateBoolPath(templateElementPath, new BoolPath("Level1Glasses_Frame_OverlayColorDisableFlag"));
								break;
							case AttachmentMainImageKey:
								overlayColorPath = new TemplateColorPath(templateElementPath, new ColorPath("Level1Attachment_OverlayColor"));
								overlayColorDisableFlagPath = new TemplateBoolPath(templateElementPath, new BoolPath("Level1Attachment_OverlayColorDisableFlag"));
								break;
							default:
								throw new InvalidOperationException("Unknown content key: " + content.Key);
						}

						// Both values are read before the flag is written below, so the lambda and
						// the last argument see the original flag.
						var overlayColor = BeginAdvancedEditUtil.GetColorElement(transferableGroup, transferables, overlayColorPath);
						var overlayColorDisableFlag = BeginAdvancedEditUtil.GetBoolElement(transferableGroup, transferables, overlayColorDisableFlagPath);

						if (_applyColor)
						{
							// Example: a lens image with _applyColor true and an original flag of
							// false gets the overlay baked in and the flag set to true; with an
							// original flag of true no overlay is applied but the flag is still
							// set; with _applyColor false neither happens.
							allResult |= BeginAdvancedEditUtil.SetBoolElement(transferableGroup, transferables, overlayColorDisableFlagPath, true);
						}

						allResult |= BeginAdvancedEditUtil.MakeImageEditable(transferableGroup, transferables, templateImagePath, defaultLayerName, (bitmapSize, source) =>
							{
								if (_applyColor && !overlayColorDisableFlag)
								{
									return BeginAdvancedEditUtil.ApplyOverlayWithClipping(bitmapSize, source, overlayColor);
								}
								else
								{
									return source;
								}
							}
							, _applyColor && !overlayColorDisableFlag);
					}
					else
					{
						// The identity transform together with false makes the image editable with
						// its pixels as they were.
						allResult |= BeginAdvancedEditUtil.MakeImageEditable(transferableGroup, transferables, templateImagePath, defaultLayerName, (bitmapSize, source) =>
						{
							return source;
						}, false);
					}
				}
			}

			//Transferableに関する情報が増えていればリビジョン管理処理を呼ぶ
			if (allResult.MeaningfulEditHappened)
			{
				// Called only for a meaningful edit, so a walk that made no meaningful edit leaves
				// the revision untouched.
				MarkTransferableUpdatedSinceLastRevisionManually(model);
			}

			//呼び出し側でオブジェクト更新するかどうかを判定するときの値
			return allResult.SomethingChanged;
		}
	}
}
