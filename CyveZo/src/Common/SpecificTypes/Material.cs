/*
 * Represents one material in the shared Common store: an asset reference plus five keyed maps of
 * per-parameter overrides (color, float, matrix, texture, vector) and optional name, render-queue,
 * shader and keyword overrides. The factory methods load the material asset from
 * RestorationInfo.AssetStorage and fill the maps, either with default overrides for every asset
 * parameter, with nothing, or with five wired-up overrides whose values and disable flags are
 * registered in Common. DuplicateDeep copies a material and every value it references from one
 * Common/Blob pair into another. ToProtobuf and FromProtobuf convert to and from the serialized
 * form; Asset is not serialized, so RestoreAssets must run after FromProtobuf to reload it from
 * the SharedElementInfo id.
 */
using System.Collections.Generic;
using CyveZo.Protobuf;
using CyveZo.Restorable;
using System.Linq;
using CyveZo.Protobuf.Specifics;

using VRoid = CyveZo.Common.AssetTypes;


namespace CyveZo.Common.SpecificTypes
{
    public sealed class Material : IProtobufConvertibleObject<CyveZo.Protobuf.Specifics.Material>, ICommonObject
    {
        /// <summary>
        /// Identifier of this material inside Common; the factories draw it from the id generator,
        /// DuplicateDeep uses a fresh GUID.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Holds the source asset id; RestoreAssets and UpdateAssets dereference it, so it must be
        /// non-null before either is called.
        /// </summary>
        public SharedElementInfo SharedElementInfo { get; set; }
        public TransferElementInfo TransferElementInfo { get; set; }

        public string ObjectNameOverride { get; set; }
        public LocalizedString NameOverride { get; set; }

        public int? RenderQueueOverride { get; set; }
        public string ShaderIdOverride { get; set; }
        /// <summary>
        /// Null means no keyword override; an empty array is still an override with zero keywords,
        /// and ToProtobuf keeps the two apart.
        /// </summary>
        public string[] ShaderKeywordsOverride { get; set; }

        /// <summary>
        /// Each map is keyed by shader parameter name; every value's status decides whether the
        /// asset's default or an id in Common is used.
        /// </summary>
        private Dictionary<string, ParameterOverride> colorOverrideParameters = new Dictionary<string, ParameterOverride>();
        private Dictionary<string, ParameterOverride> floatOverrideParameters = new Dictionary<string, ParameterOverride>();
        private Dictionary<string, ParameterOverride> matrixOverrideParameters = new Dictionary<string, ParameterOverride>();
        private Dictionary<string, TextureParameterOverride> textureOverrideParameters = new Dictionary<string, TextureParameterOverride>();
        private Dictionary<string, ParameterOverride> vectorOverrideParameters = new Dictionary<string, ParameterOverride>();

        public IReadOnlyDictionary<string, ParameterOverride> ColorOverrideParameters => colorOverrideParameters;
        public IReadOnlyDictionary<string, ParameterOverride> FloatOverrideParameters => floatOverrideParameters;
        public IReadOnlyDictionary<string, ParameterOverride> MatrixOverrideParameters => matrixOverrideParameters;
        public IReadOnlyDictionary<string, TextureParameterOverride> TextureOverrideParameters => textureOverrideParameters;
        public IReadOnlyDictionary<string, ParameterOverride> VectorOverrideParameters => vectorOverrideParameters;

        /// <summary>
        /// The loaded asset is runtime-only: it is set by the factories, copied by reference in
        /// clones, and reloaded by RestoreAssets after deserialization.
        /// </summary>
        public VRoid.Material Asset { get; private set; }

        /// <summary>
        /// Every override map starts empty; the factory methods and FromProtobuf are what fill
        /// them.
        /// </summary>
        public Material()
        {
            colorOverrideParameters = new Dictionary<string, ParameterOverride>();
            floatOverrideParameters = new Dictionary<string, ParameterOverride>();
            matrixOverrideParameters = new Dictionary<string, ParameterOverride>();
            textureOverrideParameters = new Dictionary<string, TextureParameterOverride>();
            vectorOverrideParameters = new Dictionary<string, ParameterOverride>();
        }

        /// <summary>
        /// Uses the indexer rather than Add, so an existing entry for the same key is replaced
        /// instead of throwing.
        /// </summary>
        public void AddColorParameterOverrride(string key, ParameterOverride parameterOverride)
        {
            colorOverrideParameters[key] = parameterOverride;
        }

