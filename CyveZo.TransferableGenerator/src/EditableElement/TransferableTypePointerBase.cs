/*
 * Base class for pointers that find their transferable by its type rather than by an id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.AssetStorage;

namespace CyveZo.TransferableGenerator.EditableElement
{
	public abstract class TransferableTypePointerBase : IPointer
	{
		public string TransferableType { get; }


		protected TransferableTypePointerBase(string transferableType)
		{
			TransferableType = transferableType;
		}

		/// <summary>
		/// Filters the catalog's shallow transferable entries to those whose type equals
		/// TransferableType. Exactly one match returns that entry's id; zero matches, or two or
		/// more, throw InvalidOperationException.
		/// </summary>
		public string GetTransferableId(EditableAssetCatalog assetCatalog, string baseName, IReadOnlyDictionary<string, string> transferableGenerationKeyToId)
		{
			var transferableEntries = assetCatalog.TransferableEntriesShallow.Where(e => e.transferableType == TransferableType).ToArray();
			switch (transferableEntries.Length)
			{
				case 0:
					throw new InvalidOperationException("Transferable of type " + TransferableType + " not found");
				case 1:
					return transferableEntries.First().id;
				default:
					throw new InvalidOperationException("There are more than two ambiguous Transferable of type " + TransferableType);
			}
		}
	}
}
