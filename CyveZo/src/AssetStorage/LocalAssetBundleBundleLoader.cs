/*
 * Loads asset bundles from local files whose path is basePath combined with the address's bundle
 * name; address.data is not used. Both load paths wrap the loaded AssetBundle in one
 * ReferenceCounted, which the returned AssetBundleFileSystem and the
 * UnownedAssetBundleFileSystemCache share, along with the same optional bytesModifier. Preparation
 * needs no work here, so it reports success at once.
 */
using System;

using UnityEngine;

using CyveZo.Common;
using CyveZo.Common.Unity;

namespace CyveZo.AssetStorage
{
	/// <summary>
	/// ローカルの AssetBundle のバンドルローダー
	/// </summary>
	public sealed class LocalAssetBundleBundleLoader : IBundleLoader
	{
		private readonly string basePath;
		private readonly AssetBundleFileSystem.BytesModifier bytesModifier;

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="basePath">
		/// アドレスのバンドル名と合成するベースのパス
		/// </param>
		/// <param name="bytesModifier">
		/// 読み込んだバイト列の修正を行うメソッド。<see langword="null"/> の場合は行わない。
		/// 
		/// <br/>
		/// <br/>
		/// The method to modify the read sequence of bytes.
		/// If <see langword="null"/> is specified, the method for modification will not be carried out.
		/// </param>
		public LocalAssetBundleBundleLoader(string basePath, AssetBundleFileSystem.BytesModifier bytesModifier = null)
		{
			if (string.IsNullOrWhiteSpace(basePath))
			{
				throw new ArgumentException(nameof(basePath));
			}

			this.basePath = basePath;
			this.bytesModifier = bytesModifier;

			return;
		}

		public void Load(EditableBundleCatalog.Address address, out IReadOnlyFileSystem result, out IUnownedResourceCache<IReadOnlyFileSystem> cache)
		{
			string path = this.GetPath(address.bundle);

			AssetBundle assetBundle = AssetBundle.LoadFromFile(path);
			// Unity's LoadFromFile returns null instead of throwing when the file cannot be
			// loaded, so null is turned into an exception here.
			if (assetBundle == null)
			{
				throw new Exception("Failed to load asset bundle from " + path);
			}
			// The file system and the cache both receive this single wrapper, created with the
			// deleter DeleterUtil.AssetBundleDestroyNoUnloadAllLoadedObjects.
			var assetBundleRC = new ReferenceCounted<AssetBundle>(assetBundle, DeleterUtil.AssetBundleDestroyNoUnloadAllLoadedObjects);

			result = new AssetBundleFileSystem(assetBundleRC, this.bytesModifier);
			cache = new UnownedAssetBundleFileSystemCache(assetBundleRC, this.bytesModifier);

			return;
		}

		public void LoadAsync(EditableBundleCatalog.Address address, AsyncResourceRequestOption option, Action<IReadOnlyFileSystem, IUnownedResourceCache<IReadOnlyFileSystem>> onSuccess, Action<Exception> onError)
		{
			string path = this.GetPath(address.bundle);

			var request = AssetBundle.LoadFromFileAsync(path);
			// A null request is reported at once. A load that fails later shows up as a null
			// assetBundle inside the completed handler.
			if (request == null)
			{
				onError(new Exception("Failed to load asset bundle from " + path));
				return;
			}

			// Runs when Unity completes the operation. It reads the bundle from the captured
			// request and ignores the op argument.
			request.completed += (op) =>
			{
				AssetBundle assetBundle = request.assetBundle;
				if (assetBundle == null)
				{
					onError(new Exception("Failed to load asset bundle from " + path));
					return;
				}
				var assetBundleRC = new ReferenceCounted<AssetBundle>(assetBundle, DeleterUtil.AssetBundleDestroyNoUnloadAllLoadedObjects);

				var fileSystem = new AssetBundleFileSystem(assetBundleRC, bytesModifier);
				var fileSystemCache = new UnownedAssetBundleFileSystemCache(assetBundleRC, bytesModifier);
				onSuccess(fileSystem, fileSystemCache);

				return;
			};

			return;
		}

		/// <summary>
		/// 常に<see  langword="true"/> を返す
		/// </summary>
		public bool IsAlreadyPrepared(EditableBundleCatalog.Address address)
		{
			return true;
		}

		/// <summary>
		/// 常にコールバック onSuccess を呼び出す
		/// </summary>
		public void PrepareEagerBundleAsync(EditableBundleCatalog.Address address, AsyncResourceRequestOption option, Action onSuccess, Action<Exception> onError)
		{
			// onSuccess runs synchronously, before this method returns.
			onSuccess();
			return;
		}

		private string GetPath(string bundle)
		{
			return PortablePath.Combine(this.basePath, bundle);
		}

		/// <summary>
		/// The only fields are a path and a delegate; each loaded bundle is held by the file system
		/// and cache returned for it.
		/// </summary>
		public void Dispose()
		{
			return;
		}
	}
}
