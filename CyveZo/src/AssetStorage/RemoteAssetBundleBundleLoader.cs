/*
 * Loads asset bundles through an AssetBundleDownloader. AssetBundleUriData.FromBase64String parses
 * the address's data into a URI, a cache name, a hash and a CRC. LoadAsync fetches and wraps a
 * fresh bundle on every call. PrepareEagerBundleAsync fetches once and keeps the wrapped bundle in
 * preparedEagerBundles under the bundle name. Synchronous Load only serves bundles from that
 * store, so PrepareEagerBundleAsync must have succeeded for the bundle first; otherwise Load
 * throws. Dispose releases the prepared bundles.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using CyveZo.Common;
using CyveZo.Common.Unity;

namespace CyveZo.AssetStorage
{
	/// <summary>
	/// 遠隔地からダウンロードでロードする AssetBundle のバンドルローダー
	/// </summary>
	public sealed class RemoteAssetBundleBundleLoader : IBundleLoader
	{
		/// <summary>
		/// <see cref="EditableBundleCatalog.Address.data"/> から作られる URI のアセットバンドルをダウンロードするダウンローダー
		/// </summary>
		private readonly AssetBundleDownloader assetBundleDownloader;

		/// <summary>
		/// Eager に準備されたバンドル
		/// </summary>
		private readonly Dictionary<string, EagerBundlePreparationInfo> preparedEagerBundles;

		/// <summary>
		/// 読み込んだバイト列の修正を行うメソッド
		/// </summary>
		private readonly AssetBundleFileSystem.BytesModifier bytesModifier;

		public RemoteAssetBundleBundleLoader(AssetBundleDownloader assetBundleDownloader, AssetBundleFileSystem.BytesModifier bytesModifier = null)
		{
			if (assetBundleDownloader == null)
			{
				throw new ArgumentNullException(nameof(assetBundleDownloader));
			}

			this.assetBundleDownloader = assetBundleDownloader;
			this.preparedEagerBundles = new Dictionary<string, EagerBundlePreparationInfo>();

			this.bytesModifier = bytesModifier;

			return;
		}

		public void Load(EditableBundleCatalog.Address address, out IReadOnlyFileSystem result, out IUnownedResourceCache<IReadOnlyFileSystem> cache)
		{
			EagerBundlePreparationInfo eagerBundlePreparationInfo;
			// Only bundles stored by PrepareEagerBundleAsync can be served synchronously.
			if (!preparedEagerBundles.TryGetValue(address.bundle, out eagerBundlePreparationInfo))
			{
				throw new InvalidOperationException(
					"RemoteAssetBundleBundleLoader does not support synchronous loading " +
					"for bundle " + address.bundle);
			}

			// Every call hands back the one cache stored for the bundle, together with a file
			// system taken from it. Repeated loads therefore share the prepared bundle.
			result = eagerBundlePreparationInfo.cache.GetOwned();
			cache = eagerBundlePreparationInfo.cache;

			return;
		}

		public void LoadAsync(EditableBundleCatalog.Address address, AsyncResourceRequestOption option, Action<IReadOnlyFileSystem, IUnownedResourceCache<IReadOnlyFileSystem>> onSuccess, Action<Exception> onError)
		{
			// Nothing is stored here: each call fetches through the downloader and wraps its own
			// reference-counted bundle.
			LoadAssetBundleAsync(address, option,
				(AssetBundle assetBundle) =>
				{
					var assetBundleRC = new ReferenceCounted<AssetBundle>(assetBundle, DeleterUtil.AssetBundleDestroyNoUnloadAllLoadedObjects);
					var fileSystem = new AssetBundleFileSystem(assetBundleRC, bytesModifier);
					var cache = new UnownedAssetBundleFileSystemCache(assetBundleRC, bytesModifier);
					onSuccess(fileSystem, cache);
					return;
				},
				onError);
			return;
		}

		public bool IsAlreadyPrepared(EditableBundleCatalog.Address address)
		{
			// Missing data throws synchronously here, whereas LoadAssetBundleAsync reports empty
			// data through onError.
			if (address.data == null)
			{
				throw new InvalidOperationException("address.data == null");
			}
			var uriData = AssetBundleUriData.FromBase64String(address.data);
			// The cache name falls back to the bundle name. For bundle "ui" with no CacheName in
			// its data, "ui" is used. The loading path computes it the same way, so the check and
			// the load pass the same arguments to the downloader.
			string cacheName = uriData.CacheName ?? address.bundle;
			return this.assetBundleDownloader.CheckIsCached(uriData.Uri, cacheName, uriData.Hash, uriData.Crc);
		}

		public void PrepareEagerBundleAsync(EditableBundleCatalog.Address address, AsyncResourceRequestOption option, Action onSuccess, Action<Exception> onError)
		{
			LoadAssetBundleAsync(address, option,
				(AssetBundle assetBundle) =>
				{
					// Stored under the bundle name, which is the key Load looks up. Preparing the
					// same bundle again replaces the stored entry.
					preparedEagerBundles[address.bundle] = new EagerBundlePreparationInfo(assetBundle, bytesModifier);
					onSuccess();
					return;
				},
				onError);
			return;
		}

		private void LoadAssetBundleAsync(EditableBundleCatalog.Address address, AsyncResourceRequestOption option, Action<AssetBundle> onSuccess, Action<Exception> onError)
		{
			// Null, empty or whitespace data goes to onError before any parsing.
			if (string.IsNullOrWhiteSpace(address.data))
			{
				onError(new Exception("address.data is empty or meaningless"));
				return;
			}

			// Parse failures, and any exception the downloader throws synchronously, are turned
			// into onError calls, so callers see errors through one path.
			try
			{
				if (address.data == null)
				{
					throw new InvalidOperationException("address.data == null");
				}
				var uriData = AssetBundleUriData.FromBase64String(address.data);
				string cacheName = uriData.CacheName ?? address.bundle;
				// option.TimeoutMilliseconds is the only option value passed on to the downloader.
				this.assetBundleDownloader.Load(uriData.Uri, cacheName, uriData.Hash, uriData.Crc, option.TimeoutMilliseconds, onSuccess, onError);
			}
			catch (Exception exception)
			{
				onError(exception);
				return;
			}

			return;
		}

		public void Dispose()
		{
			// Disposes each prepared bundle's info; the downloader is not disposed here.
			foreach (var item in this.preparedEagerBundles.Values)
			{
				item.Dispose();
			}
			return;
		}

		/// <summary>
		/// Holds one prepared bundle: a file system kept for disposal, and a cache handed out by
		/// Load. Both share one reference-counted AssetBundle.
		/// </summary>
		private sealed class EagerBundlePreparationInfo : IDisposable
		{
			private readonly IReadOnlyFileSystem fileSystem;
			public readonly IUnownedResourceCache<IReadOnlyFileSystem> cache;

			public EagerBundlePreparationInfo(AssetBundle assetBundle, AssetBundleFileSystem.BytesModifier bytesModifier)
			{
				if (assetBundle == null)
				{
					throw new ArgumentNullException(nameof(assetBundle));
				}

				var assetBundleRC = new ReferenceCounted<AssetBundle>(assetBundle, DeleterUtil.AssetBundleDestroyNoUnloadAllLoadedObjects);
				this.fileSystem = new AssetBundleFileSystem(assetBundleRC, bytesModifier);
				this.cache = new UnownedAssetBundleFileSystemCache(assetBundleRC, bytesModifier);

				return;
			}

			public void Dispose()
			{
				this.fileSystem.Dispose();
				return;
			}
		}
	}
}
