/*
 * Holds the serializable BundleCatalog, which lists each bundle as either eager or lazy with a
 * method name, an address and a size. It also holds the AssetReferenceCatalog ScriptableObject,
 * whose nested entries expose serialized bundle names, paths and TextAssets read-only.
 */
using System;
using UnityEngine;

namespace CyveZo.AssetStorage.ScriptableObjects
{
	[Serializable]
	public sealed class BundleCatalog
	{
		[Serializable]
		public sealed class Address
		{
			public string bundle;
			public SerializableNullableString data;

			public Address(string bundle, string data)
			{
                BundleNameUtil.CheckBundleName(bundle);
				// data may be null but not empty or whitespace: null and 'x' pass, while '' and '
				// ' throw. It is then stored wrapped in a SerializableNullableString.
				if (data != null && string.IsNullOrWhiteSpace(data))
				{
					throw new ArgumentException("data");
				}
				this.bundle = bundle;
				this.data = new SerializableNullableString(data);
			}
		}

		[Serializable]
		public abstract class BaseEntry
		{
			public string method;
			public Address address;
			public ulong size;

			protected BaseEntry(string method, Address address, ulong size)
			{
				if (string.IsNullOrWhiteSpace(method))
				{
					throw new ArgumentException("method");
				}
				if (address == null)
				{
					throw new ArgumentNullException("address");
				}

				this.method = method;
				this.address = address;
				this.size = size;
			}
		}

		/// <summary>
		/// Eager and lazy entries share BaseEntry's fields and checks; they differ only in which of
		/// the catalog's arrays holds them.
		/// </summary>
		[Serializable]
		public sealed class EagerEntry : BaseEntry
		{
            public EagerEntry(string method, Address address, ulong size) : base(method, address, size)
            {
            }
        }

		[Serializable]
		public sealed class LazyEntry : BaseEntry
		{
            public LazyEntry(string method, Address address, ulong size) : base(method, address, size)
            {
            }
        }

		/// <summary>
		/// Both arrays start out empty rather than null.
		/// </summary>
		public EagerEntry[] eagerEntries = new EagerEntry[0];
		public LazyEntry[] lazyEntries = new LazyEntry[0];
	}

	public sealed class AssetReferenceCatalog : ScriptableObject
	{
		void Start()
		{
		}

		void Update()
		{
		}

		[Serializable]
		public sealed class BundleEntry
		{
			[Serializable]
			public sealed class AssetEntry
			{
				[SerializeField]
				private string path;

				[SerializeField]
				private TextAsset textAsset;

				public string Path
				{
					get { return path; }
				}

				public TextAsset TextAsset
				{
					get { return textAsset; }
				}
			}

			[SerializeField]
			private string bundle;

			public string Bundle
			{
				get { return bundle; }
			}
		}
	}
}
