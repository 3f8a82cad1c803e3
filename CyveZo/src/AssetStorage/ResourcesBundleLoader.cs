/*
 * Serves a pseudo-bundle that reads assets from Resources instead of a bundle file. Every load,
 * whatever the address, creates a new DummyFileSystemReferenceCounter and shares it between a
 * ResourcesFileSystem and an UnownedDummyFileSystemCache. The asynchronous load runs Load on the
 * spot and turns its exceptions into onError. Preparation always succeeds at once.
 */
using System;

namespace CyveZo.AssetStorage
{
	/// <summary>
	/// Resources フォルダー下の特定のフォルダーにある Asset に対してアクセスが可能になる、仮の（実在しない）バンドルのロードを行うバンドルローダー
	/// </summary>
	public sealed class ResourcesBundleLoader : IBundleLoader
	{
		public ResourcesBundleLoader()
		{
			return;
		}

		/// <summary>
		/// Resources にアクセスする仮のバンドルのロードを行う
		/// </summary>
		/// <param name="address">
		/// 対象となるアドレス
		/// </param>
		/// <param name="result">
		/// ロードされたバンドル
		/// </param>
		/// <param name="cache">
		/// ロードされたバンドルのキャッシュ
		/// </param>
		public void Load(EditableBundleCatalog.Address address, out IReadOnlyFileSystem result, out IUnownedResourceCache<IReadOnlyFileSystem> cache)
		{
			// The address is not read. A single counter is given to both the file system and the
			// cache, as the AssetBundle loaders do with their shared ReferenceCounted.
			var counter = new DummyFileSystemReferenceCounter();

			result = new ResourcesFileSystem(counter);
			cache = new UnownedDummyFileSystemCache(counter);

			return;
		}

		public void LoadAsync(EditableBundleCatalog.Address address, AsyncResourceRequestOption option, Action<IReadOnlyFileSystem, IUnownedResourceCache<IReadOnlyFileSystem>> onSuccess, Action<Exception> onError)
		{
			IReadOnlyFileSystem result;
			IUnownedResourceCache<IReadOnlyFileSystem> cache;
			// The try covers only Load, so an exception thrown by onSuccess is not caught and then
			// reported a second time through onError.
			try
			{
				this.Load(address, out result, out cache);
			}
			catch (Exception exception)
			{
				onError(exception);
				return;
			}

			onSuccess(result, cache);

			return;
		}

		/// <summary>
		/// 常に<see langword="true"/>を返す
		/// </summary>
		public bool IsAlreadyPrepared(EditableBundleCatalog.Address address)
		{
			return true;
		}

		/// <summary>
		/// 常にcallback onSuccessを呼び出す
		/// </summary>
		public void PrepareEagerBundleAsync(EditableBundleCatalog.Address address, AsyncResourceRequestOption option, Action onSuccess, Action<Exception> onError)
		{
			// onSuccess runs synchronously, before this method returns.
			onSuccess();
			return;
		}

		/// <summary>
		/// The loader holds no state, so there is nothing to release.
		/// </summary>
		public void Dispose()
		{
			return;
		}
	}
}
