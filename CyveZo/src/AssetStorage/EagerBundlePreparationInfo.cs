/*
 * Summarizes the eager bundles that still need downloading, as pairs of name and approximate size
 * copied into an array at construction. The count and total size are computed from that array on
 * each read; for example, entries of sizes 100 and 250 give a count of 2 and a size of 350.
 */
using System.Collections.Generic;
using System.Linq;

namespace CyveZo.AssetStorage
{
    /// <summary>
    /// 準備が必要な eagerバンドルの概略
    /// </summary>
    public sealed class EagerBundlePreparationInfo
    {
        /// <summary>
        /// まだダウンロードされていないバンドルの一覧
        /// </summary>
        public readonly Entry[] downloadBundles;

        public EagerBundlePreparationInfo(IEnumerable<Entry> downloadBundles)
        {
            this.downloadBundles = downloadBundles.ToArray();
        }

        /// <summary>
        /// 未ダウンロードの個数
        /// </summary>
        public int TotalDownloadCount => downloadBundles.Length;

        /// <summary>
        /// 未ダウンロード分の概算ダウンロードサイズ
        /// </summary>
        public ulong TotalDownloadSize => downloadBundles.Select(entry => entry.size).Aggregate(0uL, (x, y) => x + y);

        public struct Entry
        {
            /// <summary>
            /// 未ダウンロード状態のバンドル名
            /// </summary>
            public readonly string bundle;

            /// <summary>
            /// 概算ダウンロードサイズ
            /// </summary>
            public readonly ulong size;

            /// <summary>
            /// EagerEntry の情報を弱めたもの
            /// bundle 名とダウンロードサイズだけを持つ
            /// </summary>
            public Entry(string bundle, ulong size)
            {
                // Each entry's name must match the bundle-name pattern, or construction throws
                // ArgumentException.
                BundleNameUtil.CheckBundleName(bundle);

                this.bundle = bundle;
                this.size = size;
            }
        }
    }
}
