using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using UnityEngine;

using CyveZo.AssetStorage.ScriptableObjects;

namespace CyveZo.AssetStorage
{
	/// <summary>
	/// Bundle カタログのデータ形式。主にランタイムサポートプログラムビルダーなどを作るための編集用の形式。
	/// シリアライズには <see cref="ToSerializable"/> や <see cref="ToJson"/> を使い、復元には <see cref="FromSerializable"/> や <see cref="FromJson"/> を使う。
	/// 
	/// カタログに無い bundle を引数に渡した場合は <see cref="Exception"/> を送出する。
	/// 例外が発生する場合があるメソッドはその旨ドキュメントに記述する。
	/// </summary>
	public sealed class EditableBundleCatalog
	{
		/// <summary>
		/// bundle のアドレス
		/// </summary>
		public sealed class Address
		{
			/// <summary>
			/// bundle 名
			/// </summary>
			public readonly string bundle;

			/// <summary>
			/// アドレスがデータを担う場合に使う、ロードに使うデータを格納しているエントリ名
			/// </summary>
			public readonly string data;

			/// <summary>
			/// コンストラクター
			/// </summary>
			/// <exception cref="ArgumentException">bundle が無効な名前ならこの例外を送出する</exception>
			public Address(string bundle, string data)
			{
				// The bundle name is checked before data so an invalid name is reported first,
				// whatever data holds.
				BundleNameUtil.CheckBundleName(bundle);

				// Null data is allowed and means the address carries no load data; only a non-null
				// blank string is rejected.
				if (data != null && string.IsNullOrWhiteSpace(data))
				{
					throw new ArgumentException(nameof(data));
				}

				this.bundle = bundle;
				this.data = data;
			}

			/// <summary>
			/// A serialized address whose data has no value becomes null here, so the null rule of
			/// the constructor carries over.
			/// </summary>
			public static Address FromSerializable(BundleCatalog.Address entry)
			{
				return new Address(
					entry.bundle,
					entry.data.HasValue() ? entry.data.GetValue() : null);
			}

			public BundleCatalog.Address ToSerializable()
			{
				return new BundleCatalog.Address(bundle, data);
			}
		}



		/// <summary>
		/// EagerEntry と LazyEntry の共通部分を担うクラス
		/// </summary>
		public abstract class BaseEntry
		{
			/// <summary>
			/// 使用するメソッド名
			/// </summary>
			public readonly string method;

			/// <summary>
			/// 読み込みに使う情報
			/// </summary>
			public readonly Address address;

			/// <summary>
			/// サイズまたはパースコスト
			/// </summary>
			public readonly ulong size;

			/// <summary>
			/// コンストラクター
			/// </summary>
			/// <exception cref="ArgumentException">method が無効ならこの例外を送出する</exception>
			protected BaseEntry(string method, Address address, ulong size)
			{
				// Entries must name a loader method; GenericBundleLoader looks the method up by
				// this exact string.
				if (string.IsNullOrWhiteSpace(method))
				{
					throw new ArgumentException(nameof(method));
				}
				if (address == null)
				{
					throw new ArgumentNullException(nameof(address));
				}

				this.method = method;
				this.address = address;
				this.size = size;

				return;
			}
		}

		/// <summary>
		/// Eager な bundle に使用するエントリーのクラス
		/// </summary>
		public sealed class EagerEntry : EditableBundleCatalog.BaseEntry
		{
			public EagerEntry(string method, Address address, ulong size)
				: base(method, address, size)
			{
			}

			public static EagerEntry FromSerializable(BundleCatalog.EagerEntry entry)
			{
				return new EagerEntry(
					entry.method,
					Address.FromSerializable(entry.address),
					entry.size);
			}

			public BundleCatalog.EagerEntry ToSerializable()
			{
				return new BundleCatalog.EagerEntry(
					method, address.ToSerializable(), size);
			}

			/// <summary>
			/// The built-in eager loader becomes its lazy counterpart, the reverse of
			/// <see cref="EditableBundleCatalog.MakeEager"/>; other method names are copied unchanged.
			/// </summary>
			public LazyEntry ToLazy()
			{
				return new LazyEntry(
					method == "CyveZoEagerBundleLoader" ? "CyveZoLazyBundleLoader" : method,
					address, size);
			}
		}

