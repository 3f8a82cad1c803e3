using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.AssetStorage;
using CyveZo.Common;

namespace CyveZo.DataGenerator.ReproductionKeyTable
{
    /// <summary>
    /// 検証用 CRK と、
    /// Bundle 毎に一意な生成用 CRK を管理する。
    ///
    /// 単一の Bundle に対応した値を取り出しては、使い終えたら
    /// 破棄して問題ないよう API を実装するのが目的。
    /// そのため、取り出した一意な乱数系列オブジェクトはキャッシュしない。
    /// </summary>
    public sealed class ReproductionKeyTable
    {
        /// <summary>
        /// Each bundle name maps to the key that seeds its ID generator, so one bundle gets the
        /// same ID sequence on every run that loads the same saved table.
        /// </summary>
        private readonly Dictionary<string, Guid> _bundles = new Dictionary<string, Guid>();        

        /// <summary>
        /// Bundle に対応した ReproductiveRandomIdGenerator を返す。
        ///
        /// 対応付けられていない場合は新しく生成して保管、対応付けて返す。
        ///
        /// 原子性は保証しない。
        /// (ID 生成失敗の検知に依存する)
        ///
        /// 事前条件:
        /// なし
        /// 
        /// 事後条件:
        /// なし
        /// </summary>
        /// <param name="bundleName"></param>
        /// <returns></returns>
        public ReproductiveRandomIdGenerator GetReproductiveRandomIdGenerator(string bundleName)
        {
            BundleNameUtil.CheckBundleName(bundleName);

            // The first request for a bundle creates and stores a fresh key. Later requests,
            // including ones after a JSON round trip, reuse it.
            if (!_bundles.TryGetValue(bundleName, out Guid reproductionKey))
            {
                reproductionKey = Guid.NewGuid();
                _bundles.Add(bundleName, reproductionKey);
            }
            // A new generator is built on every call and never cached, so two calls for one bundle
            // both start from the start of the same sequence.
            return new ReproductiveRandomIdGenerator(reproductionKey);
        }

        /// <summary>
        /// SerializableReproductionKeyTable に変換する。
        /// </summary>
        /// <returns></returns>
        public SerializableReproductionKeyTable ToSerializable()
        {
            // Entries are sorted by bundle name so the saved JSON does not depend on dictionary
            // order and diffs stay stable between runs.
            return new SerializableReproductionKeyTable(
                _bundles.OrderBy(pair => pair.Key).Select(pair => new SerializableReproductionKeyTable.BundleEntry(pair.Key, pair.Value))
            );
        }

        /// <summary>
        /// JSON string に変換する。
        ///
        /// 事前条件:
        /// なし
        ///
        /// 事後条件:
        /// なし
        /// </summary>
        /// <param name="prettyPrint">
        /// JSON string を整形するか否か。
        /// 既定値は false。</param>
        /// <returns></returns>
        public string ToJson(bool prettyPrint = false)
        {
            return UnityEngine.JsonUtility.ToJson(
                ToSerializable(),
                prettyPrint
            );
        }

        /// <summary>
        /// UTF-8 でエンコードした JSON string として byte の配列に変換する。
        ///
        /// 事前条件:
        /// なし
        ///
        /// 事後条件:
        /// なし
        /// </summary>
        /// <param name="prettyPrint"></param>
        /// <returns></returns>
        public byte[] ToJsonUTF8Bytes(bool prettyPrint = false)
        {
            string jsonString = ToJson(prettyPrint);
            return System.Text.Encoding.UTF8.GetBytes(jsonString);
        }

        /// <summary>
        /// ネストされたコレクションを持つただの struct から Map を持つクラスに変換する。
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static ReproductionKeyTable FromSerializable(SerializableReproductionKeyTable table)
        {
            var reproductionKeyTable = new ReproductionKeyTable();
            // A duplicate bundle name in the input makes Add throw. A key that is not a valid Guid
            // throws from the ReproductionKey getter.
            foreach (var bn in table.bundles)
            {
                reproductionKeyTable._bundles.Add(bn.bundleName, bn.ReproductionKey);
            }
            return reproductionKeyTable;
        }

        /// <summary>
        /// JSON string から ReproductionTable を返す。
        ///
        /// 読み込みに失敗しても assert しないので注意。
        /// </summary>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        public static ReproductionKeyTable FromJson(string jsonString)
        {
            var serializedTable = UnityEngine.JsonUtility.FromJson<SerializableReproductionKeyTable>(jsonString);
            // JsonUtility can yield null for input it cannot read. That case becomes an empty
            // table rather than an error, so a broken file silently loses every stored key.
            if (serializedTable == null)
            {
                serializedTable = new SerializableReproductionKeyTable(Enumerable.Empty<SerializableReproductionKeyTable.BundleEntry>());
            }
            return FromSerializable(serializedTable);
        }
    }
}
