/*
 * Removes unreferenced entries from a SpecificCollection by mark and sweep. Run first walks the
 * roots (material parameter overrides, textures with a merge key, hair groups, hair bone groups,
 * global textures and part overrides) and records every reachable id in one set per value kind.
 * Textures and images are followed further into their images, modifiers and blobs. Each sweep step
 * then deletes every entry in its store whose key was not recorded. The visited sets are the only
 * state shared between the two phases, so marking must finish before any sweep begins.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.Types;

namespace CyveZo.Common.SpecificTypes
{

    /// <summary>
    /// The visited sets are never cleared, so calling Run a second time on the same object also
    /// keeps ids that were reachable during the first call.
    /// </summary>
    public sealed class GarbageCollector
    {
        private readonly SpecificCollection collection;

        /// <summary>
        /// There is one set per value kind, so equal id strings in different stores never keep each
        /// other alive; a set only grows during Mark and is only read during Sweep.
        /// </summary>
        private readonly HashSet<string> visitedAdditionalSkeletons = new HashSet<string>();
        private readonly HashSet<string> visitedBlobs = new HashSet<string>();
        private readonly HashSet<string> visitedCurves = new HashSet<string>();
        private readonly HashSet<string> visitedColors = new HashSet<string>();
        private readonly HashSet<string> visitedFloats = new HashSet<string>();
        private readonly HashSet<string> visitedMatrices = new HashSet<string>();
        private readonly HashSet<string> visitedVectors = new HashSet<string>();
        private readonly HashSet<string> visitedTextures = new HashSet<string>();
        private readonly HashSet<string> visitedImages = new HashSet<string>();
        private readonly HashSet<string> visitedBools = new HashSet<string>();

        public GarbageCollector(SpecificCollection collection)
        {
            this.collection = collection;
        }

        /// <summary>
        /// If any Mark step throws on an unknown enum value, Sweep never runs and nothing is
        /// removed from the collection.
        /// </summary>
        public void Run()
        {
            Mark();
            Sweep();
        }

        /// <summary>
        /// The order of the root steps does not change the result, because every mark is an
        /// idempotent set insert; textures and images use the same insert to guard their recursion.
        /// </summary>
        private void Mark()
        {
            MarkRootMaterials();
            MarkRootTextures();
            MarkRootBrushHairGroups();
            MarkRootProceduralHairGroups();
            MarkRootHairBoneGroups();
            MarkRootGlobal();
            MarkRootParts();
        }

        /// <summary>
        /// Each sweep step decides only from its own visited set, so the steps can run in any order
        /// relative to one another.
        /// </summary>
        private void Sweep()
        {
            SweepAdditionalSkeletons();
            SweepBlobs();
            SweepCurves();
            SweepColors();
            SweepFloats();
            SweepMatrices();
            SweepVectors();
            SweepTextures();
            SweepImages();
            SweepBools();
        }

        /// <summary>
        /// Only parameters whose status is Override hold a value id; any other status references
        /// nothing here, so the value it used before becomes collectable.
        /// </summary>
        private void MarkRootMaterials()
        {
            foreach (var material in collection.Common.Materials.Values)
            {
                foreach (var parameterOverride in material.ColorOverrideParameters.Values)
                {
                    if (parameterOverride.Status == NonRemovableOverrideStatus.Override)
                    {
                        MarkColor(parameterOverride.OverrideWithDisableFlag.OverrideValueId);
                        // The disable flag is optional, so a null id is skipped and no mark is
                        // stored for it.
                        if (parameterOverride.OverrideWithDisableFlag.DisableValueId != null)
                        {
                            MarkBool(parameterOverride.OverrideWithDisableFlag.DisableValueId);
                        }
                    }
                }

                foreach (var parameterOverride in material.FloatOverrideParameters.Values)
                {
                    if (parameterOverride.Status == NonRemovableOverrideStatus.Override)
                    {
                        MarkFloat(parameterOverride.OverrideWithDisableFlag.OverrideValueId);
                        if (parameterOverride.OverrideWithDisableFlag.DisableValueId != null)
                        {
                            MarkBool(parameterOverride.OverrideWithDisableFlag.DisableValueId);
                        }
                    }
                }

                foreach (var parameterOverride in material.MatrixOverrideParameters.Values)
                {
                    if (parameterOverride.Status == NonRemovableOverrideStatus.Override)
                    {
                        MarkMatrix(parameterOverride.OverrideWithDisableFlag.OverrideValueId);
                        if (parameterOverride.OverrideWithDisableFlag.DisableValueId != null)
                        {
                            MarkBool(parameterOverride.OverrideWithDisableFlag.DisableValueId);
                        }
                    }
                }

                // Texture parameters use a different status enum; only SpecificOverride points at
                // a common texture, and MarkTexture then also walks that texture's images, colors
                // and flags.
                foreach (var parameterOverride in material.TextureOverrideParameters.Values)
                {
                    if (parameterOverride.Status ==
                        TextureParameterOverrideStatus.SpecificOverride)
                    {
                        MarkTexture(parameterOverride.SpecificOverrideId);
                    }
                }

                foreach (var parameterOverride in material.VectorOverrideParameters.Values)
                {
                    if (parameterOverride.Status == NonRemovableOverrideStatus.Override)
                    {
                        MarkVector(parameterOverride.OverrideWithDisableFlag.OverrideValueId);
                        if (parameterOverride.OverrideWithDisableFlag.DisableValueId != null)
                        {
                            MarkBool(parameterOverride.OverrideWithDisableFlag.DisableValueId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A non-empty MergeKey makes a common texture a root by itself; a texture with a null or
        /// empty key survives only if a material override reaches it.
        /// </summary>
        private void MarkRootTextures()
        {
            foreach (var texture in collection.Common.Textures.Values)
            {
                if (!string.IsNullOrEmpty(texture.MergeKey))
                {
                    MarkTexture(texture.Id);
                }
            }
        }

        /// <summary>
        /// The group's own width curve is marked unconditionally, while each strand's curve id is
        /// marked only when it is set; strands sit two levels down, inside each child of the group.
        /// </summary>
        private void MarkRootBrushHairGroups()
        {
            foreach (var brushHairGroup in collection.Addition.Hair.BrushHairGroups)
            {
                MarkCurve(brushHairGroup.ParameterSet.HairParameterSet.HairWidthCurveId);
                foreach (var brushHairGroulet in brushHairGroup.Children)
                {
                    foreach (var brushHair in brushHairGroulet.Strands)
                    {
                        var curveId =
                            brushHair.ParameterSet.HairParameterSet.HairWidthCurveId;
                        if (curveId != null)
                        {
                            MarkCurve(curveId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This follows the brush hair pattern with one level of children: the group's curve is
        /// always marked, and each child's curve only when it is non-null.
        /// </summary>
        private void MarkRootProceduralHairGroups()
        {
            foreach (var proceduralHairGroup in collection.Addition.Hair
                .ProceduralHairGroups)
            {
                MarkCurve(proceduralHairGroup.ParameterSet.HairParameterSet.HairWidthCurveId);
                foreach (var proceduralHair in proceduralHairGroup.Children)
                {
                    var curveId = proceduralHair.ParameterSet.HairParameterSet.HairWidthCurveId;
                    if (curveId != null)
                    {
                        MarkCurve(curveId);
                    }
                }
            }
        }

        /// <summary>
        /// Every hair bone group keeps its additional skeleton; skeletons that no group references
        /// are removed by SweepAdditionalSkeletons.
        /// </summary>
        private void MarkRootHairBoneGroups()
        {
            foreach (var hairBoneGroup in collection.Addition.Hair.HairBoneGroups.Values)
            {
                MarkAdditionalSkeleton(hairBoneGroup.AdditionalSkeletonId);
            }
        }

        /// <summary>
        /// Global textures are walked directly through MarkTextureBody and never enter
        /// visitedTextures, which only covers Common.Textures; this keeps the images, colors and
        /// flags they use.
        /// </summary>
        private void MarkRootGlobal()
        {
            foreach (var texture in collection.Global.Textures.Values)
            {
                MarkTextureBody(texture);
            }
        }

        /// <summary>
        /// Only parts whose override status is Override are scanned, and among their blend shape
        /// references only Value references carry a float id.
        /// </summary>
        private void MarkRootParts()
        {
            foreach (var partGroup in collection.Base.PartGroups.Values)
            {
                foreach (var partOverride in partGroup.PartOverrides.Values)
                {
                    if (partOverride.Status == PartOverrideStatus.Override)
                    {
                        foreach (var blendShapeReference in
                            partOverride.OverridePart.BlendShapeReferences.Values)
                        {
                            switch (blendShapeReference.Type)
                            {
                                case BlendShapeReferenceType.Value:
                                    MarkFloat(
                                        blendShapeReference.ValueReference.FloatId);
                                    break;
                                // Bone transform references point at no stored float, so they mark
                                // nothing.
                                case BlendShapeReferenceType.BoneTransform:
                                    break;
                                // An unrecognised reference type aborts the whole run before
                                // Sweep, leaving the collection unchanged.
                                default:
                                    throw new System.InvalidOperationException(
                                        $"Unknown BlendShapeReference: {blendShapeReference.Type}");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Colors, floats, matrices, vectors, curves, blobs, bools and skeletons reference nothing
        /// further, so marking one of them only records its id.
        /// </summary>
        private void MarkColor(string id)
        {
            visitedColors.Add(id);
        }

        private void MarkFloat(string id)
        {
            visitedFloats.Add(id);
        }

        private void MarkMatrix(string id)
        {
            visitedMatrices.Add(id);
        }

        private void MarkTexture(string id)
        {
            // Add returns false when the id is already in the set, and returning then stops a
            // texture shared by several materials from being walked again. For example, if two
            // materials override with texture "t1", the first call marks t1 and its body, and the
            // second returns at once.
            if (!visitedTextures.Add(id))
            {
                return;
            }

            // The id is looked up in Common.Textures, the same store SweepTextures scans, so every
            // texture marked here is one that the sweep would otherwise remove.
            MarkTextureBody(collection.Common.Textures[id]);
        }

        /// <summary>
        /// Marks everything a texture depends on: its optional image override, then, for each
        /// modifier, its optional disable flag plus the images and colors that the modifier type
        /// uses.
        /// </summary>
        private void MarkTextureBody(Texture texture)
        {
            if (texture.ImageIdOverride != null)
            {
                MarkImage(texture.ImageIdOverride);
            }

            foreach (var modifier in texture.Modifiers)
            {
                // The flag is checked for every modifier before the switch, so even a MatcapWarp
                // modifier keeps its disable flag.
                if (modifier.DisableFlagId != null)
                    MarkBool(modifier.DisableFlagId);

                switch (modifier.Type)
                {
                    case TextureModifierType.AlphaMaskModifier:
                        MarkImage(modifier.AlphaMaskModifier.AlphaMaskImageId);
                        break;
                    case TextureModifierType.ColorOverlayModifier:
                        MarkColor(modifier.ColorOverlayModifier.OverlayColorId);
                        break;
                    case TextureModifierType.TextureOverlayModifier:
                        MarkImage(modifier.TextureOverlayModifier.OverlayImageId);
                        MarkColor(modifier.TextureOverlayModifier.OverlayColorId);
                        if (modifier.TextureOverlayModifier.OverlayColorDisableFlagId !=
                            null)
                        {
                            MarkBool(modifier.TextureOverlayModifier
                                .OverlayColorDisableFlagId);
                        }

                        break;
                    // Gradation map modifiers keep all three tone colors: highlight, main and
                    // shadow.
                    case TextureModifierType.SkinGradationMapModifier:
                        MarkColor(modifier.SkinGradationMapModifier.Highlight.ColorId);
                        MarkColor(modifier.SkinGradationMapModifier.Main.ColorId);
                        MarkColor(modifier.SkinGradationMapModifier.Shadow.ColorId);
                        break;
                    // The overlay variant adds an image and an optional skin color disable flag on
                    // top of the three tone colors.
                    case TextureModifierType.SkinGradationMapOverlayModifier:
                        MarkImage(modifier.SkinGradationMapOverlayModifier.OverlayImageId);
                        MarkColor(modifier.SkinGradationMapOverlayModifier.Highlight
                            .ColorId);
                        MarkColor(modifier.SkinGradationMapOverlayModifier.Main
                            .ColorId);
                        MarkColor(modifier.SkinGradationMapOverlayModifier.Shadow.ColorId);
                        if (modifier.SkinGradationMapOverlayModifier
                            .SkinColorDisableFlagId != null)
                        {
                            MarkBool(modifier.SkinGradationMapOverlayModifier
                                .SkinColorDisableFlagId);
                        }

                        break;
                    // MatcapWarp modifiers reference no image or color, so only the disable flag
                    // handled above the switch is kept.
                    case TextureModifierType.MatcapWarpModifier:
                        break;
                    // An unknown modifier type stops Run before Sweep, so no entries are removed.
                    default:
                        throw new System.InvalidOperationException(
                            $"Unknown ModifierType: {modifier.Type}");
                }
            }
        }

        private void MarkVector(string id)
        {
            visitedVectors.Add(id);
        }

        private void MarkImage(string id)
        {
            // This is the same early return as in MarkTexture, so an image used by several
            // textures or modifiers has its blobs marked only once.
            if (!visitedImages.Add(id))
            {
                return;
            }

            var image = collection.Common.Images[id];
            switch (image.Type)
            {
                // An embedded image keeps its data as blobs, and marking each id in BlobIds.Values
                // is what stops SweepBlobs from removing them.
                case ImageType.EmbeddedImage:
                    foreach (var blobId in image.EmbeddedImage.BlobIds.Values)
                    {
                        MarkBlob(blobId);
                    }

                    break;
                // Asset and editable images hold no blob ids here, so only the image itself is
                // marked.
                case ImageType.AssetImage:
                case ImageType.EditableImage:
                    break;
                default:
                    throw new System.InvalidOperationException(
                        $"Unknown ImageType: {image.Type}");
            }
        }

        private void MarkCurve(string id)
        {
            visitedCurves.Add(id);
        }

        private void MarkBlob(string id)
        {
            visitedBlobs.Add(id);
        }

        private void MarkBool(string id)
        {
            visitedBools.Add(id);
        }

        private void MarkAdditionalSkeleton(string id)
        {
            visitedAdditionalSkeletons.Add(id);
        }

        /// <summary>
        /// Skeletons and blobs are removed directly from their dictionaries, while the other stores
        /// are cleared through the Common Remove methods.
        /// </summary>
        private void SweepAdditionalSkeletons()
        {
            var skeletons = collection.Addition.Skeleton.Skeletons;
            // The keys are copied to an array first, so removing entries does not change the
            // collection the loop is enumerating.
            foreach (var id in skeletons.Keys.ToArray())
            {
                if (!visitedAdditionalSkeletons.Contains(id))
                {
                    skeletons.Remove(id);
                }
            }
        }

        private void SweepBlobs()
        {
            var blobs = collection.Blob.Blobs;
            foreach (var id in blobs.Keys.ToArray())
            {
                if (!visitedBlobs.Contains(id))
                {
                    blobs.Remove(id);
                }
            }
        }

        /// <summary>
        /// Curves are only marked from hair groups, so any curve not used as a hair width curve is
        /// removed.
        /// </summary>
        private void SweepCurves()
        {
            foreach (var id in collection.Common.Curves.Keys.ToArray())
            {
                if (!visitedCurves.Contains(id))
                {
                    collection.Common.RemoveCurve(id);
                }
            }
        }

        private void SweepColors()
        {
            foreach (var id in collection.Common.Colors.Keys.ToArray())
            {
                if (!visitedColors.Contains(id))
                {
                    collection.Common.RemoveColor(id);
                }
            }
        }

        private void SweepFloats()
        {
            foreach (var id in collection.Common.Floats.Keys.ToArray())
            {
                if (!visitedFloats.Contains(id))
                {
                    collection.Common.RemoveFloat(id);
                }
            }
        }

        private void SweepMatrices()
        {
            foreach (var id in collection.Common.Matrices.Keys.ToArray())
            {
                if (!visitedMatrices.Contains(id))
                {
                    collection.Common.RemoveMatrix(id);
                }
            }
        }

        private void SweepVectors()
        {
            foreach (var id in collection.Common.Vectors.Keys.ToArray())
            {
                if (!visitedVectors.Contains(id))
                {
                    collection.Common.RemoveVector(id);
                }
            }
        }

        /// <summary>
        /// A common texture survives only if it has a non-empty merge key or is the
        /// SpecificOverride of some material texture parameter.
        /// </summary>
        private void SweepTextures()
        {
            foreach (var id in collection.Common.Textures.Keys.ToArray())
            {
                if (!visitedTextures.Contains(id))
                {
                    collection.Common.RemoveTexture(id);
                }
            }
        }

        /// <summary>
        /// An image survives only if a marked texture or a global texture reaches it through an
        /// image override or a modifier.
        /// </summary>
        private void SweepImages()
        {
            foreach (var id in collection.Common.Images.Keys.ToArray())
            {
                if (!visitedImages.Contains(id))
                {
                    collection.Common.RemoveImage(id);
                }
            }
        }

        /// <summary>
        /// Bools are marked only from material override disable flags and texture modifier flags,
        /// so any flag not attached to a marked override or modifier is removed.
        /// </summary>
        private void SweepBools()
        {
            foreach (var id in collection.Common.Bools.Keys.ToArray())
            {
                if (!visitedBools.Contains(id))
                {
                    collection.Common.RemoveBool(id);
                }
            }
        }
    }
}
