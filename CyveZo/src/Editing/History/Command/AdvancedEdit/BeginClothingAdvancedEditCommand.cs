/*
 * Command that converts every image nested in the template elements of one transferable group into
 * an editable layered image without changing its pixels. ModifyTransferable runs
 * ProcessTransferableGroup on the model, marks the transferable updated manually only when the
 * result reports a meaningful edit, and returns whether anything changed to the base class.
 */
using System.Collections.Generic;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.SpecificTypes.SharedMaterial;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command.AdvancedEdit
{
	public sealed class BeginClothingAdvancedEditCommand : EasyMultipleTransferablesModificationSyncCommandBase
	{
		private readonly string _transferableGroupId;
		private readonly string _defaultLayerName;

		public BeginClothingAdvancedEditCommand(IEnumerable<string> transferableIds, string transferableGroupId, string defaultLayerName) : base(transferableIds, false)
		{
			_transferableGroupId = transferableGroupId;
			_defaultLayerName = defaultLayerName;
		}

		protected override bool ModifyTransferable(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IReadOnlyDictionary<string, Transferable> transferables)
		{
			var meaningfulEditHappened = ProcessTransferableGroup(model, _transferableGroupId, transferables, _defaultLayerName);
			if (meaningfulEditHappened.MeaningfulEditHappened)
				MarkTransferableUpdatedSinceLastRevisionManually(model);
			
			return meaningfulEditHappened.SomethingChanged;
		}

		/// <summary>
		/// Only images nested in Template elements are visited; other element types are skipped.
		/// Each path is rebuilt from the two keys and resolved again by MakeImageEditable. The
		/// identity converter and forceConversion false leave editable images alone and convert
		/// embedded ones unchanged, which counts as a change but not a meaningful edit; results are
		/// OR-ed over all images.
		/// </summary>
		public static BeginAdvancedEditUtil.MakeImageEditableResult ProcessTransferableGroup(Model model, string transferableGroupId, IReadOnlyDictionary<string, Transferable> transferables, string defaultLayerName)
		{
			var anyMeaningfulEditHappened = BeginAdvancedEditUtil.MakeImageEditableResult.Default();
			var transferableGroup = model.TransferableGroups[transferableGroupId];
			
			foreach (var element in transferableGroup.EditableElements.Values)
			{
				if (element.Type != TransferableGroupEditableElementType.Template)
					continue;
				
				foreach (var contentElement in element.TemplateElement.Contents.Values)
				{
					if (contentElement.Type != TransferableGroupEditableElementType.Image)
						continue;
				
					var path = new TemplateImagePath(new TemplatePath(element.Key), new ImagePath(contentElement.Key));
					anyMeaningfulEditHappened |= BeginAdvancedEditUtil.MakeImageEditable(transferableGroup, transferables, path, defaultLayerName, (bitmapSize, source) => source, false);
				}
			}

			return anyMeaningfulEditHappened;
		}
	}
}