        public void AddFloatParameterOverrride(string key, ParameterOverride parameterOverride)
        {
            floatOverrideParameters[key] = parameterOverride;
        }


        /// <summary>
        /// Like the other Add methods, silently replaces any earlier override under the same key.
        /// </summary>
        public void AddTextureParameterOverrride(string key, TextureParameterOverride textureParameterOverride)
        {
            textureOverrideParameters[key] = textureParameterOverride;
        }

        /// <summary>
        /// Builds a material whose override maps mirror the asset's parameter keys, each set to its
        /// default. Texture parameters that point at a texture asset get their own Texture object
        /// in common; sharedTextures maps source texture asset id to created texture id and is
        /// updated in place, so the caller can pass one map across several materials and have each
        /// texture asset turned into a Texture only once.
        /// </summary>
        public static Material CreateWithAssetId(RestorationInfo restorationInfo, Common common, ReproductiveRandomIdGenerator reproductiveRandomIdGenerator, string assetId, Dictionary<string, string> sharedTextures)
        {
            var asset = restorationInfo.AssetStorage.GetAsset<VRoid.Material, CyveZo.Protobuf.Material>(assetId);

            // The material id is drawn before any texture ids, so the sequence of ids drawn from
            // the generator depends on this order.
            var material = new Material
            {
                Asset = asset,
                Id = reproductiveRandomIdGenerator.GetNext(),
                SharedElementInfo = new SharedElementInfo(assetId, asset.ResourceName),
                TransferElementInfo = null,

                ObjectNameOverride = null,
                NameOverride = null,

                RenderQueueOverride = null,
                ShaderIdOverride = null,
                ShaderKeywordsOverride = null,
            };

            foreach (var key in asset.ColorParameters.Keys)
            {
                var parameterOverride = new ParameterOverride();
                parameterOverride.SetDefault();

                material.colorOverrideParameters.Add(key, parameterOverride);
            }

            foreach (var key in asset.FloatParameters.Keys)
            {
                var parameterOverride = new ParameterOverride();
                parameterOverride.SetDefault();

                material.floatOverrideParameters.Add(key, parameterOverride);
            }

            foreach (var key in asset.MatrixParameters.Keys)
            {
                var parameterOverride = new ParameterOverride();
                parameterOverride.SetDefault();

                material.matrixOverrideParameters.Add(key, parameterOverride);
            }

            // Texture parameters are the only kind whose initial override depends on the asset:
            // the reference type decides between a texture in common, a global resource id, or the
            // default.
            foreach (var pair in asset.TextureParameters)
            {
                var key = pair.Key;

                var textureParameterOverride = new TextureParameterOverride();

                if (pair.Value.Type == VRoid.MaterialTextureParameterReferenceType.Asset)
                {
                    var sourceTextureAssetId = pair.Value.DefaultTextureAssetId;

                    // Example: if two parameters both default to texture asset "t", the first pass
                    // creates the Texture and records "t" in sharedTextures; the second finds it
                    // and reuses the same texture id.
                    if (!sharedTextures.TryGetValue(sourceTextureAssetId, out var dstTextureId))
                    {
                        var dstTexture = Texture.CreateWithAssetId(restorationInfo, common, reproductiveRandomIdGenerator, sourceTextureAssetId);
                        // The texture is added to common before its id is recorded, so every id
                        // stored in sharedTextures refers to a texture already in common.
                        common.AddTexture(dstTexture);

                        sharedTextures.Add(sourceTextureAssetId, dstTexture.Id);
                        dstTextureId = dstTexture.Id;
                    }

                    textureParameterOverride.SetSpecificOverrideId(dstTextureId);
                }
                else if (pair.Value.Type == VRoid.MaterialTextureParameterReferenceType.GlobalResource)
                {
                    var globalResourceId = pair.Value.DefaultGlobalResourceId;

                    textureParameterOverride.SetGlobalResourceOverrideId(globalResourceId);
                }
                else if (pair.Value.Type == VRoid.MaterialTextureParameterReferenceType.None)
                {
                    textureParameterOverride.SetDefault();
                }
                else
                {
                    // Any reference type other than the three handled ones aborts construction; no
                    // partially built material is returned.
                    throw new System.InvalidOperationException();
                }

                material.textureOverrideParameters.Add(key, textureParameterOverride);
            }

            foreach (var key in asset.VectorParameters.Keys)
            {
                var parameterOverride = new ParameterOverride();
                parameterOverride.SetDefault();

                material.vectorOverrideParameters.Add(key, parameterOverride);
            }

            return material;
        }