		/// <summary>
		/// Lazy な bundle に使用するエントリーのクラス
		/// </summary>
		public sealed class LazyEntry : EditableBundleCatalog.BaseEntry
		{
			public LazyEntry(string method, Address address, ulong size)
				: base(method, address, size)
			{
			}

			public static LazyEntry FromSerializable(BundleCatalog.LazyEntry entry)
			{
				return new LazyEntry(
					entry.method,
					Address.FromSerializable(entry.address),
					entry.size);
			}

			public BundleCatalog.LazyEntry ToSerializable()
			{
				return new BundleCatalog.LazyEntry(
					method, address.ToSerializable(), size);
			}
		}



		/// <summary>
		/// Holds one kind of entry keyed by bundle name, layered over an optional parent
		/// collection. Lookups fall through to the parent, but edits only touch this layer.
		/// </summary>
		private sealed class EntryCollection<T> where T : EditableBundleCatalog.BaseEntry
		{
			private readonly EntryCollection<T> inherit;
			private readonly Dictionary<string, T> entries;

			public EntryCollection(EntryCollection<T> inherit)
			{
				this.inherit = inherit;
				this.entries = new Dictionary<string, T>();
				return;
			}

			public void AddEntry(T entry)
			{
				string name = entry.address.bundle;
				// The conflict check includes the parent, so AddEntry never lets a name shadow one
				// inherited from the parent.
				if (ContainsName(name))
				{
					throw new InvalidOperationException("bundle name conflict: " + name);
				}
				this.entries[name] = entry;
				return;
			}

			/// <summary>
			/// Unlike AddEntry, this skips the parent check, so an entry here may shadow a parent
			/// entry of the same name.
			/// </summary>
			public void AddOrUpdateEntry(T entry)
			{
				string name = entry.address.bundle;
				this.entries[name] = entry;
				return;
			}

			public bool ContainsName(string name)
			{
				// Recursion walks the whole parent chain, so the cost grows with its depth.
				return
					this.entries.ContainsKey(name) ||
					(this.inherit != null && this.inherit.ContainsName(name));
			}

			public T GetEntryByName(string name)
			{
				BundleNameUtil.CheckBundleName(name);
				T result;
				if (!this.entries.TryGetValue(name, out result))
				{
					if (this.inherit == null)
					{
						throw new Exception("bundle name not found: " + name);
					}
					return this.inherit.GetEntryByName(name);
				}
				return result;
			}

			/// <summary>
			/// このコレクションに名前を持つ要素があった場合に削除する。ただし、<see cref="inherit"/> に同名の要素がある場合は <see cref="Exception"/> を送出する。
			/// </summary>
			public void RemoveByName(string name)
			{
				BundleNameUtil.CheckBundleName(name);

				// Removing from this layer alone would leave the inherited entry visible, so the
				// call refuses instead.
				if (this.inherit != null && this.inherit.ContainsName(name))
				{
					throw new Exception("entry name found by in inherited: " + name);
				}

				T entry;
				if (!this.entries.TryGetValue(name, out entry))
				{
					throw new Exception("bundle name not found: " + name);
				}
				if (!this.entries.Remove(name))
				{
					throw new InvalidOperationException(
						"failed to remove (bundle name: " + name + ")");
				}

				return;
			}

			/// <summary>
			/// このコレクションに持つ全てのエントリーを <see cref="inherit"/> が持つコレクションに適用する。
			/// <br/>
			/// <see cref="inherit"/> が <see langword="null"/> だった場合は <see cref="InvalidOperationException"/> を送出する。
			/// </summary>
			public void ApplyToParent()
			{
				if (this.inherit == null)
				{
					throw new InvalidOperationException("No inheritance");
				}

				// A shadowing entry made by AddOrUpdateEntry replaces the parent's entry of that
				// name; this layer is emptied afterwards.
				foreach (var pair in this.entries)
				{
					this.inherit.entries[pair.Key] = pair.Value;
				}
				Clear();

				return;
			}

			/// <summary>
			/// このコレクションが持つ値に続けて、<see cref="inherit"/> が持つ値を返す。
			/// </summary>
			public IEnumerable<T> Values
			{
				get
				{
					var inheritValues =
						(inherit != null) ? inherit.Values : Enumerable.Empty<T>();
					// A name shadowed in this layer is listed once, from here.
					return entries.Values.Concat(
						inheritValues.Where(x => !entries.ContainsKey(x.address.bundle)));
				}
			}

