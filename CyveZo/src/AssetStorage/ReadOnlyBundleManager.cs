/*
 * Exposes opening and eager preparation of bundles by name. Each call is passed to a
 * BundleManagerBase together with the catalog and the GenericBundleLoader given at construction.
 * This class does no lookup of its own; it only pairs those two objects with every request.
 */
using System;

namespace CyveZo.AssetStorage
{
	/// <summary>
	/// アセットバンドル形式のバンドルローダーや、不可逆圧縮画像形式（Jpeg など）のバンドルローダーを束ねて利用するためのバンドルマネージャー
	/// </summary>
	public sealed class ReadOnlyBundleManager : IReadOnlyBundleManager
	{
		private readonly EditableBundleCatalog bundleCatalog;
		private readonly GenericBundleLoader genericBundleLoader;
		private readonly BundleManagerBase bundleManagerBase;

		public ReadOnlyBundleManager(EditableBundleCatalog bundleCatalog, GenericBundleLoader genericBundleLoader)
		{
			// Both dependencies are required. Only the reference to the catalog is kept, so later
			// edits to it, such as MakeEager or ApplyToParent, are seen by subsequent calls.
			if (bundleCatalog == null)
			{
				throw new ArgumentNullException(nameof(bundleCatalog));
			}
			if (genericBundleLoader == null)
			{
				throw new ArgumentNullException(nameof(genericBundleLoader));
			}

			this.bundleCatalog = bundleCatalog;
			this.genericBundleLoader = genericBundleLoader;

			// Each manager creates its own BundleManagerBase and disposes it in Dispose.
			this.bundleManagerBase = new BundleManagerBase();

			return;
		}

		public IReadOnlyFileSystem OpenReadOnly(string bundle)
		{
			return bundleManagerBase.OpenReadOnly(this.bundleCatalog, this.genericBundleLoader, bundle);
		}

		public void OpenReadOnlyAsync(string bundle, AsyncResourceRequestOption option, Action<IReadOnlyFileSystem> onSuccess, Action<Exception> onError)
		{
			bundleManagerBase.OpenReadOnlyAsync(this.bundleCatalog, this.genericBundleLoader, bundle, option, onSuccess, onError);
		}

		public EagerBundlePreparationInfo GetEagerBundlePreparationInfo()
		{
			return this.bundleManagerBase.GetEagerBundlePreparationInfo(this.bundleCatalog, this.genericBundleLoader);
		}


		/// <summary>
		/// EagerEntry に登録された bundle を機械的に準備する。この呼びだしは非同期。
		/// <br/>
		/// たとえば、アセットバンドルの場合はアセットバンドルのメモリへのロードを行ったり、URIの場合はダウンロードキャッシュへのダウンロードなどを行う。<br/>
		/// 戻り値として直接アクセス可能なローダーは渡されない。またロード済みの事を記録したりすることもしない。
		/// ロードタスクではなく、あくまでもアセットバンドルをロード可能にする目的で使用する。
		/// </summary>
		/// <param name="option">
		/// 非同期ロードに使用するオプション
		/// </param>
		/// <param name="onProgress">
		/// 進捗が報告されるたびに呼ばれるコールバック
		/// </param>
		/// <param name="onSuccess">
		/// ロード成功時に呼ばれるコールバック
		/// </param>
		/// <param name="onError">
		/// 失敗時に呼ばれるコールバック
		/// </param>
		public void PrepareEagerBundlesAsync(AsyncResourceRequestOption option, Action<BundlePreparationProgress> onProgress, Action onSuccess, Action<Exception> onError)
		{
			this.bundleManagerBase.PrepareEagerBundlesAsync(this.bundleCatalog, this.genericBundleLoader, option, onProgress, onSuccess, onError);
		}

		/// <summary>
		/// This disposes the GenericBundleLoader passed in, and with it every loader registered
		/// there. Those loaders should not be used after the manager is disposed. The catalog is
		/// not disposed.
		/// </summary>
		public void Dispose()
		{
			this.genericBundleLoader.Dispose();
			this.bundleManagerBase.Dispose();
			return;
		}
	}
}
