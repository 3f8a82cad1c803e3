/*
 * Routes bundle operations to IBundleLoader instances registered by method name. AddMethod fills a
 * dictionary, and each open, prepare or check call looks up the entry's method there and passes
 * the entry's address to the matching loader. The synchronous calls, OpenReadOnly and
 * IsAlreadyPrepared, throw for a null entry or an unknown method. OpenReadOnlyAsync throws on null
 * arguments but sends an unknown method to onError. PrepareEagerBundleAsync sends both a null
 * entry and an unknown method to onError. Dispose disposes every registered loader.
 */
using System;
using System.Collections.Generic;

using CyveZo.Common;

namespace CyveZo.AssetStorage
{
	/// <summary>
	/// バンドルの形式を問わないバンドルローダー。<see cref="AddMethod"/> でメソッドを登録する。
	/// </summary>
	public sealed class GenericBundleLoader : IDisposable
	{
		/// <summary>
		/// Keyed by the method string an entry carries, such as "CyveZoEagerBundleLoader" or
		/// "CyveZoLazyBundleLoader". The default string comparer makes the lookup case-sensitive.
		/// </summary>
		private readonly Dictionary<string, IBundleLoader> bundleLoaders;

		public GenericBundleLoader()
		{
			this.bundleLoaders = new Dictionary<string, IBundleLoader>();
			return;
		}

		/// <summary>
		/// バンドルローダーに新しいメソッドを追加する。
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="method"/> に <see langword="null"/> を渡したら送出する。
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="key"/> が空白文字などならばこの例外を送出する。
		/// </exception>
		/// <exception cref="Exception">
		/// 既に別のメソッドが登録された key を指定したらこの例外を送出する。
		/// </exception>
		public void AddMethod(string key, IBundleLoader method)
		{
			// A whitespace-only key could never be looked up, since BaseEntry rejects such method
			// names.
			if (string.IsNullOrWhiteSpace(key))
			{
				throw new ArgumentException(nameof(key));
			}
			if (method == null)
			{
				throw new ArgumentNullException(nameof(method));
			}

			// This check names the conflicting key in its message instead of relying on the
			// ArgumentException from Dictionary.Add. An existing loader is never replaced.
			if (this.bundleLoaders.ContainsKey(key))
			{
				throw new Exception("method key conflict: " + key);
			}

			this.bundleLoaders.Add(key, method);

			return;
		}

		/// <summary>
		/// EagerEntry を使用してロードを行う。
		/// </summary>
		public void OpenReadOnly(EditableBundleCatalog.EagerEntry bundleEntry, out IReadOnlyFileSystem result, out IUnownedResourceCache<IReadOnlyFileSystem> cache)
		{
			if (bundleEntry == null)
			{
				throw new ArgumentNullException(nameof(bundleEntry));
			}

			IBundleLoader bundleLoader;
			// The lookup uses the entry's method, not its bundle name, so every bundle with the
			// same method is handled by one loader instance.
			if (!this.bundleLoaders.TryGetValue(bundleEntry.method, out bundleLoader))
			{
				throw new Exception("BundleLoadMethod not found: " + bundleEntry.method);
			}

			bundleLoader.Load(bundleEntry.address, out result, out cache);

			return;
		}

		/// <summary>
		/// LazyEntry を使用して非同期でロードを行う。
		/// </summary>
		public void OpenReadOnlyAsync(EditableBundleCatalog.LazyEntry bundleEntry, AsyncResourceRequestOption option, Action<IReadOnlyFileSystem, IUnownedResourceCache<IReadOnlyFileSystem>> onSuccess, Action<Exception> onError)
		{
			if (bundleEntry == null)
			{
				throw new ArgumentNullException(nameof(bundleEntry));
			}
			// Argument errors are thrown synchronously here. An unknown method further down goes
			// to onError instead.
			if (option == null)
			{
				throw new ArgumentNullException(nameof(option));
			}
			if (onSuccess == null)
			{
				throw new ArgumentNullException(nameof(onSuccess));
			}
			if (onError == null)
			{
				throw new ArgumentNullException(nameof(onError));
			}

			IBundleLoader bundleLoader;
			if (!this.bundleLoaders.TryGetValue(bundleEntry.method, out bundleLoader))
			{
				onError(new Exception("BundleLoadMethod not found: " + bundleEntry.method));
				return;
			}

			bundleLoader.LoadAsync(bundleEntry.address, option, onSuccess, onError);

			return;
		}



		/// <summary>
		/// EagerEntry に登録された bundle を機械的に準備させる。この呼びだしは非同期。
		/// <br/>
		/// たとえば、アセットバンドルの場合はアセットバンドルのメモリへのロードを行ったり、URIの場合はダウンロードキャッシュへのダウンロードなどを行う。
		/// 戻り値として直接アクセス可能なローダーは渡されない。またロード済みの事を記録したりすることもしない。ロードタスクではなく、あくまでもアセットバンドルをロード可能にする目的で使用する。
		/// </summary>
		/// <param name="bundleEntry">
		/// 対象となるエントリー
		/// </param>
		/// <param name="option">
		/// 非同期ロードに使用するオプション
		/// </param>
		/// <param name="onSuccess">
		/// ロード成功時に呼ばれるコールバック
		/// </param>
		/// <param name="onError">
		/// 失敗時に呼ばれるコールバック。bundleEntry が null の場合もこのコールバックで通知する。
		/// </param>
		public void PrepareEagerBundleAsync(EditableBundleCatalog.EagerEntry bundleEntry, AsyncResourceRequestOption option, Action onSuccess, Action<Exception> onError)
		{
			// Unlike OpenReadOnlyAsync, a null entry is reported through onError rather than
			// thrown. option and the callbacks are passed on to the loader as given.
			if (bundleEntry == null)
			{
				onError(new ArgumentNullException(nameof(bundleEntry)));
				return;
			}

			IBundleLoader bundleLoader;
			if (!this.bundleLoaders.TryGetValue(bundleEntry.method, out bundleLoader))
			{
				onError(new Exception("BundleLoadMethod not found: " + bundleEntry.method));
				return;
			}

			bundleLoader.PrepareEagerBundleAsync(bundleEntry.address, option, onSuccess, onError);

			return;
		}

		/// <summary>
		/// EagerEntry に登録された bundle が機械的にbundleLoader へ渡すことができる状態にあるかを調べる。
		/// </summary>
		/// <param name="bundleEntry">
		/// 対象となるエントリー
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// bundleEntry が null の場合にこの例外を送出する。
		/// </exception>
		public bool IsAlreadyPrepared(EditableBundleCatalog.EagerEntry bundleEntry)
		{
			if (bundleEntry == null)
			{
				throw new ArgumentNullException(nameof(bundleEntry));
			}

			IBundleLoader bundleLoader;
			if (!this.bundleLoaders.TryGetValue(bundleEntry.method, out bundleLoader))
			{
				throw new Exception("BundleLoadMethod not found: " + bundleEntry.method);
			}

			return bundleLoader.IsAlreadyPrepared(bundleEntry.address);
		}

		/// <summary>
		/// Disposes each loader added through AddMethod.
		/// </summary>
		public void Dispose()
		{
			foreach (var value in this.bundleLoaders.Values)
			{
				value.Dispose();
			}
			return;
		}
	}
}
