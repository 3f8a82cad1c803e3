/*
 * Resolves a transferable id from a generation key instead of holding the id directly. The id is
 * looked up in the key-to-id map passed at resolution time. The template variant also carries a
 * template type and a TemplatePointerCollector.
 */
using System.Collections.Generic;
using CyveZo.AssetStorage;

namespace CyveZo.TransferableGenerator.EditableElement
{
	public abstract class GenerationKeyPointerBase : IPointer
	{
		public string GenerationKey { get; }

		protected GenerationKeyPointerBase(string generationKey)
		{
			GenerationKey = generationKey;
		}

		public string GetTransferableId(EditableAssetCatalog assetCatalog, string baseName, IReadOnlyDictionary<string, string> transferableGenerationKeyToId)
		{
			// The dictionary indexer throws KeyNotFoundException when no transferable was
			// generated for this key.
			return transferableGenerationKeyToId[GenerationKey];
		}
	}

	public sealed class GenerationKeyTemplatePointer : GenerationKeyPointerBase, ITemplatePointer
	{
		public TemplatePointerCollector TemplatePointerCollector { get; }
		public Common.TransferableTypes.TransferableGroupEditableTemplateType Type { get; }

		public GenerationKeyTemplatePointer(string generationKey, Common.TransferableTypes.TransferableGroupEditableTemplateType type, TemplatePointerCollector templatePointerCollector) : base(generationKey)
		{
			Type = type;
			TemplatePointerCollector = templatePointerCollector;
		}
	}
}
