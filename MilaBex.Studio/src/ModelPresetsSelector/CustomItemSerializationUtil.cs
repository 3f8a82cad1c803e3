/*
 * Converts between the in-memory form of a custom item and V1CustomItemContents, whose parts are
 * byte arrays keyed by header id. The in-memory form holds the metadata, transferables, groups,
 * base collection and thumbnail. SerializeCustomItem turns each transferable and group into bytes
 * through BinarySerializationUtil. It wraps a deep copy of the base collection in a new
 * Transferable so the same byte conversion can store it. DeserializeCustomItem reverses each step
 * and keeps only the collection from the base wrapper. The two thumbnail helpers encode a
 * Texture2D as PNG, and the second one also destroys the texture.
 */
using System;
using System.Collections.Generic;
using MilaBex.Studio.Saving;
using CyveZo.Common;
using CyveZo.Common.Container;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using Path = CyveZo.Common.TransferableTypes.Path;
using UnityEngine;

namespace MilaBex.Studio.ModelPresetsSelector
{
	/// <summary>
	/// Plain holder whose fields keep the references passed in; the lists are not copied.
	/// </summary>
	public sealed class CustomItemTransferableObject
	{
		public readonly CustomItemMetaData customItemMetaData;
		public readonly List<Transferable> transferables;
		public readonly List<TransferableGroup> transferableGroups;
		public readonly SpecificCollection baseCollection;
		public readonly EncodedThumbnail encodedThumbnail;

		public CustomItemTransferableObject(CustomItemMetaData customItemMetaData, List<Transferable> transferables, List<TransferableGroup> transferableGroups, SpecificCollection baseCollection, EncodedThumbnail encodedThumbnail)
		{
			this.customItemMetaData = customItemMetaData;
			this.transferables       = transferables;
			this.transferableGroups  = transferableGroups;
			this.baseCollection      = baseCollection;
			this.encodedThumbnail    = encodedThumbnail;
		}
	}

	public static class CustomItemSerializationUtil
	{
		public static V1CustomItemContents<VRoidCustomItemFileMetaData> SerializeCustomItem(CustomItemTransferableObject customItemTransferableObject, VRoidCustomItemFileMetaData vroidCustomItemMetaData)
		{
			Dictionary<string, byte[]> plainTransferableGroupDataBytes = new Dictionary<string, byte[]>();
			foreach (TransferableGroup transferableGroup in customItemTransferableObject.transferableGroups)
			{
				byte[] transferableGroupBytes = BinarySerializationUtil.ConvertTransferableToBytes<TransferableGroup, CyveZo.Protobuf.Transferables.TransferableGroup>(transferableGroup, transferableGroup.Header.Id);
				// Dictionary.Add throws ArgumentException on a repeated key, so every group in the
				// item needs a distinct header id.
				plainTransferableGroupDataBytes.Add(transferableGroup.Header.Id, transferableGroupBytes);
			}

			Dictionary<string, byte[]> plainTransferableDataBytes = new Dictionary<string, byte[]>();
			foreach (Transferable transferable in customItemTransferableObject.transferables)
			{
				byte[] transferableBytes = BinarySerializationUtil.ConvertTransferableToBytes<Transferable, CyveZo.Protobuf.Transferables.Transferable>(transferable, transferable.Header.Id);
				// Likewise, transferable header ids must be distinct within the item.
				plainTransferableDataBytes.Add(transferable.Header.Id, transferableBytes);
			}

			// encode basecollection to transferable
			Transferable baseCollectionTransferable;
			{
				// The "N" format gives 32 hex digits without hyphens. Each call therefore gives
				// the base wrapper a new id and resource name, even for the same item.
				string guid = Guid.NewGuid().ToString("N");
				baseCollectionTransferable = Transferable.CreateEmpty
				(
					resourceName: $"Base_{guid}.basetransferable",
					id: $"{guid}.basetransferable",
					typeId: "TransferableType.Common.Base",
					displayName: new CyveZo.Protobuf.LocalizedString {FallbackString = "Base"}
				);
				// Deep-cloned so the stored wrapper shares no collection objects with the caller's
				// baseCollection.
				baseCollectionTransferable.Collection = customItemTransferableObject.baseCollection.CloneSpecificDeep();

				byte[] plainBaseCollectionDataBytes = BinarySerializationUtil.ConvertTransferableToBytes<Transferable, CyveZo.Protobuf.Transferables.Transferable>(baseCollectionTransferable, baseCollectionTransferable.Header.Id);

				return new V1CustomItemContents<VRoidCustomItemFileMetaData>
				(
					metaData: vroidCustomItemMetaData,
					customItemMetaData: customItemTransferableObject.customItemMetaData,
					plainTransferableDataBytes,
					plainTransferableGroupDataBytes,
					plainBaseCollectionDataBytes: plainBaseCollectionDataBytes,
					encodedThumbnail: customItemTransferableObject.encodedThumbnail
				);
			}
		}

