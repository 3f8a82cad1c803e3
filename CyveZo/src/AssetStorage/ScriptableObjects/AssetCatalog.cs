/*
 * Defines the serializable catalog that maps asset, transferable and transferable group ids to
 * locations inside bundles, paired with the BundleCatalog of the bundles themselves. Every entry
 * constructor rejects null or whitespace strings and a null address, and Address checks its bundle
 * name through BundleNameUtil, so entries built in code start out complete. The public fields
 * still allow later changes. The catalog constructor copies each sequence into an array once, so
 * later changes to the source collections do not reach it.
 */
using System;
using System.Linq;
using CyveZo.UnitySerialization;

namespace CyveZo.AssetStorage.ScriptableObjects
{
	[Serializable]
	public sealed class AssetCatalog
	{
		public CyveZoAssetCatalog cyveZoAssetCatalog;
		public BundleCatalog bundleCatalog;
	}

	[Serializable]
	public sealed class CyveZoAssetCatalog
	{
		[Serializable]
		public sealed class SerializableNullableAddress : SerializableNullableBase<Address>
		{
			public SerializableNullableAddress(Address address) : base(address)
			{
			}
		}

		[Serializable]
		public sealed class Address
		{
			public string bundle;
			public string path;

			public Address(string bundle, string path)
			{
                BundleNameUtil.CheckBundleName(bundle);
				if (string.IsNullOrWhiteSpace(path))
				{
					throw new ArgumentException("path");
				}
				this.bundle = bundle;
				this.path = path;
			}
		}

		[Serializable]
		public sealed class AssetEntry
		{
			public string resourceName;
			public string id;
			public Address address;
			public bool isRedirection;

			public AssetEntry(string resourceName, string id, Address address, bool isRedirection)
			{
				if (string.IsNullOrWhiteSpace(resourceName))
				{
					throw new ArgumentException("resourceName");
				}
				if (string.IsNullOrWhiteSpace(id))
				{
					throw new ArgumentException("id");
				}
				if (address == null)
				{
					throw new ArgumentNullException("address");
				}

				this.resourceName = resourceName;
				this.id = id;
				this.address = address;
				this.isRedirection = isRedirection;
			}
		}

		[Serializable]
		public sealed class TransferableEntry
		{
			public string resourceName;
			public string id;
			public string transferableType;
			public Address address;
    
			public TransferableEntry(string resourceName, string id, string transferableType, Address address)
			{
				if (string.IsNullOrWhiteSpace(resourceName))
				{
					throw new ArgumentException("resourceName");
				}
				if (string.IsNullOrWhiteSpace(id))
				{
					throw new ArgumentException("id");
				}
				if (string.IsNullOrWhiteSpace(transferableType))
				{
					throw new ArgumentException("transferableType");
				}
				if (address == null)
				{
					throw new ArgumentNullException("address");
				}

				this.resourceName = resourceName;
				this.id = id;
				this.transferableType = transferableType;
				this.address = address;
			}
		}

		[Serializable]
		public sealed class TransferableGroupEntry
		{
			public string resourceName;
			public string id;
			public string transferableGroupType;
			public Address address;
			/// <summary>
			/// Unlike address, thumbnailAddress is stored without a null check.
			/// </summary>
			public SerializableNullableAddress thumbnailAddress;

			public TransferableGroupEntry(string resourceName, string id,  string transferableGroupType, Address address, SerializableNullableAddress thumbnailAddress)
			{
				if (string.IsNullOrWhiteSpace(resourceName))
				{
					throw new ArgumentException("resourceName");
				}
				if (string.IsNullOrWhiteSpace(id))
				{
					throw new ArgumentException("id");
				}
				if (string.IsNullOrWhiteSpace(transferableGroupType))
				{
					throw new ArgumentException("transferableGroupType");
				}
				if (address == null)
				{
					throw new ArgumentNullException("address");
				}

				this.resourceName = resourceName;
				this.id = id;
				this.transferableGroupType = transferableGroupType;
				this.address = address;
				this.thumbnailAddress = thumbnailAddress;
			}
		}

		public CyveZoAssetCatalog.AssetEntry[] assets;
		public CyveZoAssetCatalog.TransferableEntry[] transferables;
		public CyveZoAssetCatalog.TransferableGroupEntry[] transferableGroups;

		public CyveZoAssetCatalog(
			System.Collections.Generic.IEnumerable<AssetEntry> assets,
			System.Collections.Generic.IEnumerable<TransferableEntry> transferables,
			System.Collections.Generic.IEnumerable<TransferableGroupEntry> transferableGroups
		)
		{
			// ToArray enumerates each sequence once; a null sequence throws ArgumentNullException.
			this.assets = assets.ToArray();
			this.transferables = transferables.ToArray();
			this.transferableGroups = transferableGroups.ToArray();
		}
	}
}