        /// <summary>
        /// Creates a material tied to the asset but with all override maps empty and only one id
        /// drawn from the generator; used as the starting point for CreateForOverriding.
        /// </summary>
        public static Material CreateEmptyWithAssetId(RestorationInfo restorationInfo, ReproductiveRandomIdGenerator reproductiveRandomIdGenerator, string assetId)
        {
            var asset = restorationInfo.AssetStorage.GetAsset<VRoid.Material, CyveZo.Protobuf.Material>(assetId);

            var material = new Material
            {
                Asset = asset,
                Id = reproductiveRandomIdGenerator.GetNext(),
                SharedElementInfo = new SharedElementInfo(assetId, asset.ResourceName),
                TransferElementInfo = null,

                ObjectNameOverride = null,
                NameOverride = null,

                RenderQueueOverride = null,
                ShaderIdOverride = null,
                ShaderKeywordsOverride = null,
            };

            return material;
        }

        /// <summary>
        /// Draws the material id first and then nine more ids in SetForOverriding, ten in total, in
        /// a fixed order.
        /// </summary>
        public static Material CreateForOverriding(RestorationInfo restorationInfo, ReproductiveRandomIdGenerator reproductiveRandomIdGenerator, Common common, string assetId, MaterialOverrideInitialValue materialOverrideInitialValue, out MaterialOverrideIdInfo materialOverrideIdInfo)
        {
            var material = CreateEmptyWithAssetId(restorationInfo, reproductiveRandomIdGenerator, assetId);

            material.SetForOverriding(reproductiveRandomIdGenerator, common, materialOverrideInitialValue, out materialOverrideIdInfo);

            return material;
        }