		/// <summary>
		/// Throws ArgumentException when the base collection bytes are null. That check runs only
		/// after the transferables and groups have been decoded.
		/// </summary>
		public static CustomItemTransferableObject DeserializeCustomItem(V1CustomItemContents<VRoidCustomItemFileMetaData> v1CustomItemContents)
		{
			List<Transferable> transferables = new List<Transferable>();
			foreach (byte[] plainTransferableDataByte in v1CustomItemContents.plainTransferableDataBytes.Values)
			{
				Transferable transferable = BinarySerializationUtil.ConvertBytesToTransferable<Transferable, CyveZo.Protobuf.Transferables.Transferable>(plainTransferableDataByte);
				transferables.Add(transferable);
			}

			List<TransferableGroup> transferableGroups = new List<TransferableGroup>();
			foreach (byte[] plainTransferableGroupDataByte in v1CustomItemContents.plainTransferableGroupDataBytes.Values)
			{
				TransferableGroup transferableGroup = BinarySerializationUtil.ConvertBytesToTransferable<TransferableGroup, CyveZo.Protobuf.Transferables.TransferableGroup>(plainTransferableGroupDataByte);
				transferableGroups.Add(transferableGroup);
			}

			if (v1CustomItemContents.plainBaseCollectionDataBytes == null)
			{
				throw new ArgumentException("plainBaseCollectionDataBytes is null");
			}
			// The wrapper built at serialization is decoded as a whole, but only its Collection is
			// returned; its header is dropped.
			SpecificCollection baseCollection = BinarySerializationUtil.ConvertBytesToTransferable<Transferable, CyveZo.Protobuf.Transferables.Transferable>(v1CustomItemContents.plainBaseCollectionDataBytes).Collection;

			return new CustomItemTransferableObject
			(
				customItemMetaData: v1CustomItemContents.customItemMetaData,
				transferables: transferables,
				transferableGroups: transferableGroups,
				baseCollection: baseCollection,
				encodedThumbnail: v1CustomItemContents.encodedThumbnail
			);
		}

		/// <summary>
		/// The caller keeps ownership of the texture, which stays alive after encoding.
		/// </summary>
		public static EncodedThumbnail ToEncodedThumbnail(Texture2D texture)
		{
			if (texture == null)
			{
				throw new ArgumentException("texture is invalid (texture == null)");
			}
			return EncodedThumbnail.CreatePng(texture.EncodeToPNG());
		}

		/// <summary>
		/// The texture is destroyed in a finally block, so it is gone even when EncodeToPNG throws,
		/// and the caller must not use it afterwards.
		/// </summary>
		public static EncodedThumbnail ToEncodedThumbnailAndDestroyTexture(Texture2D texture)
		{
			if (texture == null)
			{
				throw new ArgumentException("texture is invalid (texture == null)");
			}

			try
			{
				return EncodedThumbnail.CreatePng(texture.EncodeToPNG());
			}
			finally
			{
				UnityEngine.Object.DestroyImmediate(texture);
			}
		}
	}
}