			/// <summary>
			/// このコレクションが持つエントリーを全て削除する。
			/// </summary>
			public void Clear()
			{
				this.entries.Clear();
				return;
			}
		}



		private readonly EntryCollection<EagerEntry> eagerEntryCollection;
		private readonly EntryCollection<LazyEntry> lazyEntryCollection;



		/// <summary>
		/// bundle に対して Eager に使用されるエントリーの一覧を取得する。
		/// </summary>
		public IEnumerable<EagerEntry> EagerEntries
		{
			get { return eagerEntryCollection.Values; }
		}

		/// <summary>
		/// bundle に対して Lazy に使用されるエントリーの一覧を取得する。
		/// </summary>
		public IEnumerable<LazyEntry> LazyEntries
		{
			get { return lazyEntryCollection.Values; }
		}



		/// <summary>
		/// 親のカタログが無い新しいカタログのコンストラクター
		/// </summary>
		public EditableBundleCatalog()
		{
			this.eagerEntryCollection = new EntryCollection<EagerEntry>(inherit: null);
			this.lazyEntryCollection = new EntryCollection<LazyEntry>(inherit: null);
			return;
		}

		/// <summary>
		/// 親のカタログ <paramref name="inherit"/> を使用する新しいカタログのコンストラクター
		/// </summary>
		/// <param name="inherit">親のカタログ</param>
		public EditableBundleCatalog(EditableBundleCatalog inherit)
		{
			// The parent's collections are shared, not copied, so later edits to the parent are
			// seen through this catalog.
			this.eagerEntryCollection = new EntryCollection<EagerEntry>(inherit.eagerEntryCollection);
			this.lazyEntryCollection = new EntryCollection<LazyEntry>(inherit.lazyEntryCollection);
			return;
		}



		/// <summary>
		/// <see cref="ScriptableObjects.BundleCatalog"/> から <see cref="EditableBundleCatalog"/> を作る。
		/// </summary>
		public static EditableBundleCatalog FromSerializable(BundleCatalog catalog)
		{
			// The result has no parent, and a duplicate bundle name in the input throws from
			// AddEntry.
			var editableCatalog = new EditableBundleCatalog();

			foreach (var item in catalog.eagerEntries)
			{
				var entry = EagerEntry.FromSerializable(item);
				editableCatalog.eagerEntryCollection.AddEntry(entry);
			}

			foreach (var item in catalog.lazyEntries)
			{
				var entry = LazyEntry.FromSerializable(item);
				editableCatalog.lazyEntryCollection.AddEntry(entry);
			}

			return editableCatalog;
		}

		public static EditableBundleCatalog FromJson(string jsonString)
		{
			var serializable = JsonUtility.FromJson<BundleCatalog>(jsonString);
			return FromSerializable(serializable);
		}

		public BundleCatalog ToSerializable()
		{
			// Sorting by bundle name gives stable output for the same contents, whatever the
			// dictionary order.
			return new BundleCatalog()
			{
				eagerEntries =
					eagerEntryCollection
						.Values
						.OrderBy(x => x.address.bundle)
						.Select(x => x.ToSerializable())
						.ToArray(),

				lazyEntries =
					lazyEntryCollection
						.Values
						.OrderBy(x => x.address.bundle)
						.Select(x => x.ToSerializable())
						.ToArray()
			};
		}

		public string ToJson(bool prettyPrint = false)
		{
			return JsonUtility.ToJson(ToSerializable(), prettyPrint);
		}

		public byte[] ToJsonUTF8Bytes(bool prettyPrint = false)
		{
			string str = this.ToJson(prettyPrint);
			return Encoding.UTF8.GetBytes(str);
		}



		/// <summary>
		/// エントリーを追加する。同じ名前のエントリーがこのカタログに既にあった場合は置き換える。
		/// </summary>
		public void AddOrUpdateEager(EagerEntry entry)
		{
			eagerEntryCollection.AddOrUpdateEntry(entry);
		}

		/// <summary>
		/// エントリーを追加する。同じ名前のエントリーがこのカタログに既にあった場合は置き換える。
		/// </summary>
		public void AddOrUpdateLazy(LazyEntry entry)
		{
			lazyEntryCollection.AddOrUpdateEntry(entry);
		}

