/*
 * Loads model data stored as Unity TextAsset resources under one fixed folder and returns it
 * either parsed as JSON or as raw bytes. Each typed getter checks that the id ends in its own
 * suffix, then defers to GetAsset. GetAsset prefixes the folder, loads the text with a one-minute
 * timeout through ResourcesUtil and parses it. GetBytes follows the same load path without a
 * suffix check or parsing. The class holds no mutable state.
 */
using System;
using UnityEngine;
using CyveZo.Common.Json;

namespace CyveZo.Common.VRoidFileModelData.Beta
{
    /// <summary>
    /// パーツやマテリアルなど色々な資産のデータの格納庫。
    /// 試験的な実装であり、公式でサポートされる保証はありません。
    /// </summary>
    public static class BetaAssetStorage
    {
        /// <summary>
        /// Every resource path is this prefix plus the caller's id, e.g. "x.part" loads
        /// "CyveZo/060_Model/x.part".
        /// </summary>
        private const string basePath = "CyveZo/060_Model/";
        /// <summary>
        /// Passed to every load, JSON or binary; what happens when it elapses is up to
        /// ResourcesUtil.
        /// </summary>
        private static readonly TimeSpan timeout = TimeSpan.FromMinutes(1);

        /// <summary>
        /// Shared by the six suffix-checked getters, so they differ only in the suffix they accept.
        /// </summary>
        private static JsonObject GetAsset(string id)
        {
            var path = basePath + id;
            // Despite its name, this variable holds the asset's raw text; parsing happens on the
            // next line.
            var jsonObject = ResourcesUtil.LoadAndConvertInAnyThread(path, timeout,
                (TextAsset asset) => asset.text);
            // FromJson<object> gives an untyped tree that JsonObject wraps for key and index
            // access.
            return new JsonObject(JSONParser.FromJson<object>(jsonObject));
        }

        /// <summary>
        /// 表情データを取得します。
        /// </summary>
        /// <param name="id">".blendshapevalueset"で終わるID</param>
        /// <returns>JSONオブジェクトで表した表情データ</returns>
        public static JsonObject GetBlendShapeValueSet(string id)
        {
            // EndsWith here is case-sensitive, so "face.BlendShapeValueSet" is rejected, and a
            // null id throws NullReferenceException before any load. The same check repeats in
            // each getter below.
            if (!id.EndsWith(".blendshapevalueset")) {
                throw new ArgumentException("id doesn't have valid postfix");
            }
            return GetAsset(id);
        }

        /// <summary>
        /// マテリアルのデータを取得します。
        /// </summary>
        /// <param name="id">".material"で終わるID</param>
        /// <returns>JSONオブジェクトで表したマテリアルのデータ</returns>
        public static JsonObject GetMaterial(string id)
        {
            if (!id.EndsWith(".material")) {
                throw new ArgumentException("id doesn't have valid postfix");
            }
            return GetAsset(id);
        }
        
        /// <summary>
        /// パーツのデータを取得します。
        /// </summary>
        /// <param name="id">".part"で終わるID</param>
        /// <returns>JSONオブジェクトで表したパーツのデータ</returns>
        public static JsonObject GetPart(string id)
        {
            // For example, "hair.part" loads "CyveZo/060_Model/hair.part", while "hair.material"
            // throws here without touching resources.
            if (!id.EndsWith(".part")) {
                throw new ArgumentException("id doesn't have valid postfix");
            }
            return GetAsset(id);
        }
        
        /// <summary>
        /// PartGroupのデータを取得します。
        /// </summary>
        /// <param name="id">".partgroup"で終わるID</param>
        /// <returns>JSONオブジェクトで表したPartGroupのデータ</returns>
        public static JsonObject GetPartGroup(string id)
        {
            if (!id.EndsWith(".partgroup")) {
                throw new ArgumentException("id doesn't have valid postfix");
            }
            return GetAsset(id);
        }
        
        /// <summary>
        /// 外装の着こなしを構成するソースのデータを取得します。
        /// </summary>
        /// <param name="id">".sharedrecipe"で終わるID</param>
        /// <returns>JSONオブジェクトで表した外装の着こなしを構成するソースのデータ</returns>
        public static JsonObject GetSharedRecipe(string id)
        {
            if (!id.EndsWith(".sharedrecipe")) {
                throw new ArgumentException("id doesn't have valid postfix");
            }
            return GetAsset(id);
        }

        /// <summary>
        /// テクスチャのデータを取得します。
        /// </summary>
        /// <param name="id">".texture"で終わるID</param>
        /// <returns>JSONオブジェクトで表したテクスチャのデータ</returns>
        public static JsonObject GetTexture(string id)
        {
            if (!id.EndsWith(".texture")) {
                throw new ArgumentException("id doesn't have valid postfix");
            }
            return GetAsset(id);
        }
        
        /// <summary>
        /// バイナリーデータを取得します。
        /// </summary>
        /// <returns>バイナリーデータ</returns>
        public static byte[] GetBytes(string id)
        {
            // No suffix is required, and the TextAsset's bytes are returned unparsed.
            var path = basePath + id;
            return ResourcesUtil.LoadAndConvertInAnyThread(path, timeout,
                (TextAsset asset) => asset.bytes);
        }
    }
}
