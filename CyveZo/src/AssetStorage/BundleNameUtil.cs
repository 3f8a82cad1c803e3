using System;
using System.Text.RegularExpressions;

namespace CyveZo.AssetStorage
{
    /// <summary>
    /// AssetBundle の名前に関するユーティリティ群
    /// </summary>
    public static class BundleNameUtil
    {
        // a-z, A-Z, 0-9, '_', '/' の組み合わせ
        static readonly Regex validPathLikePattern = new Regex("^[a-zA-Z0-9_/]+$");

        // a-z, 0-9, '_', '-' の組み合わせ
        static readonly Regex validBundleNamePattern = new Regex("^[a-z0-9_-]+$");

        /// <summary>
        /// 文字列 pathLike を bundle に使える文字列に変換する
        /// 途中に変換に失敗したら例外を吐く
        /// </summary>
        public static string PathLikeToBundleName(string pathLike)
        {
            // path like に変換失敗
            if (!validPathLikePattern.IsMatch(pathLike))
            {
                // Only letters, digits, '_' and '/' are allowed, so no input can ever produce '-'
                // except by conversion.
                throw new InvalidOperationException($"path-like for bundle name ({pathLike}) has invalid pattern");
            }

            // Example: "Hair/Front_A" becomes "hair-front_a", which passes validBundleNamePattern.
            return pathLike
                  .Replace("/", "-")
                  .ToLowerInvariant();
        }

        /// <summary>
        /// 文字列 bundleName が bundle で使える文字列かを確かめる
        /// 使えない場合は例外を吐く
        /// </summary>
        public static void CheckBundleName(string bundleName)
        {
            // Null input throws from Regex.IsMatch as ArgumentNullException, not the
            // ArgumentException below.
            if (!validBundleNamePattern.IsMatch(bundleName))
            {
                throw new ArgumentException($"{nameof(bundleName)} ({bundleName}) is invalid");
            }
        }
    }
}