		/// <summary>
		/// 指定された名前を使用しているエントリーを返す。
		/// </summary>
		public EagerEntry GetEager(string bundle)
		{
			return eagerEntryCollection.GetEntryByName(bundle);
		}

		/// <summary>
		/// 指定された名前を使用しているエントリーを返す。
		/// </summary>
		public LazyEntry GetLazy(string bundle)
		{
			return lazyEntryCollection.GetEntryByName(bundle);
		}

		/// <summary>
		/// bundle に登録されたエントリーのうち、eager として使われているエントリーを削除する。
		/// <br/>
		/// もし、inherit に同名のエントリがあった場合は<see cref="Exception"/> を送出する。
		/// </summary>
		public void RemoveEager(string bundle)
		{
			eagerEntryCollection.RemoveByName(bundle);
		}

		/// <summary>
		/// bundle に登録されたエントリーのうち、lazy として使われているエントリーを削除する。
		/// <br/>
		/// もし、inherit に同名のエントリがあった場合は<see cref="Exception"/> を送出する。
		/// </summary>
		public void RemoveLazy(string bundle)
		{
			lazyEntryCollection.RemoveByName(bundle);
		}

		/// <summary>
		/// bundle がこのカタログや親のカタログの中に登録されているかを返す。
		/// </summary>
		public bool Contains(string bundle)
		{
			return
				eagerEntryCollection.ContainsName(bundle) || 
				lazyEntryCollection.ContainsName(bundle);
		}

		/// <summary>
		/// bundle がこのカタログや親のカタログの中に eager な bundle として 登録されているかを返す。
		/// </summary>
		/// <exception cref="ArgumentException">bundle が存在しなければこの例外を送出する</exception>
		public bool IsEager(string bundle)
		{
			if (!this.Contains(bundle))
			{
				throw new ArgumentException("No bundle: " + bundle);
			}
			// Contains already ruled out an unknown name, so false here means the bundle is lazy.
			return eagerEntryCollection.ContainsName(bundle);
		}

		/// <summary>
		/// bundle がこのカタログや親のカタログの中に lazy な bundle として 登録されているかを返す。
		/// </summary>
		/// <exception cref="ArgumentException">bundle が存在しなければこの例外を送出する</exception>
		public bool IsLazy(string bundle)
		{
			if (!this.Contains(bundle))
			{
				throw new ArgumentException("No bundle: " + bundle);
			}
			return lazyEntryCollection.ContainsName(bundle);
		}

		/// <summary>
		/// lazy として扱われている bundle を eager に変換する。
		/// <br/>
		/// 既に eager な bundle に対しては何もしない。
		/// </summary>
		/// <exception cref="ArgumentException">bundle が存在しなければこの例外を送出する</exception>
		public void MakeEager(string bundle)
		{
			if (this.IsEager(bundle))
			{
				return;
			}

			// NOTE: LazyEntry から EagerEntry を作る
			var lazyEntry = this.lazyEntryCollection.GetEntryByName(bundle);
			// Only entries made for the built-in lazy loader have a known eager counterpart; other
			// method names throw before anything changes.
			if (lazyEntry.method != "CyveZoLazyBundleLoader")
			{
				throw new InvalidOperationException("Unknown method: " + lazyEntry.method);
			}
			var eagerEntry = new EagerEntry(
				"CyveZoEagerBundleLoader",
				lazyEntry.address, lazyEntry.size);

			// Removal comes first so AddEntry does not see the name twice. It throws if the lazy
			// entry is inherited, leaving the catalog unchanged.
			this.lazyEntryCollection.RemoveByName(bundle);
			this.eagerEntryCollection.AddEntry(eagerEntry);

			return;
		}

		/// <summary>
		/// このインスタンスが持つエントリーを全て削除する。
		/// </summary>
		public void Clear()
		{
			this.eagerEntryCollection.Clear();
			this.lazyEntryCollection.Clear();
			return;
		}

		/// <summary>
		/// このインスタンスが持つ全てのエントリーを親のカタログに適用する。
		/// <br/>
		/// 親のカタログが無い場合は <see cref="InvalidOperationException"/> を送出する。
		/// </summary>
		public void ApplyToParent()
		{
			this.eagerEntryCollection.ApplyToParent();
			this.lazyEntryCollection.ApplyToParent();
			return;
		}
	}
}