        /// <summary>
        /// Registers four colors, one float and four bools in common from the initial values, then
        /// points the Color, ShadeColor, EmissionColor, OutlineColor and NormalMapWeight overrides
        /// at them. The created ids are returned through materialOverrideIdInfo so the caller can
        /// later edit the values in common. Any existing entries under these five keys are
        /// replaced.
        /// </summary>
        public void SetForOverriding(ReproductiveRandomIdGenerator reproductiveRandomIdGenerator, Common common, MaterialOverrideInitialValue materialOverrideInitialValue, out MaterialOverrideIdInfo materialOverrideIdInfo)
        {
            // All ids are drawn up front in this order; reordering these calls changes which id
            // each value receives for a given generator sequence.
            var colorId = reproductiveRandomIdGenerator.GetNext();
            var shadeColorId = reproductiveRandomIdGenerator.GetNext();
            var emissionColorId = reproductiveRandomIdGenerator.GetNext();
            var outlineColorId = reproductiveRandomIdGenerator.GetNext();
            var normalMapWeightId = reproductiveRandomIdGenerator.GetNext();

            var colorDisableFlagId = reproductiveRandomIdGenerator.GetNext();
            var shadeColorDisableFlagId = reproductiveRandomIdGenerator.GetNext();
            var emissionColorDisableFlagId = reproductiveRandomIdGenerator.GetNext();
            var normalMapWeightDisableFlagId = reproductiveRandomIdGenerator.GetNext();

            common.AddColor(new CyveZo.Common.SpecificTypes.Color
            {
                Id = colorId,
                Name = new LocalizedString(),
                Value = materialOverrideInitialValue.color
            });

            common.AddColor(new CyveZo.Common.SpecificTypes.Color
            {
                Id = shadeColorId,
                Name = new LocalizedString(),
                Value = materialOverrideInitialValue.shadeColor
            });

            common.AddColor(new CyveZo.Common.SpecificTypes.Color
            {
                Id = emissionColorId,
                Name = new LocalizedString(),
                Value = materialOverrideInitialValue.emissionColor
            });

            common.AddColor(new CyveZo.Common.SpecificTypes.Color
            {
                Id = outlineColorId,
                Name = new LocalizedString(),
                Value = materialOverrideInitialValue.outlineColor
            });

            common.AddFloat(new CyveZo.Common.SpecificTypes.Float
            {
                Id = normalMapWeightId,
                Name = new LocalizedString(),
                Value = materialOverrideInitialValue.normalMapWeight
            });

            // The disable flags start from the requested initial values, so each override begins
            // switched on or off as asked.
            common.AddBool(new CyveZo.Common.SpecificTypes.Bool
            {
                Id = colorDisableFlagId,
                Name = new LocalizedString(),
                Value = materialOverrideInitialValue.colorDisabled
            });

            common.AddBool(new CyveZo.Common.SpecificTypes.Bool
            {
                Id = shadeColorDisableFlagId,
                Name = new LocalizedString(),
                Value = materialOverrideInitialValue.shadeColorDisabled
            });

            common.AddBool(new CyveZo.Common.SpecificTypes.Bool
            {
                Id = emissionColorDisableFlagId,
                Name = new LocalizedString(),
                Value = materialOverrideInitialValue.emissionColorDisabled
            });

            common.AddBool(new CyveZo.Common.SpecificTypes.Bool
            {
                Id = normalMapWeightDisableFlagId,
                Name = new LocalizedString(),
                Value = materialOverrideInitialValue.normalMapWeightDisabled
            });

            // Fresh overrides are inserted before being configured, because the following lines
            // read them back through the read-only views and would throw KeyNotFoundException for
            // a missing key.
            AddColorParameterOverrride("Color", new ParameterOverride());
            AddColorParameterOverrride("ShadeColor", new ParameterOverride());
            AddColorParameterOverrride("EmissionColor", new ParameterOverride());
            AddColorParameterOverrride("OutlineColor", new ParameterOverride());
            AddFloatParameterOverrride("NormalMapWeight", new ParameterOverride());

            ColorOverrideParameters["Color"].SetOverrideWithDisableFlag(colorId, colorDisableFlagId);
            ColorOverrideParameters["ShadeColor"].SetOverrideWithDisableFlag(shadeColorId, shadeColorDisableFlagId);
            ColorOverrideParameters["EmissionColor"].SetOverrideWithDisableFlag(emissionColorId, emissionColorDisableFlagId);
            // OutlineColor is the only override without a disable flag, which is why no bool is
            // created for it and the id info has no outline flag field.
            ColorOverrideParameters["OutlineColor"].SetOverrideWithDisableFlag(outlineColorId, null);
            FloatOverrideParameters["NormalMapWeight"].SetOverrideWithDisableFlag(normalMapWeightId, normalMapWeightDisableFlagId);

            // materialId comes from Id, which the factories set before this call; calling it on a
            // material with no Id yields a null materialId.
            materialOverrideIdInfo = new MaterialOverrideIdInfo(
                materialId: Id,
                colorId: colorId,
                shadeColorId: shadeColorId,
                emissionColorId: emissionColorId,
                outlineColorId: outlineColorId,
                normalMapWeightId: normalMapWeightId,
                colorDisableFlagId: colorDisableFlagId,
                shadeColorDisableFlagId: shadeColorDisableFlagId,
                emissionColorDisableFlagId: emissionColorDisableFlagId,
                normalMapWeightDisableFlagId: normalMapWeightDisableFlagId
            );
        }

        /// <summary>
        /// Initial values for SetForOverriding; the four disable flags default to false, so each
        /// override starts enabled unless asked otherwise.
        /// </summary>
        public sealed class MaterialOverrideInitialValue
        {
            public readonly UnityEngine.Color color;
            public readonly UnityEngine.Color shadeColor;
            public readonly UnityEngine.Color emissionColor;
            public readonly UnityEngine.Color outlineColor;
            public readonly float normalMapWeight;

            public readonly bool colorDisabled;
            public readonly bool shadeColorDisabled;
            public readonly bool emissionColorDisabled;
            public readonly bool normalMapWeightDisabled;

