/*
 * Merges the textures of the materials on a GameObject's skinned meshes into shared atlases, one
 * per property in packedTextureList, rewrites each mesh's UVs to point into the atlas, and gives
 * each matching material slot the atlases with its colors baked in. PackTextures hands the
 * material list from PackerUtils.ModifyAllMaterials to PackTexturesInner, which groups materials
 * that canMergeUV accepts. Each group then goes through PackTexturesInnerForEachMaterialGroup.
 * That method calls CreateAtlases, which measures UV ranges, lays out tiles with AtlasPacker and
 * resamples every property into TextureData arrays. It then clones the meshes to remap UVs and
 * assigns the atlases to the materials. The work runs as nested coroutines that yield once per
 * material per property, and atlasCache keeps the results across calls until ClearCache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Experimental.Rendering;
using VRoidStudio.Exporter;
using VRoidStudio.PhotoBooth;
using Xamarin.Forms.Internals;
using Object = UnityEngine.Object;

namespace VRoidStudio.Packer
{
    /// <summary>
    /// テクスチャを連結するクラス
    /// </summary>
    public class TexturePacker
    {
        /// <summary>
        /// Results of CreateAtlases, keyed by object name, maximum size, material names and group
        /// info. A hit reuses the stored tile rects and atlas pixels without resampling, and
        /// entries live until ClearCache.
        /// </summary>
        private readonly Dictionary<AtlasCacheKey, AtlasCacheValue> atlasCache =
            new Dictionary<AtlasCacheKey, AtlasCacheValue>();

        /// <summary>
        /// The order of this table is the index used for the atlases array in CreateAtlases and in
        /// the material assignment loop. For entries with a ColorName, that color is multiplied
        /// into the texels and the material color is then set to white. DefaultColor fills a tile
        /// when a material has no texture for the property; the bump default is the flat
        /// tangent-space normal.
        /// </summary>
        private static readonly PackedTextureListItem[] packedTextureList = {
            new PackedTextureListItem("_MainTex", Color.black, "_Color"),
            new PackedTextureListItem("_ShadeTexture", Color.black, "_ShadeColor"),
            new PackedTextureListItem("_BumpMap", new Color(0.5f, 0.5f, 1f, 1f)),
            new PackedTextureListItem("_EmissionMap", Color.black, "_EmissionColor"),
            new PackedTextureListItem("_OutlineWidthTexture", Color.white),
        };

        /// <summary>
        /// One atlas property: the texture slot to pack, an optional tint color property baked into
        /// it, and the fill color used when the slot is empty.
        /// </summary>
        private readonly struct PackedTextureListItem
        {
            public readonly string TextureName;
            public readonly string ColorName;
            public readonly Color DefaultColor;

            public PackedTextureListItem(string textureName, Color defaultColor, string colorName = null)
            {
                TextureName = textureName;
                ColorName = colorName;
                DefaultColor = defaultColor;
            }
        }

        /// <summary>
        /// Coroutine entry point. It reports 0 progress first and then lets
        /// PackerUtils.ModifyAllMaterials supply the material array that PackTexturesInner groups
        /// and packs.
        /// </summary>
        public IEnumerator PackTextures(GameObject gameObject,
            int maxAtlasSize,
            Action<double> onProgress,
            Func<Material, Material, bool> canMergeUV,
            HashSet<Material> opaqueMaterials
        )
        {
            onProgress(0.0);
            yield return PackerUtils.ModifyAllMaterials(gameObject, materials =>
                PackTexturesInner(gameObject, maxAtlasSize, onProgress, canMergeUV, opaqueMaterials, materials), true);
        }

        /// <summary>
        /// Returns the smallest power of two that is at least value; anything at or below 1 gives
        /// 1. For example, 300 tries 1, 2, …, 256, 512 and returns 512.
        /// </summary>
        private static int LeastPowerOf2(int value)
        {
            if (value <= 1)
            {
                return 1;
            }

            // The candidate is a long so the loop can detect when it no longer fits in an int. For
            // value above 2^30, the candidate 2^31 casts to a negative int, the condition fails,
            // and the method throws OverflowException.
            for (long candidate = 1L; candidate == (int)candidate; candidate *= 2L)
            {
                if (value <= candidate)
                {
                    return (int)candidate;
                }
            }

            throw new OverflowException();
        }

        /// <summary>
        /// Splits the materials into merge groups and packs each group. Grouping is greedy: a
        /// material joins the first group whose key material canMergeUV accepts, which compares it
        /// only with that key and not with the other members. Otherwise it starts a new group keyed
        /// by itself.
        /// </summary>
        private IEnumerator PackTexturesInner(
            GameObject gameObject,
            int maxAtlasSize,
            Action<double> onProgress,
            Func<Material, Material, bool> canMergeUV,
            HashSet<Material> opaqueMaterials,
            Material[] sharedMaterials)
        {
            var combinableMaterials = new Dictionary<Material, List<Material>>();
            // The largest outline width over all materials with outlines. Every group receives
            // this one value, not a maximum taken within the group.
            float maxOutlineWidth = 0.0f;
            foreach (var material in sharedMaterials)
            {
                // An outline width mode of 0 is treated as having no outline, so that material's
                // width never raises the maximum.
                if ((int)material.GetFloat("_OutlineWidthMode") != 0)
                {
                    maxOutlineWidth = Mathf.Max(maxOutlineWidth, material.GetFloat("_OutlineWidth"));
                }

                var needNewGroup = true;
                foreach (var pair in combinableMaterials)
                {
                    if (canMergeUV(pair.Key, material))
                    {
                        pair.Value.Add(material);
                        needNewGroup = false;
                        break;
                    }
                }

                if (needNewGroup)
                {
                    combinableMaterials.Add(material, new List<Material> { material });
                }
            }

            // Progress is mapped so each group takes a share proportional to its size. For
            // example, with 10 materials, 4 already done and a group of 3 at 0.5, the callback
            // reports (4 + 1.5) / 10 = 0.55.
            var doneMaterialCount = 0;
            var totalMaterialCount = sharedMaterials.Length;
            foreach (var materialGroup in combinableMaterials)
            {
                var groupInfo = new GroupInfo { maxOutlineWidth = maxOutlineWidth };
                // Keeps this group's starting count for the callback, because doneMaterialCount is
                // increased once the nested coroutine has finished.
                var doneMaterialCountInner = doneMaterialCount;
                yield return PackTexturesInnerForEachMaterialGroup(
                    gameObject,
                    maxAtlasSize,
                    progress =>
                        onProgress((doneMaterialCountInner + progress * materialGroup.Value.Count) /
                                   totalMaterialCount),
                    opaqueMaterials,
                    materialGroup.Value.ToArray(),
                    groupInfo
                );
                doneMaterialCount += materialGroup.Value.Count;
            }

            // In Print3D mode the processed material array is also handed to Print3D.Materials.
            if (Print3D.IsPrint3D)
            {
                Print3D.Materials = sharedMaterials;
            }
        }

        /// <summary>
        /// Per-group settings that go into the atlas cache key. Equality is exact float comparison
        /// of the outline width.
        /// </summary>
        private struct GroupInfo: IEquatable<GroupInfo>
        {
            public float maxOutlineWidth;

            public bool Equals(GroupInfo other)
            {
                return maxOutlineWidth == other.maxOutlineWidth;
            }

            public override bool Equals(object other)
            {
                if (!(other is GroupInfo)) return false;
                return Equals((GroupInfo)other);
            }

            public override int GetHashCode()
            {
                return maxOutlineWidth.GetHashCode();
            }
        }

        /// <summary>
        /// Builds or fetches the atlases for one group, then changes the scene in two passes: UV
        /// remapping on cloned meshes, followed by texture and color assignment on the renderer
        /// materials.
        /// </summary>
        private IEnumerator PackTexturesInnerForEachMaterialGroup(
            GameObject gameObject,
            int maxAtlasSize,
            Action<double> onProgress,
            HashSet<Material> opaqueMaterials,
            Material[] sharedMaterials,
            GroupInfo groupInfo
        )
        {
            // CreateAtlases returns its result through a callback. The callback replaces this
            // anonymous object, which is how the atlases and tiles get out of the nested
            // coroutine.
            var output = new
            {
                atlases = (TextureData[])null,
                texes = (AtlasCacheValue.Tex[])null,
                groupInfo,
            };
            yield return CreateAtlases(
                gameObject,
                maxAtlasSize,
                onProgress,
                opaqueMaterials,
                sharedMaterials,
                output.groupInfo,
                atlasCacheValue =>
                {
                    output = new
                    {
                        atlases = atlasCacheValue.Atlases,
                        texes = atlasCacheValue.Texes,
                        groupInfo = output.groupInfo,
                    };
                }
            );

            // When no result arrived, the method logs the group and stops before any mesh or
            // material is changed.
            if (output.atlases == null || output.texes == null)
            {
                Debug.LogErrorFormat("Failed to create atlases maxAtlasSize={0} materials={1}", maxAtlasSize,
                    string.Join(" + ", (from m in sharedMaterials select m.name)));
                yield break;
            }

            // First pass: each renderer gets its own copy of its mesh. Only submeshes recorded in
            // a Tex ref, matched by object name and submesh index, are remapped.
            PackerUtils.ForEachSkinnedMeshRenderer(
                gameObject,
                (ref SkinnedMeshRenderer renderer) =>
                {
                    var newMesh = Object.Instantiate(renderer.sharedMesh);
                    var newUV = newMesh.uv;
                    var sharedMats = renderer.sharedMaterials;

                    for (var i = 0; i < sharedMats.Length; i++)
                    {
                        var tex = FindTex(output.texes, renderer.gameObject.name, i);
                        if (tex == null)
                        {
                            continue;
                        }

                        var subMeshIndices = newMesh.GetIndices(i);
                        // A SortedSet removes duplicate indices, so a vertex shared by several
                        // triangles of the submesh is transformed once instead of once per
                        // triangle.
                        var vertices = new SortedSet<int>();
                        foreach (var subMeshIndex in subMeshIndices)
                        {
                            vertices.Add(subMeshIndex);
                        }

                        var offset = tex.data.Offset;
                        var scale = tex.data.Scale;
                        var texRect = tex.rect;
                        foreach (var vertex in vertices)
                        {
                            // u' = rect.x + rect.width * (u * scale.x + offset.x). For a tile
                            // repeated twice with a UV range of -0.5..1, scale is 0.5 and offset
                            // is 0.5, so u = -0.5 maps to rect.x + 0.25 * rect.width and u = 1
                            // maps to the tile's right edge.
                            newUV[vertex].x = texRect.x + texRect.width * (newUV[vertex].x * scale.x + offset.x);
                            newUV[vertex].y = texRect.y + texRect.height * (newUV[vertex].y * scale.y + offset.y);
                        }
                    }

                    newMesh.uv = newUV;
                    renderer.sharedMesh = newMesh;
                });

            // Each atlas becomes a Texture2D only once, and all matching materials share it. Null
            // atlas entries stay null.
            var createdAtlases = new Texture2D[packedTextureList.Length];
            for (var i = 0; i < packedTextureList.Length; i++)
            {
                createdAtlases[i] = output.atlases[i]?.CreateTexture2D();
            }

            // Second pass: renderer.materials gives per-renderer material instances. The slots
            // that were remapped get the atlases, and their tint colors become white because the
            // tints are already baked into the texels.
            PackerUtils.ForEachSkinnedMeshRenderer(
                gameObject,
                (ref SkinnedMeshRenderer renderer) =>
                {
                    var sharedMesh = renderer.sharedMesh;
                    var sharedMats = renderer.sharedMaterials;
                    var mats = renderer.materials;

                    for (var i = 0; i < sharedMats.Length; i++)
                    {
                        if (FindTex(output.texes, renderer.gameObject.name, i) == null)
                        {
                            continue;
                        }

                        for (var j = 0;
                            j < packedTextureList.Length;
                            j++)
                        {
                            // A property whose atlas is null keeps the material's existing
                            // texture.
                            if (packedTextureList[j].TextureName != null && output.atlases[j] != null)
                            {
                                mats[i].SetTexture(packedTextureList[j].TextureName, createdAtlases[j]);
                            }

                            if (packedTextureList[j].ColorName != null)
                            {
                                mats[i].SetColor(packedTextureList[j].ColorName, Color.white);
                            }
                        }

                        // All materials in the group then use the largest width. The outline
                        // texture holds each material's width relative to that maximum: widths 0.2
                        // and 0.5 give texels of 0.4 and 1.0, and 0.4 × 0.5 = 0.2.
                        if (output.groupInfo.maxOutlineWidth > Mathf.Epsilon)
                        {
                            mats[i].SetFloat("_OutlineWidthMode", 1.0f);
                            mats[i].SetFloat("_OutlineWidth", output.groupInfo.maxOutlineWidth);
                        }
                    }

                    // The materials array is written back because the getter returns an array, and
                    // edits to that array alone do not reach the renderer.
                    renderer.materials = mats;
                });
        }

        /// <summary>
        /// Measures how far each material's UVs reach, tiles its textures to cover that range,
        /// packs the tiles into normalized rects and resamples every property into one TextureData
        /// per packedTextureList entry. Results are cached and delivered through onResult.
        /// </summary>
        private IEnumerator CreateAtlases(
            GameObject gameObject,
            int maxAtlasSize,
            Action<double> onProgress,
            HashSet<Material> opaqueMaterials,
            Material[] sharedMaterials,
            GroupInfo groupInfo,
            Action<AtlasCacheValue> onResult
        )
        {
            var output = new
            {
                textureToTexIndex = (Dictionary<Texture, int>)null,
                texes = (AtlasCacheValue.Tex[])null,
            };

            // The key uses names only, so a later call with the same object name, size, material
            // names and group info gets the cached layout without the meshes being looked at
            // again.
            var atlasCacheKey = new AtlasCacheKey(gameObject.name, maxAtlasSize,
                sharedMaterials.Select(m => m.name).ToArray(), groupInfo);
            if (atlasCache.TryGetValue(atlasCacheKey, out var cached))
            {
                Debug.LogFormat("Atlas Cache Hit: {0}", atlasCacheKey);
                onResult(cached);
                yield break;
            }

            Debug.LogFormat("Atlas Cache Miss: {0}", atlasCacheKey);
            foreach (var cacheKey in atlasCache.Keys)
            {
                Debug.LogFormat("Current Atlas Cache: {0}", cacheKey);
            }

            // There is one Tex per material, looked up by main texture. When two materials share a
            // main texture, the dictionary keeps the later index, so refs and rects for both go to
            // that Tex. A null main texture makes the dictionary indexer throw.
            output = new
            {
                textureToTexIndex = new Dictionary<Texture, int>(),
                texes = new AtlasCacheValue.Tex[sharedMaterials.Length],
            };
            for (var i = 0; i < sharedMaterials.Length; i++)
            {
                output.textureToTexIndex[sharedMaterials[i].mainTexture] = i;
                output.texes[i] =
                    new AtlasCacheValue.Tex(new OffsetRepeatedTextureData(sharedMaterials[i].mainTexture));
            }

            // For each submesh that has a material, this takes the UV bounding box of its indices.
            // The box starts at the unit square, so the result always covers 0..1. The box is
            // added to the material's Tex along with a ref to this renderer slot.
            PackerUtils.ForEachSkinnedMeshRenderer(
                gameObject,
                (ref SkinnedMeshRenderer renderer) =>
                {
                    var mesh = renderer.sharedMesh;
                    var subMeshCount = Mathf.Min(mesh.subMeshCount, renderer.sharedMaterials.Length);
                    for (var i = 0; i < subMeshCount; i++)
                    {
                        var uv = mesh.uv;
                        var subMeshIndices = mesh.GetIndices(i);
                        var material = renderer.sharedMaterials[i];
                        // Materials whose name contains "_HAIR" get a one-texel inset on each
                        // side, which makes the tile's border repeat its edge texels.
                        var isHair = material.name.Contains("_HAIR");
                        float minU = 0.0f,
                            minV = 0.0f,
                            maxU = 1.0f,
                            maxV = 1.0f;
                        foreach (var subMeshIndex in subMeshIndices)
                        {
                            var u = uv[subMeshIndex].x;
                            var v = uv[subMeshIndex].y;
                            minU = Mathf.Min(minU, u);
                            minV = Mathf.Min(minV, v);
                            maxU = Mathf.Max(maxU, u);
                            maxV = Mathf.Max(maxV, v);
                        }

                        if (output.textureToTexIndex.TryGetValue(material.mainTexture, out var texIndex))
                        {
                            var materialRef = new AtlasCacheValue.MaterialRef(renderer.gameObject.name, i);
                            output.texes[texIndex].refs.Add(materialRef);

                            var offsetRepeatedTextureData = output.texes[texIndex].data;
                            offsetRepeatedTextureData.AddRect(Rect.MinMaxRect(minU, minV, maxU, maxV));
                            if (isHair)
                            {
                                offsetRepeatedTextureData.Insets = Vector2Int.one;
                            }
                        }
                    }
                });

            // In Print3D mode the atlas takes the size of the first material's main texture.
            // Otherwise it is a square of maxAtlasSize.
            var atlasSize = Print3D.IsPrint3D ? sharedMaterials[0].mainTexture.width : maxAtlasSize;
            var atlasSizeHeight = Print3D.IsPrint3D ? sharedMaterials[0].mainTexture.height : maxAtlasSize;

            // These blank textures only give the packer each tile's tiled size and are destroyed
            // right after packing.
            var texture2Ds = (from x in output.texes
                select new Texture2D(x.data.RepeatedSize.x, x.data.RepeatedSize.y)).ToArray();
            var atlasPacker = new AtlasPacker();
            // The rects are normalized to the packer's own power-of-two square, so each tile is
            // later scaled into whatever pixel size the atlas has.
            var rects = atlasPacker.PackTextures(texture2Ds);
            foreach (var texture2D in texture2Ds)
            {
                Object.Destroy(texture2D);
            }

            for (var i = 0; i < output.texes.Length; i++)
            {
                output.texes[i].rect = rects[i];
            }

            // Atlases are built property by property. An entry stays null when no material
            // contributed to it.
            var atlases = new TextureData[packedTextureList.Length];
            for (var packedTextureListIndex = 0; packedTextureListIndex < packedTextureList.Length;
                packedTextureListIndex++)
            {
                var output2 = new
                {
                    atlas = (TextureData)null,
                    atlasSize = (Vector2Int)default,
                };
                var propertyName = packedTextureList[packedTextureListIndex].TextureName;
                {
                    output2 = new
                    {
                        atlas = output2.atlas,
                        atlasSize = Vector2Int.zero,
                    };
                    // Normal and emission atlases are half size, the outline width atlas is fixed
                    // at 256×256, and every other property uses the full atlas size.
                    switch (propertyName)
                    {
                        case "_BumpMap":
                        case "_EmissionMap":
                            output2 = new
                            {
                                atlas = output2.atlas,
                                atlasSize = new Vector2Int(atlasSize / 2, atlasSizeHeight / 2),
                            };
                            break;
                        case "_OutlineWidthTexture":
                            output2 = new
                            {
                                atlas = output2.atlas,
                                atlasSize = new Vector2Int(256, 256),
                            };
                            break;
                        default:
                            output2 = new
                            {
                                atlas = output2.atlas,
                                atlasSize = new Vector2Int(atlasSize, atlasSizeHeight),
                            };
                            break;
                    }

                    // In Print3D mode the emission atlas stays at full size. The merge at the end
                    // indexes it with the main atlas dimensions, so both must match.
                    if (Print3D.IsPrint3D && propertyName == "_EmissionMap")
                    {
                        output2 = new
                        {
                            atlas = output2.atlas,
                            atlasSize = new Vector2Int(atlasSize, atlasSizeHeight),
                        };
                    }

                    output2 = new
                    {
                        atlas = new TextureData(output2.atlasSize),
                        atlasSize = output2.atlasSize,
                    };
                    var isAnyTextureFound = false;
                    for (var materialIndex = 0; materialIndex < sharedMaterials.Length; materialIndex++)
                    {
                        // Progress covers the properties in equal shares. At property 1 of 5 and
                        // material 2 of 4 it reports (1 + 0.5) / 5 = 0.3, and then yields one
                        // frame.
                        onProgress((packedTextureListIndex + (double)materialIndex / sharedMaterials.Length) /
                                   packedTextureList.Length);
                        yield return null;

                        if (!output.textureToTexIndex.TryGetValue(sharedMaterials[materialIndex].mainTexture,
                            out var texIndex))
                        {
                            continue;
                        }

                        isAnyTextureFound = true;
                        var dstTexture = output.texes[texIndex].data;
                        // The outline property has no tint, so color0 becomes the width relative
                        // to the group maximum (gray) or black when the material has no outline.
                        // Properties with a ColorName use that material color instead.
                        float maxOutlineWidth = groupInfo.maxOutlineWidth;
                        var color0 = Color.white;
                        if (propertyName == "_OutlineWidthTexture")
                        {
                            if ((int)sharedMaterials[materialIndex].GetFloat("_OutlineWidthMode") != 0 &&
                                maxOutlineWidth > Mathf.Epsilon)
                            {
                                var outlineWidth = sharedMaterials[materialIndex].GetFloat("_OutlineWidth") /
                                                   maxOutlineWidth;
                                color0 = new Color(outlineWidth, outlineWidth, outlineWidth, 1.0f);
                            }
                            else
                            {
                                color0 = Color.black;
                            }
                        }

                        if (packedTextureList[packedTextureListIndex].ColorName != null)
                        {
                            color0 = sharedMaterials[materialIndex].GetColor(
                                packedTextureList[packedTextureListIndex].ColorName);
                        }

                        var rect = rects[texIndex];
                        // The tile's normalized rect is truncated to atlas pixels. A rect of (0,
                        // 0.5, 0.5, 0.5) in a 1024 normal atlas gives x 0, y 512 and a 512×512
                        // region.
                        var dstX = (int)(rect.x * output2.atlasSize.x);
                        var dstY = (int)(rect.y * output2.atlasSize.y);
                        var dstWidth = (int)(rect.width * output2.atlasSize.x);
                        var dstHeight = (int)(rect.height * output2.atlasSize.y);
                        var rcpDstWidth = 1.0f / dstWidth;
                        var rcpDstHeight = 1.0f / dstHeight;

                        var texture0 = sharedMaterials[materialIndex].GetTexture(propertyName);
                        // A material without a texture for this property gets its region filled
                        // with DefaultColor times the tint.
                        if (texture0 == null)
                        {
                            var defaultColor = packedTextureList[packedTextureListIndex].DefaultColor * color0;
                            Parallel.For(0, dstHeight, y =>
                            {
                                for (var x = 0; x < dstWidth; x++)
                                {
                                    output2.atlas.Data[(dstY + y) * output2.atlasSize.x + (dstX + x)] = defaultColor;
                                }
                            });
                            continue;
                        }

                        // Materials listed as opaque get alpha of at least 1. Others keep the
                        // sampled alpha.
                        var minAlpha = opaqueMaterials.Contains(sharedMaterials[materialIndex]) ? 1.0f : 0.0f;
                        // The texture is tiled and inset with the layout measured from the main
                        // texture, so every property shares the same UV mapping even when its
                        // resolution differs.
                        var textureData = dstTexture.CreateTextureData(new TextureData(texture0));
                        // The atlas's color space follows the last texture sampled into it.
                        output2.atlas.Linear = textureData.Linear;

                        var srcWidth = textureData.Size.x;
                        var srcHeight = textureData.Size.y;
                        // Bilinear resample from the tiled source into the tile's region, using
                        // pixel centers. For a source of 1024 rows into 512, row 0 samples at 0.5
                        // and averages source rows 0 and 1. Indices are clamped to the last row
                        // and column, and each row writes only its own pixels.
                        Parallel.For(0, dstHeight, y =>
                        {
                            var ys = (y + 0.5f) * rcpDstHeight * srcHeight - 0.5f;
                            var y0 = (int)ys;
                            var yi = Mathf.Min(y0, srcHeight - 1);
                            var yip1 = Mathf.Min(yi + 1, srcHeight - 1);
                            var yf = ys - y0;
                            var yfm1 = 1.0f - yf;
                            var yHalfIndex = yi * srcWidth;
                            var yHalfIndex1 = yip1 * srcWidth;
                            for (var x = 0; x < dstWidth; x++)
                            {
                                var xs = (x + 0.5f) * rcpDstWidth * srcWidth - 0.5f;
                                var x0 = (int)xs;
                                var xi = Mathf.Min(x0, srcWidth - 1);
                                var xip1 = Mathf.Min(xi + 1, srcWidth - 1);
                                var xf = xs - x0;
                                var xfm1 = 1.0f - xf;

                                // bilinear interpolation
                                var color0Texel = textureData.Data[xi + yHalfIndex];
                                var color1Texel = textureData.Data[xi + yHalfIndex1];
                                var color2Texel = textureData.Data[xip1 + yHalfIndex];
                                var color3Texel = textureData.Data[xip1 + yHalfIndex1];
                                var color01Texel = color0Texel * yfm1 + color1Texel * yf;
                                var color23Texel = color2Texel * yfm1 + color3Texel * yf;
                                var colorTexel = color01Texel * xfm1 + color23Texel * xf;

                                var dstIndex = (dstY + y) * output2.atlasSize.x + (dstX + x);
                                colorTexel *= color0;
                                colorTexel.a = Mathf.Max(minAlpha, colorTexel.a);
                                output2.atlas.Data[dstIndex] = colorTexel;
                            }
                        });
                    }

                    // An atlas is stored only when at least one material resolved to a tile.
                    if (isAnyTextureFound)
                    {
                        atlases[packedTextureListIndex] = output2.atlas;
                    }
                }
            }

            // Print3D mode adds the emission RGB into the main atlas and clears the emission atlas
            // to transparent black. Both atlases must exist and have the same size.
            if (Print3D.IsPrint3D)
            {
                var emissionMapIndex =
                    packedTextureList.IndexOf(x => x.TextureName == "_EmissionMap");
                var mainTexIndex =
                    packedTextureList.IndexOf(x => x.TextureName == "_MainTex");
                var srcTexture = atlases[emissionMapIndex];
                var dstTexture = atlases[mainTexIndex];

                Parallel.For(0, dstTexture.Size.y, (int y, ParallelLoopState state) =>
                {
                    var yy = y * dstTexture.Size.x;
                    for (var x = 0; x < dstTexture.Size.x; x++)
                    {
                        var emissionMap = srcTexture.Data[yy + x];

                        var dstIndex = yy + x;
                        dstTexture.Data[dstIndex].r += emissionMap.r;
                        dstTexture.Data[dstIndex].g += emissionMap.g;
                        dstTexture.Data[dstIndex].b += emissionMap.b;

                        srcTexture.Data[dstIndex].r = 0;
                        srcTexture.Data[dstIndex].g = 0;
                        srcTexture.Data[dstIndex].b = 0;
                        srcTexture.Data[dstIndex].a = 0;
                    }
                });
            }

            // The result is stored under its key before it is delivered, so later calls with an
            // equal key skip all of the work above.
            atlasCache[atlasCacheKey] = new AtlasCacheValue(output.texes, atlases);
            onResult(atlasCache[atlasCacheKey]);
        }

        /// <summary>
        /// Drops every cached layout and atlas, so the next pack rebuilds from the current
        /// textures.
        /// </summary>
        public void ClearCache()
        {
            atlasCache.Clear();
        }

        /// <summary>
        /// Returns the first Tex whose refs include this object name and submesh index, or null.
        /// Renderers that share a name share a match.
        /// </summary>
        private static AtlasCacheValue.Tex FindTex(AtlasCacheValue.Tex[] texes, string gameObjectName,
            int subMeshIndex)
        {
            foreach (var tex in texes)
            {
                foreach (var texRef in tex.refs)
                {
                    if (texRef.gameObjectName == gameObjectName && texRef.subMeshIndex == subMeshIndex)
                    {
                        return tex;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Pixel buffer in row-major order, index y * width + x. Linear records whether the data is
        /// to be treated as non-sRGB when it is turned back into a texture.
        /// </summary>
        private class TextureData
        {
            public readonly Vector2Int Size;
            public readonly Color[] Data;
            public bool Linear;

            /// <summary>
            /// Reads pixels from a clone made by VRoidStudioExportUtil.CloneTexture and takes the
            /// color space from the clone's format. The finally block destroys the clone even if
            /// reading the pixels throws.
            /// </summary>
            public TextureData(Texture texture)
            {
                var copied = VRoidStudioExportUtil.CloneTexture(texture);
                Linear = !GraphicsFormatUtility.IsSRGBFormat(copied.graphicsFormat);
                try
                {
                    Size = new Vector2Int(copied.width, copied.height);
                    Data = copied.GetPixels();
                }
                finally
                {
                    Object.DestroyImmediate(copied);
                }
            }

            /// <summary>
            /// Starts as a blank buffer with every pixel transparent black.
            /// </summary>
            public TextureData(Vector2Int size, bool linear = false)
            {
                Size = size;
                Data = new Color[size.x * size.y];
                Linear = linear;
            }

            /// <summary>
            /// Builds a new RGBA32 texture without mipmaps each time it is called, uploads the
            /// pixels and applies them.
            /// </summary>
            public Texture2D CreateTexture2D()
            {
                var created = new Texture2D(Size.x, Size.y, TextureFormat.RGBA32, false, Linear);
                created.SetPixels(Data);
                created.Apply();
                return created;
            }
        }

        /// <summary>
        /// Describes how one main texture is tiled so that UVs outside 0..1 still land on the right
        /// texels inside a single atlas tile. It also gives the scale and offset that map old UVs
        /// into that tile.
        /// </summary>
        private class OffsetRepeatedTextureData
        {
            public readonly TextureData OriginalTextureData;

            /// <summary>
            /// Starts as the unit square, and AddRect only grows it.
            /// </summary>
            private Rect uvRect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);

            /// <summary>
            /// The count of whole tiles needed per axis. UVs from -0.5 to 1.0 give ceil(1) -
            /// floor(-0.5) = 2. Because the rect always contains 0..1, each axis is at least 1.
            /// </summary>
            public Vector2Int Repetition =>
                new Vector2Int(
                    Mathf.CeilToInt(uvRect.max.x) - Mathf.FloorToInt(uvRect.min.x),
                    Mathf.CeilToInt(uvRect.max.y) - Mathf.FloorToInt(uvRect.min.y)
                );

            /// <summary>
            /// The tile count multiplied per component by the texture size. For example, (2, 1)
            /// with a 512×512 texture gives 1024×512.
            /// </summary>
            public Vector2Int RepeatedSize => Repetition * OriginalTextureData.Size;

            public Vector2Int Insets { get; set; } = Vector2Int.zero;

            /// <summary>
            /// Maps a UV in the tiled range into 0..1 of the tile. With no inset, scale.x = 1 /
            /// Repetition.x and offset.x = -floor(min.x) / Repetition.x. With a one-texel inset on
            /// a 100-pixel tile, scale is 0.98 and offset is 0.01, so 0..1 becomes 0.01..0.99.
            /// </summary>
            private void GetScaleAndOffset(
                out Vector2 scale,
                out Vector2 offset)
            {
                var innerWidth = RepeatedSize.x - Insets.x * 2;
                var innerHeight = RepeatedSize.y - Insets.y * 2;
                scale = new Vector2(
                    (float)innerWidth / RepeatedSize.x * OriginalTextureData.Size.x / RepeatedSize.x,
                    (float)innerHeight / RepeatedSize.y * OriginalTextureData.Size.y / RepeatedSize.y
                );
                offset = new Vector2(
                    (float)Insets.x / RepeatedSize.x - Mathf.Floor(uvRect.min.x) / Repetition.x,
                    (float)Insets.y / RepeatedSize.y - Mathf.Floor(uvRect.min.y) / Repetition.y
                );
            }

            public Vector2 Offset
            {
                get
                {
                    GetScaleAndOffset(out var scale, out var offset);
                    return offset;
                }
            }

            public Vector2 Scale
            {
                get
                {
                    GetScaleAndOffset(out var scale, out var offset);
                    return scale;
                }
            }

            /// <summary>
            /// Grows the rect to the union with the new rect.
            /// </summary>
            public void AddRect(Rect rect)
            {
                var minX = Mathf.Min(uvRect.min.x, rect.min.x);
                var minY = Mathf.Min(uvRect.min.y, rect.min.y);
                var maxX = Mathf.Max(uvRect.max.x, rect.max.x);
                var maxY = Mathf.Max(uvRect.max.y, rect.max.y);
                uvRect = Rect.MinMaxRect(minX, minY, maxX, maxY);
            }

            /// <summary>
            /// Reads the texture's pixels right away, so the tile layout always refers to the main
            /// texture's size.
            /// </summary>
            public OffsetRepeatedTextureData(Texture texture)
            {
                OriginalTextureData = new TextureData(texture);
            }

            public Texture2D CreateTexture2D()
            {
                return CreateTextureData().CreateTexture2D();
            }

            public Texture2D CreateTexture2D(TextureData textureData)
            {
                return CreateTextureData(textureData).CreateTexture2D();
            }

            public TextureData CreateTextureData()
            {
                return CreateTextureData(OriginalTextureData);
            }

            /// <summary>
            /// Returns the given instance itself when no tiling or inset is needed. Otherwise it
            /// builds a buffer of RepeatedSize pixels by reversing the UV mapping for each pixel
            /// and sampling the source with wrap-around.
            /// </summary>
            public TextureData CreateTextureData(TextureData textureData)
            {
                if (Repetition == Vector2Int.one && Insets == Vector2Int.zero)
                {
                    return textureData;
                }

                var width = RepeatedSize.x;
                var height = RepeatedSize.y;
                var origWidth = textureData.Size.x;
                var origHeight = textureData.Size.y;
                var repetitionX = Repetition.x;
                var repetitionY = Repetition.y;
                var offset = Offset;
                var scale = Scale;
                var atlas = new TextureData(new Vector2Int(width, height), textureData.Linear);

                var colors = atlas.Data;
                float rcpWidth = 1.0f / width;
                float rcpHeight = 1.0f / height;
                float rcpScaleX = 1.0f / scale.x;
                float rcpScaleY = 1.0f / scale.y;
                Parallel.For(0, height, (int y, ParallelLoopState state) =>
                {
                    for (var x = 0; x < width; x++)
                    {
                        // テクスチャ座標
                        var u = (x + 0.5f) * rcpWidth;
                        var v = (y + 0.5f) * rcpHeight;
                        // This inverts the UV mapping and shifts the result to tile units starting
                        // at the grid's lower corner. Inset border pixels fall outside
                        // 0..repetition and are clamped to the edge, which copies the edge texels.
                        var us = Mathf.Clamp((u - offset.x) * rcpScaleX - Mathf.Floor(uvRect.min.x), 0.0f, repetitionX);
                        var vs = Mathf.Clamp((v - offset.y) * rcpScaleY - Mathf.Floor(uvRect.min.y), 0.0f, repetitionY);

                        // ピクセル座標は左下端が(0, 0)
                        var xs = (us * origWidth - 0.5f);
                        var ys = (vs * origHeight - 0.5f);

                        var xi = Mathf.Clamp(Mathf.FloorToInt(xs), 0, width - 1);
                        var yi = Mathf.Clamp(Mathf.FloorToInt(ys), 0, height - 1);
                        var xf = xs - Mathf.Floor(xs);
                        var yf = ys - Mathf.Floor(ys);
                        var xfm1 = 1.0f - xf;
                        var yfm1 = 1.0f - yf;
                        // Source indices wrap by modulo, so samples across a tile seam mix in
                        // texels from the opposite edge, just as repeated texturing would.
                        var yIndex0 = (yi % origHeight) * origWidth;
                        var yIndex1 = ((yi + 1) % origHeight) * origWidth;
                        var xIndex0 = xi % origWidth;
                        var xIndex1 = (xi + 1) % origWidth;
                        var color00 = textureData.Data[yIndex0 + xIndex0];
                        var color01 = textureData.Data[yIndex1 + xIndex0];
                        var color10 = textureData.Data[yIndex0 + xIndex1];
                        var color11 = textureData.Data[yIndex1 + xIndex1];
                        var color0 = color00 * yfm1 + color01 * yf;
                        var color1 = color10 * yfm1 + color11 * yf;
                        colors[y * width + x] = color0 * xfm1 + color1 * xf;
                    }
                });
                return atlas;
            }
        }

        /// <summary>
        /// Identifies one cached atlas build. Equals compares the object name, the maximum size and
        /// the material-name sequence in order.
        /// </summary>
        private class AtlasCacheKey
        {
            private readonly string gameObjectName;
            private readonly int maxAtlasSize;
            private readonly string[] materialNames;
            private readonly GroupInfo groupInfo;

            public AtlasCacheKey(string gameObjectName, int maxAtlasSize, string[] materialNames, GroupInfo groupInfo)
            {
                this.gameObjectName = gameObjectName;
                this.maxAtlasSize = maxAtlasSize;
                this.materialNames = materialNames;
                this.groupInfo = groupInfo;
            }

            public override bool Equals(object otherObject)
            {
                if (!(otherObject is AtlasCacheKey otherAtlasCacheKey))
                {
                    return false;
                }

                return gameObjectName.Equals(otherAtlasCacheKey.gameObjectName)
                       && maxAtlasSize.Equals(otherAtlasCacheKey.maxAtlasSize)
                       && materialNames.SequenceEqual(otherAtlasCacheKey.materialNames)
                       && groupInfo.Equals(groupInfo);
            }

            public override int GetHashCode()
            {
                // The material names are combined with XOR, so their order does not change the
                // hash, and a name that appears twice cancels out.
                return gameObjectName.GetHashCode() ^
                       maxAtlasSize.GetHashCode() ^
                       materialNames.Aggregate(
                           0,
                           (hashCode, materialName) => hashCode ^ materialName.GetHashCode()
                       ) ^
                       groupInfo.GetHashCode();
            }

            /// <summary>
            /// Used in the cache hit, miss and listing logs.
            /// </summary>
            public override string ToString()
            {
                return GetHashCode().ToString() + " " + gameObjectName + " " + maxAtlasSize.ToString() + " " +
                       string.Join(",", materialNames);
            }
        }

        /// <summary>
        /// Cached result: the tiles with their packed rects and refs, plus one atlas per
        /// packedTextureList index, where null means the property was not built.
        /// </summary>
        private class AtlasCacheValue
        {
            public readonly Tex[] Texes;
            public readonly TextureData[] Atlases;

            public AtlasCacheValue(Tex[] texes, TextureData[] atlases)
            {
                Texes = texes;
                Atlases = atlases;
            }

            /// <summary>
            /// Identifies one material slot as a renderer's object name and submesh index.
            /// </summary>
            public class MaterialRef
            {
                public string gameObjectName;
                public int subMeshIndex;

                public MaterialRef(string gameObjectName, int subMeshIndex)
                {
                    this.gameObjectName = gameObjectName;
                    this.subMeshIndex = subMeshIndex;
                }
            }

            /// <summary>
            /// One material's tile. rect is the normalized atlas rectangle and stays zero until
            /// packing.
            /// </summary>
            public class Tex
            {
                public Rect rect;
                public OffsetRepeatedTextureData data;
                public List<MaterialRef> refs;

                public Tex(OffsetRepeatedTextureData data)
                {
                    rect = Rect.zero;
                    this.data = data;
                    refs = new List<MaterialRef>();
                }
            }
        }

        private class AtlasPacker
        {
            /// <summary>
            /// テクスチャを正方形のアトラスに詰め、元の順序で各テクスチャのUV矩形を返します。
            /// 収まらない場合は一辺のサイズを2倍にして詰め直します。
            /// </summary>
            public Rect[] PackTextures(Texture2D[] texture2Ds, int minSize = 1)
            {
                // Textures are sorted by largest side before packing, while originalOrder maps
                // each instance back to its input index for the result.
                var sortedTextures = new Texture2D[texture2Ds.Length];

                var originalOrder = new Dictionary<Texture2D, int>();
                for (var i = 0; i < texture2Ds.Length; i++)
                {
                    originalOrder[texture2Ds[i]] = i;
                }

                Array.Copy(texture2Ds, sortedTextures, texture2Ds.Length);
                Array.Sort(sortedTextures, new TextureComparer());

                Node root = null;
                var isSuccess = false;
                // The square starts at minSize, with at least 1, and doubles after each failed
                // attempt; every attempt rebuilds the tree from scratch. Two 1024 tiles first fit
                // at 2048.
                var target = minSize < 1 ? 1 : minSize;
                while (!isSuccess)
                {
                    root = new Node(0, 0, target, target);

                    isSuccess = true;
                    foreach (var texture in sortedTextures)
                    {
                        isSuccess = root.Insert(texture);
                        if (!isSuccess)
                        {
                            target *= 2;
                            break;
                        }
                    }
                }

                // The final square size normalizes the rects, so each rect lies within 0..1.
                return root.GetUVs(texture2Ds.Length, target, originalOrder);
            }

            /// <summary>
            /// Sorts in descending order by larger side, so a 512×256 texture comes before a
            /// 300×300 one.
            /// </summary>
            private class TextureComparer : IComparer<Texture2D>
            {
                public int Compare(Texture2D x, Texture2D y)
                {
                    return Math.Max(y.height, y.width).CompareTo(Math.Max(x.height, x.width));
                }
            }

            /// <summary>
            /// Node of a binary tree of free rectangles. An unused node is free space, and a used
            /// node holds one texture and two leftover regions.
            /// </summary>
            private class Node
            {
                private Node _childUp;
                private Node _childRight;
                private Texture2D _texture2D;

                private bool _used;

                private readonly int x;
                private readonly int y;
                private readonly int w;
                private readonly int h;


                public Node(int x, int y, int w, int h)
                {
                    this.x = x;
                    this.y = y;
                    this.w = w;
                    this.h = h;
                }

                public override string ToString()
                {
                    return string.Format(
                        "{{ \"texture\": \"{0}\", \"size\": [{1}, {2}, {3}, {4}] , \"right\": {5}, \"up\": {6} }}",
                        _texture2D != null ? _texture2D.name : "null", x, y, w, h,
                        _childRight != null ? _childRight.ToString() : "null",
                        _childUp != null ? _childUp.ToString() : "null");
                }

                /// <summary>
                /// Places the texture at the lower-left corner of the first fitting free node.
                /// _childRight becomes the full-width strip above it and _childUp the strip to its
                /// right with the texture's height. In a 2048 node, a 1024×512 texture leaves (0,
                /// 512, 2048, 1536) and (1024, 0, 1024, 512).
                /// </summary>
                public bool Insert(Texture2D t)
                {
                    var dst = FindDestination(t);
                    if (dst == null)
                    {
                        return false;
                    }

                    dst._childRight = new Node(dst.x, dst.y + t.height, dst.w, dst.h - t.height);
                    dst._childUp = new Node(dst.x + t.width, dst.y, dst.w - t.width, t.height);
                    dst._used = true;
                    dst._texture2D = t;
                    return true;
                }

                /// <summary>
                /// Depth-first search that tries the _childRight subtree before the _childUp
                /// subtree. An unused node accepts the texture only if both sides fit, and textures
                /// are never rotated.
                /// </summary>
                private Node FindDestination(Texture2D t)
                {
                    if (_used)
                    {
                        var node = _childRight.FindDestination(t);
                        if (node != null) return node;
                        node = _childUp.FindDestination(t);
                        if (node != null) return node;
                        return null;
                    }
                    else
                    {
                        return w >= t.width && h >= t.height ? this : null;
                    }
                }

                /// <summary>
                /// Walks the tree and writes each placed texture's rect divided by rootSize at its
                /// original index. A 1024 tile at (0, 1024) in a 2048 square becomes (0, 0.5, 0.5,
                /// 0.5).
                /// </summary>
                public Rect[] GetUVs(int count, float rootSize, Dictionary<Texture2D, int> originalOrder)
                {
                    Rect[] Recursion(Node node, Rect[] acc)
                    {
                        if (node._texture2D == null)
                        {
                            return acc;
                        }

                        acc[originalOrder[node._texture2D]] = new Rect(
                            (float)node.x / rootSize,
                            (float)node.y / rootSize,
                            node._texture2D.width / rootSize,
                            node._texture2D.height / rootSize
                        );

                        if (node._childRight != null)
                        {
                            Recursion(node._childRight, acc);
                        }

                        if (node._childUp != null)
                        {
                            Recursion(node._childUp, acc);
                        }

                        return acc;
                    }

                    var rects = new Rect[count];
                    return Recursion(this, rects);
                }
            }
        }
    }
}
