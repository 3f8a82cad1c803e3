/*
 * Creates and updates Unity materials from material state, one cached material per cache id. On
 * first sight of an id it creates a material with the shader named by the state; whenever the
 * state's revision is newer than the cached one, it rewrites name, render queue, keywords and all
 * parameters. Each call marks the id as accessed so the build cleanup keeps the material.
 */
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using UnityEngine;
using CyveZo.Common.ScriptableObjects;

namespace CyveZo.ModelIR.Builder.Unity.Utils
{
    public static class MaterialBuildUtil
    {
        /// <summary>
        /// Static, so the name-to-id map is shared by all builds for the life of the process.
        /// </summary>
        private static Dictionary<string, int> s_shaderPropertyIdCache = new Dictionary<string, int>();
        private static int GetShaderPropertyId(string name)
        {
            if(s_shaderPropertyIdCache.TryGetValue(name, out int result))
            {
                return result;
            }

            var id = Shader.PropertyToID(name);
            s_shaderPropertyIdCache.Add(name, id);
            return id;
        }

        /// <summary>
        /// updated tells the caller whether the returned material was created or rewritten in this
        /// call.
        /// </summary>
        public static Material Build(BuildCache buildCache, AccessedCacheList accessedCacheList, ShaderLibrary shaderLibrary, Context.State.IMaterialState materialState, out bool updated)
        {
            updated = false;

            // The shader is picked only here; later calls with the same cache id keep that shader.
            if (!buildCache.MaterialBuildCaches.TryGetValue(materialState.CacheId, out var materialBuildCache))
            {
                materialBuildCache = new MaterialBuildCache();
                buildCache.MaterialBuildCaches.Add(materialState.CacheId, materialBuildCache);

                var shaderEntry = shaderLibrary.GetEntryByName(materialState.GetShaderId());

                var cachedMaterial = new Material(shaderEntry.shader);

                // A new entry starts at revision 0, so a state at revision 0 creates the material
                // but leaves its parameters unset, while updated is still true.
                materialBuildCache.Revision = 0;
                materialBuildCache.CachedMaterial = cachedMaterial;
                materialBuildCache.ShaderEntry = shaderEntry;
                updated = true;
            }

            accessedCacheList.MaterialBuildCaches.Add(materialState.CacheId);

            // Example: cached revision 2 and state revision 5, so every parameter is rewritten and
            // the cache records 5; a later call at revision 5 skips this block and returns the
            // same material with updated false.
            if (materialBuildCache.Revision < materialState.Revision)
            {
                var cachedMaterial = materialBuildCache.CachedMaterial;
                var shaderEntry = materialBuildCache.ShaderEntry;

                cachedMaterial.name = materialState.GetName();
                cachedMaterial.renderQueue = materialState.GetRenderQueue();
                // Replaces the whole keyword set rather than adding to it.
                cachedMaterial.shaderKeywords = materialState.GetShaderKeywords();

                // Parameters are only set, never cleared, so a property dropped from the state
                // keeps its previous value on the material.
                SetColorArrays(cachedMaterial, materialState, shaderEntry);
                SetFloatArrays(cachedMaterial, materialState, shaderEntry);
                SetMatrixArrays(cachedMaterial, materialState, shaderEntry);
                SetTextures(cachedMaterial, materialState, shaderEntry);
                SetVectorArrays(cachedMaterial, materialState, shaderEntry);

                // Runs after all properties are written so the MToon validation sees the final
                // values.
                if(cachedMaterial.shader.name == "VRM/MToon")
                {
                    MToon.Utils.ValidateProperties(cachedMaterial, false);
                }

                // Recorded only after every write above finishes; an exception leaves the old
                // revision so the next build retries.
                materialBuildCache.Revision = materialState.Revision;
                updated = true;
            }

            return materialBuildCache.CachedMaterial;
        }

        private static void SetColorArrays(Material material, Context.State.IMaterialState materialState, ShaderLibrary.Entry shaderEntry)
        {
            foreach(var pair in materialState.GetColorParameters())
            {
                // Parameters the shader entry does not define are skipped; the stored property id
                // avoids a name lookup for each set.
                if(shaderEntry.PropertyDefinitionTable.TryGetValue(pair.Key, out var def))
                {
                    material.SetColor(def.Id, pair.Value);
                }
            }
        }

        private static void SetFloatArrays(Material material, Context.State.IMaterialState materialState, ShaderLibrary.Entry shaderEntry)
        {
            foreach(var pair in materialState.GetFloatParameters())
            {
                if(shaderEntry.PropertyDefinitionTable.TryGetValue(pair.Key, out var def))
                {
                    material.SetFloat(def.Id, pair.Value);
                }
            }
        }

        private static void SetMatrixArrays(Material material, Context.State.IMaterialState materialState, ShaderLibrary.Entry shaderEntry)
        {
            foreach(var pair in materialState.GetMatrixParameters())
            {
                if(shaderEntry.PropertyDefinitionTable.TryGetValue(pair.Key, out var def))
                {
                    material.SetMatrix(def.Id, pair.Value);
                }
            }
        }

        private static void SetTextures(Material material, Context.State.IMaterialState materialState, ShaderLibrary.Entry shaderEntry)
        {
            foreach(var pair in materialState.GetTextureParameters())
            {
                if(shaderEntry.PropertyDefinitionTable.TryGetValue(pair.Key, out var def))
                {
                    var textureState = pair.Value;
                    // Offset and scale are written together with the texture for each property.
                    material.SetTexture(def.Id, textureState.GetTexture());
                    material.SetTextureOffset(def.Id, textureState.GetTextureOffset());
                    material.SetTextureScale(def.Id, textureState.GetTextureScale());
                }
            }
        }

        private static void SetVectorArrays(Material material, Context.State.IMaterialState materialState, ShaderLibrary.Entry shaderEntry)
        {
            foreach(var pair in materialState.GetVectorParameters())
            {
                if(shaderEntry.PropertyDefinitionTable.TryGetValue(pair.Key, out var def))
                {
                    material.SetVector(def.Id, pair.Value);
                }
            }
        }
    }
}