            public MaterialOverrideInitialValue(UnityEngine.Color color, UnityEngine.Color shadeColor, UnityEngine.Color emissionColor,
                UnityEngine.Color outlineColor, float normalMapWeight, bool colorDisabled = false, bool shadeColorDisabled = false, bool emissionColorDisabled = false, bool normalMapWeightDisabled = false)
            {
                this.color = color;
                this.shadeColor = shadeColor;
                this.emissionColor = emissionColor;
                this.outlineColor = outlineColor;
                this.normalMapWeight = normalMapWeight;

                this.colorDisabled = colorDisabled;
                this.shadeColorDisabled = shadeColorDisabled;
                this.emissionColorDisabled = emissionColorDisabled;
                this.normalMapWeightDisabled = normalMapWeightDisabled;
            }
        }

        /// <summary>
        /// Ids of the material and of the nine values SetForOverriding put into common, returned so
        /// callers can find and change them later.
        /// </summary>
        public sealed class MaterialOverrideIdInfo
        {
            public readonly string materialId;
            public readonly string colorId;
            public readonly string shadeColorId;
            public readonly string emissionColorId;
            public readonly string outlineColorId;
            public readonly string normalMapWeightId;

            public readonly string colorDisableFlagId;
            public readonly string shadeColorDisableFlagId;
            public readonly string emissionColorDisableFlagId;
            public readonly string normalMapWeightDisableFlagId;

            public MaterialOverrideIdInfo(string materialId, string colorId, string shadeColorId, string emissionColorId,
                string outlineColorId, string normalMapWeightId, string colorDisableFlagId, string shadeColorDisableFlagId,
                string emissionColorDisableFlagId, string normalMapWeightDisableFlagId)
            {
                this.materialId = materialId;
                this.colorId = colorId;
                this.shadeColorId = shadeColorId;
                this.emissionColorId = emissionColorId;
                this.outlineColorId = outlineColorId;
                this.normalMapWeightId = normalMapWeightId;

                this.colorDisableFlagId = colorDisableFlagId;
                this.shadeColorDisableFlagId = shadeColorDisableFlagId;
                this.emissionColorDisableFlagId = emissionColorDisableFlagId;
                this.normalMapWeightDisableFlagId = normalMapWeightDisableFlagId;
            }
        }

        /// <summary>
        /// Copies this material keeping the same Id, so the result stands for the same entry rather
        /// than a new one. NameOverride and every parameter override are cloned, but
        /// SharedElementInfo, TransferElementInfo, the keyword array and Asset are assigned by
        /// reference and so are shared with this instance.
        /// </summary>
        public Material CloneSpecificDeep()
        {
            return new Material
            {
                Id = this.Id,

                SharedElementInfo = this.SharedElementInfo,
                TransferElementInfo = this.TransferElementInfo,

                ObjectNameOverride = this.ObjectNameOverride,
                NameOverride = this.NameOverride == null ? null : new LocalizedString(this.NameOverride),

                RenderQueueOverride = this.RenderQueueOverride,
                ShaderIdOverride = this.ShaderIdOverride,
                ShaderKeywordsOverride = this.ShaderKeywordsOverride,

                colorOverrideParameters = this.colorOverrideParameters.ToDictionary(pair => pair.Key, pair => pair.Value.CloneSpecificDeep()),
                floatOverrideParameters = this.floatOverrideParameters.ToDictionary(pair => pair.Key, pair => pair.Value.CloneSpecificDeep()),
                matrixOverrideParameters = this.matrixOverrideParameters.ToDictionary(pair => pair.Key, pair => pair.Value.CloneSpecificDeep()),
                textureOverrideParameters = this.textureOverrideParameters.ToDictionary(pair => pair.Key, pair => pair.Value.CloneSpecificDeep()),
                vectorOverrideParameters = this.vectorOverrideParameters.ToDictionary(pair => pair.Key, pair => pair.Value.CloneSpecificDeep()),

                Asset = this.Asset
            };
        }

