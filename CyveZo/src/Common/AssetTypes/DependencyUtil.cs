/*
 * Collects the ids of an asset and of everything it depends on, directly or transitively, by
 * walking asset headers from storage depth first. The returned set includes the starting id
 * itself.
 */
using System;
using System.Collections.Generic;
using CyveZo.AssetStorage;

namespace CyveZo.Common.AssetTypes
{
    public static class DependencyUtil
    {
        public static HashSet<string> GetAllDependencies(IAssetStorage storage, string id)
        {
            var result = new HashSet<string>();
            GetAllDependenciesAux(storage, id, result);
            return result;
        }
        
        private static void GetAllDependenciesAux(IAssetStorage storage, string id, HashSet<string> result)
        {
            // The set doubles as the visited list, so a shared or cyclic dependency is walked only
            // once and the walk ends.
            if (result.Contains(id))
            {
                return;
            }

            // Added before recursing, so a cycle leading back to this id stops at the check above.
            result.Add(id);

            if (id.EndsWith(".texture.png") || id.EndsWith("MToon"))
            {// 画像テクスチャ, MToonマテリアルは、依存先を持たないので終了
                return;
            }
            var assetHeader = storage.GetAssetHeader(id);
            foreach (var dependency in assetHeader.Dependency)
            {
                GetAllDependenciesAux(storage, dependency, result);
            }
        }
    }
}