        /// <summary>
        /// Creates a new material in destinationCommon under a new GUID (format "N", 32 hex digits
        /// without hyphens), duplicating every value and texture its overrides reference from
        /// sourceCommon/sourceBlob into the destination, and returns the new id. Unlike
        /// CloneSpecificDeep, the info objects and the keyword array are copied too.
        /// </summary>
        public string DuplicateDeep(Common sourceCommon, Common destinationCommon, Blob sourceBlob, Blob destinationBlob)
        {
            var dstMaterial = new Material
            {
                Id = System.Guid.NewGuid().ToString("N"),

                SharedElementInfo = this.SharedElementInfo?.CloneSpecificDeep(),
                TransferElementInfo = this.TransferElementInfo?.CloneSpecificDeep(),

                ObjectNameOverride = this.ObjectNameOverride,
                NameOverride = this.NameOverride == null ? null : new LocalizedString(this.NameOverride),

                RenderQueueOverride = this.RenderQueueOverride,
                ShaderIdOverride = this.ShaderIdOverride,
                ShaderKeywordsOverride = this.ShaderKeywordsOverride?.ToArray()
            };

            // Shared by all texture parameters of this call, so a texture referenced by several
            // parameters is duplicated once and all copies point at the same new texture.
            var textureMemo = new Dictionary<string, string>();

            // Each lambda duplicates the referenced values immediately, so destinationCommon holds
            // every dependency before the material itself is added below.
            dstMaterial.colorOverrideParameters = colorOverrideParameters.ToDictionary(pair => pair.Key, pair => DuplicateColorAux(sourceCommon, destinationCommon, sourceBlob, destinationBlob, pair.Value));
            dstMaterial.floatOverrideParameters = floatOverrideParameters.ToDictionary(pair => pair.Key, pair => DuplicateFloatAux(sourceCommon, destinationCommon, sourceBlob, destinationBlob, pair.Value));
            dstMaterial.matrixOverrideParameters = matrixOverrideParameters.ToDictionary(pair => pair.Key, pair => DuplicateMatrixAux(sourceCommon, destinationCommon, sourceBlob, destinationBlob, pair.Value));
            dstMaterial.textureOverrideParameters = textureOverrideParameters.ToDictionary(pair => pair.Key, pair => DuplicateTextureAux(sourceCommon, destinationCommon, sourceBlob, destinationBlob, pair.Value, textureMemo));
            dstMaterial.vectorOverrideParameters = vectorOverrideParameters.ToDictionary(pair => pair.Key, pair => DuplicateVectorAux(sourceCommon, destinationCommon, sourceBlob, destinationBlob, pair.Value));

            dstMaterial.Asset = this.Asset;

            // Added only after all referenced values exist in the destination, so the material is
            // never registered with dangling ids.
            destinationCommon.AddMaterial(dstMaterial);

            return dstMaterial.Id;
        }

        /// <summary>
        /// Each of these wrappers supplies DuplicateAux with the Common method that deep-copies its
        /// value type and returns the new id.
        /// </summary>
        static ParameterOverride DuplicateColorAux(Common sourceCommon, Common destinationCommon, Blob sourceBlob, Blob destinationBlob, ParameterOverride p)
        {
            return DuplicateAux(sourceCommon, destinationCommon, sourceBlob, destinationBlob, p, id =>
            {
                return sourceCommon.DuplicateColorDeep(destinationCommon, sourceBlob, destinationBlob, id).Id;
            });
        }

        static ParameterOverride DuplicateFloatAux(Common sourceCommon, Common destinationCommon, Blob sourceBlob, Blob destinationBlob, ParameterOverride p)
        {
            return DuplicateAux(sourceCommon, destinationCommon, sourceBlob, destinationBlob, p, id =>
            {
                return sourceCommon.DuplicateFloatDeep(destinationCommon, sourceBlob, destinationBlob, id).Id;
            });
        }

        static ParameterOverride DuplicateMatrixAux(Common sourceCommon, Common destinationCommon, Blob sourceBlob, Blob destinationBlob, ParameterOverride p)
        {
            return DuplicateAux(sourceCommon, destinationCommon, sourceBlob, destinationBlob, p, id =>
            {
                return sourceCommon.DuplicateMatrixDeep(destinationCommon, sourceBlob, destinationBlob, id).Id;
            });
        }

        static ParameterOverride DuplicateVectorAux(Common sourceCommon, Common destinationCommon, Blob sourceBlob, Blob destinationBlob, ParameterOverride p)
        {
            return DuplicateAux(sourceCommon, destinationCommon, sourceBlob, destinationBlob, p, id =>
            {
                return sourceCommon.DuplicateVectorDeep(destinationCommon, sourceBlob, destinationBlob, id).Id;
            });
        }

        /// <summary>
        /// Clones the override and, when its status is Override, replaces both ids with those of
        /// fresh copies in destinationCommon: the disable bool first if one is set, then the value
        /// through duplicator. Overrides in any other status are returned as the plain clone, with
        /// no ids remapped.
        /// </summary>
        static ParameterOverride DuplicateAux(Common sourceCommon, Common destinationCommon, Blob sourceBlob, Blob destinationBlob, ParameterOverride p, System.Func<string, string> duplicator)
        {
            var d = p.CloneSpecificDeep();

            if(p.Status == NonRemovableOverrideStatus.Override)
            {
                string disableValueIdDup = null;

                // A null disable id, as on OutlineColor, stays null in the copy instead of being
                // duplicated.
                if(p.OverrideWithDisableFlag.DisableValueId != null)
                {
                    disableValueIdDup = sourceCommon.DuplicateBoolDeep(destinationCommon, sourceBlob, destinationBlob, p.OverrideWithDisableFlag.DisableValueId).Id;
                }

                d.SetOverrideWithDisableFlag(duplicator(p.OverrideWithDisableFlag.OverrideValueId), disableValueIdDup);
            }

            return d;
        }

        /// <summary>
        /// Only SpecificOverride entries point into Common, so only those are remapped; other
        /// statuses keep the cloned content unchanged. The memo maps source texture id to
        /// destination texture id.
        /// </summary>
        static TextureParameterOverride DuplicateTextureAux(Common sourceCommon, Common destinationCommon, Blob sourceBlob, Blob destinationBlob, TextureParameterOverride p, Dictionary<string, string> textureMemo)
        {
            var d = p.CloneSpecificDeep();

            if (p.Status == TextureParameterOverrideStatus.SpecificOverride)
            {
                if (textureMemo.TryGetValue(p.SpecificOverrideId, out var dstTextureId))
                {
                    d.SetSpecificOverrideId(dstTextureId);
                }
                else
                {
                    dstTextureId = sourceCommon.DuplicateTextureDeep(destinationCommon, sourceBlob, destinationBlob, p.SpecificOverrideId).Id;

                    d.SetSpecificOverrideId(dstTextureId);
                    // Recording the mapping makes the next parameter with the same source texture
                    // take the branch above and reuse this copy.
                    textureMemo[p.SpecificOverrideId] = dstTextureId;
                }
            }

            return d;
        }

        /// <summary>
        /// Writes every field except Asset; the parameter maps are copied entry by entry, each
        /// converted by its own ToProtobuf.
        /// </summary>
        public CyveZo.Protobuf.Specifics.Material ToProtobuf()
        {
            var protobuf = new CyveZo.Protobuf.Specifics.Material();

            protobuf.Id = this.Id;

            protobuf.SharedElementInfo = this.SharedElementInfo.ToOptionalProtobuf();
            protobuf.TransferElementInfo = this.TransferElementInfo.ToOptionalProtobuf();

            protobuf.ObjectNameOverride = this.ObjectNameOverride;
            protobuf.NameOverride = new CyveZo.Protobuf.OptionalLocalizedString();
            // The wrapper is always created; a null NameOverride is stored as an empty Body, which
            // FromProtobuf reads back as null.
            protobuf.NameOverride.Body = this.NameOverride;

            protobuf.RenderQueueOverride = RenderQueueOverride;
            protobuf.ShaderIdOverride = ShaderIdOverride;

            // Example: ["A"] becomes a body with one keyword; [] becomes a body with zero
            // keywords; null becomes a wrapper with its body cleared, which FromProtobuf turns
            // back into null.
            if (ShaderKeywordsOverride != null)
            {
                var specifics = new CyveZo.Protobuf.Specifics.ShaderKeywords();
                specifics.Keywords.AddRange(ShaderKeywordsOverride);

                protobuf.ShaderKeywordsOverride = new CyveZo.Protobuf.Specifics.ShaderKeywordsOverride();
                protobuf.ShaderKeywordsOverride.Body = specifics;
            }
            else
            {
                protobuf.ShaderKeywordsOverride = new CyveZo.Protobuf.Specifics.ShaderKeywordsOverride();
                protobuf.ShaderKeywordsOverride.ClearOverrideBody();
            }

            foreach (var pair in this.ColorOverrideParameters)
            {
                protobuf.ColorOverrideParameters.Add(pair.Key, pair.Value.ToProtobuf());
            }

            foreach (var pair in this.FloatOverrideParameters)
            {
                protobuf.FloatOverrideParameters.Add(pair.Key, pair.Value.ToProtobuf());
            }

            foreach (var pair in this.MatrixOverrideParameters)
            {
                protobuf.MatrixOverrideParameters.Add(pair.Key, pair.Value.ToProtobuf());
            }

            foreach (var pair in this.TextureOverrideParameters)
            {
                protobuf.TextureOverrideParameters.Add(pair.Key, pair.Value.ToProtobuf());
            }

            foreach (var pair in this.VectorOverrideParameters)
            {
                protobuf.VectorOverrideParameters.Add(pair.Key, pair.Value.ToProtobuf());
            }

            return protobuf;
        }

        /// <summary>
        /// Fills this instance from the serialized form, passing schemaVersion down to every nested
        /// conversion. Entries are added with Add, which throws ArgumentException on a key already
        /// present, so this is meant for a freshly constructed material. Asset stays unset until
        /// RestoreAssets is called.
        /// </summary>
        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Specifics.Material serialized)
        {
            this.Id = serialized.Id;

            this.SharedElementInfo = serialized.SharedElementInfo.ToOptionalObject(schemaVersion);
            this.TransferElementInfo = serialized.TransferElementInfo.ToOptionalObject(schemaVersion);

            this.ObjectNameOverride = serialized.ObjectNameOverride;
            // Reads Body from the wrapper, so the NameOverride wrapper must be present in the
            // serialized data.
            this.NameOverride = serialized.NameOverride.Body;

            this.RenderQueueOverride = serialized.RenderQueueOverride;
            this.ShaderIdOverride = serialized.ShaderIdOverride;
            var shaderKeywordsOverride = serialized.ShaderKeywordsOverride.Body;

            // A cleared body comes back as null, restoring "no override" rather than an empty
            // keyword list.
            if (shaderKeywordsOverride != null)
            {
                // ToArray copies the repeated keywords into a new array, so later changes to the
                // message do not reach this material.
                ShaderKeywordsOverride = shaderKeywordsOverride.Keywords.ToArray();
            }
            else
            {
                ShaderKeywordsOverride = null;
            }

            foreach (var pair in serialized.ColorOverrideParameters)
            {
                var parameterOverride = new ParameterOverride();
                parameterOverride.FromProtobuf(schemaVersion, pair.Value);

                this.colorOverrideParameters.Add(pair.Key, parameterOverride);
            }

            foreach (var pair in serialized.FloatOverrideParameters)
            {
                var parameterOverride = new ParameterOverride();
                parameterOverride.FromProtobuf(schemaVersion, pair.Value);

                this.floatOverrideParameters.Add(pair.Key, parameterOverride);
            }

            foreach (var pair in serialized.MatrixOverrideParameters)
            {
                var parameterOverride = new ParameterOverride();
                parameterOverride.FromProtobuf(schemaVersion, pair.Value);

                this.matrixOverrideParameters.Add(pair.Key, parameterOverride);
            }

            // Texture entries use TextureParameterOverride, whose statuses differ from the other
            // four maps.
            foreach (var pair in serialized.TextureOverrideParameters)
            {
                var parameterOverride = new TextureParameterOverride();
                parameterOverride.FromProtobuf(schemaVersion, pair.Value);

                this.textureOverrideParameters.Add(pair.Key, parameterOverride);
            }

            foreach (var pair in serialized.VectorOverrideParameters)
            {
                var parameterOverride = new ParameterOverride();
                parameterOverride.FromProtobuf(schemaVersion, pair.Value);

                this.vectorOverrideParameters.Add(pair.Key, parameterOverride);
            }
        }

        /// <summary>
        /// Only the shared element info is updated; Asset keeps the previously loaded object until
        /// RestoreAssets runs.
        /// </summary>
        public void UpdateAssets(VRoid.AssetUpdateInfo updateInfo)
        {
            this.SharedElementInfo.UpdateAssets(updateInfo);
        }

        /// <summary>
        /// Reloads Asset using the id stored in SharedElementInfo, which must therefore be set,
        /// normally by FromProtobuf, before this call.
        /// </summary>
        public void RestoreAssets(RestorationInfo restorationInfo)
        {
            Asset = restorationInfo.AssetStorage.GetAsset<VRoid.Material, CyveZo.Protobuf.Material>(this.SharedElementInfo.SharedElementId);
        }
    }
}
