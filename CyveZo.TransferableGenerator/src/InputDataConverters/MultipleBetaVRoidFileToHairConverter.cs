/*
 * Converts the hair data of one or more beta VRoid files into a single SpecificCollection and, for
 * base-hair group types, a BaseHairEditInfo. Convert walks the files in order: CollectRef gathers
 * the hair and material ids that a file's hairishes use, PickHairMaterials builds one material per
 * used hair material and records it in a per-file id mapping, and GenerateElements turns bone
 * groups and hairishes into collection entries that resolve their materials through that mapping.
 * The collection and bundleContext.reproductiveRandomIdGenerator are shared by every step, so the
 * order of calls decides which id each object receives. The BetaVRoidFileUpgrading flag and
 * base-hair mode change which entries are kept at many steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.AssetStorage;
using static CyveZo.AssetStorage.EditableAssetCatalog;
using CyveZo.BaseModel.N00;
using CyveZo.Common;
using CyveZo.Common.Algorithm;
using CyveZo.Common.Json;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.SpecificTypes.SharedMaterial;
using CyveZo.Common.Types;
using CyveZo.DataGenerator;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.Protobuf;
using CyveZo.Restorable;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.InputDataConvertArgs;
using CyveZo.TransferableGenerator.InputDatas;
using static CyveZo.TransferableGenerator.SpecificCollectionGenerators.Hair;
using Color = UnityEngine.Color;
using Curve = CyveZo.Common.SpecificTypes.Curve;
using Material = CyveZo.Common.SpecificTypes.Material;
using Transform = CyveZo.Common.Types.Transform;
using VRoidFile = CyveZo.Common.VRoidFileModelData;
using Matrix4x4 = UnityEngine.Matrix4x4;
using Quaternion = UnityEngine.Quaternion;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
using PartGroup = CyveZo.Common.SpecificTypes.PartGroup;
using PartOrigin = CyveZo.Common.Types.PartOrigin;

namespace CyveZo.TransferableGenerator.InputDataConverters
{
    // ベータ版VRoid Studioの.vroidファイル（複数）から髪を変換する。
    public static class MultipleBetaVRoidFileToHairConverter
    {
        /// <summary>
        /// Codes read from each hairish's "Type" field; CollectRef and ProcessTopLevelHairish
        /// switch on them and throw for code 0 and for any code not listed here.
        /// </summary>
        private const int hairType = 0;
        private const int proceduralHairGroupType = 1;
        private const int brushHairGroupType = 2;
        private const int baseHairType = 3;

        /// <summary>
        /// Builds one collection from every file in inputData, reusing it across files so that hair
        /// groups, bone groups and materials from later files are appended after those of earlier
        /// files; in base-hair mode it also returns the first BaseHairEditInfo found or throws
        /// ConversionSkippedException when none is found.
        /// </summary>
        public static InputDataConverter.Result<ISourceData> Convert(BundleContext bundleContext,
                                                                     IInputData inputData,
                                                                     IInputDataConvertArgs inputDataConvertArgs,
                                                                     ITransferableGroupDef transferableGroupDef)
        {
            // The direct cast throws InvalidCastException when inputData is of any other type.
            var files = ((MultipleBetaVRoidFileInputData) inputData).BetaVRoidFiles;
            // Because "as" yields null for a wrong type, a null argument and an argument of
            // another type both end in ArgumentNullException.
            var args = inputDataConvertArgs as HairInputDataConvertArgs ?? throw new ArgumentNullException(nameof(inputDataConvertArgs));
            var collection = SpecificCollection.CreateEmpty();
            // Every skeleton and hair group made later hangs from PartOrigin.partOriginBoneId, so
            // this head-bone origin with an identity transform is what places all converted hair
            // on the head.
            collection.Addition.Skeleton.PartOrigin = new PartOrigin(
                new UnresolvedBoneId("J_Bip_C_Head"),
                Transform.identity
            );
            // Exact string matches; any other group type, including a differently spelled one,
            // runs the non-base path that builds hair groups and bone groups instead of a base
            // hair part group.
            var isBaseHair = args.transferableGroupType == "TransferableGroupType.F00.Level1.BaseHair"
                             || args.transferableGroupType == "TransferableGroupType.M00.Level1.BaseHair"
                             || args.transferableGroupType == "TransferableGroupType.N00.Level1.BaseHair";

            // Keeps the first non-null result across all files; results from later files are
            // dropped.
            BaseHairEditInfo baseHairEditInfo = null;

            // 複数のBetaVRoidFileを処理
            foreach (var file in files)
            {
                // The two id sets are rebuilt for each file, so a file's filter never sees hair or
                // material ids gathered from another file.
                CollectRef(
                    file.hairJsonObject["Hairishes"],
                    isBaseHair,
                    bundleContext.BetaVRoidFileUpgrading,
                    out var hairIds,
                    out var materialIds
                );

                // A fresh mapping per file means a material GUID is only resolved against
                // materials built from the same file; a GUID the file never registered makes a
                // later lookup throw KeyNotFoundException.
                Dictionary<string, HairMaterialReference> materialIdMapping = new Dictionary<string, HairMaterialReference>();
                // With a base collection present and non-base mode, materials are written into
                // bundleContext.context.baseCollection as shared hair materials; otherwise they go
                // into the new collection as transferable materials. Base mode always takes the
                // second branch, which ConvertBaseHair depends on when it looks the material up in
                // the new collection.
                if (bundleContext.context.baseCollection != null && !isBaseHair)
                {
                    PickHairMaterials(file, bundleContext.context.baseCollection, bundleContext, materialIdMapping, materialIds, true, isBaseHair);
                }
                else
                {
                    PickHairMaterials(file, collection, bundleContext, materialIdMapping, materialIds, false, isBaseHair);
                }

                // In non-base mode this is always null, because only the base-hair branch of
                // ProcessTopLevelHairish produces edit info.
                var baseHairEditInfo2 = GenerateElements(
                    bundleContext,
                    collection,
                    file.hairJsonObject,
                    materialIdMapping,
                    isBaseHair,
                    hairIds
                );

                // 最初に得られたBaseHairのEditInfoを保持
                if (baseHairEditInfo == null)
                {
                    baseHairEditInfo = baseHairEditInfo2;
                }
            }

            // Only base mode needs the edit info; if every file lacked a visible base hairish, the
            // whole conversion is abandoned here instead of returning a collection without base
            // hair.
            if (isBaseHair && baseHairEditInfo == null)
            {
                // BaseHairのEditInfoは必須。見当たらなければ変換をスキップ。
                throw new ConversionSkippedException("baseHairEditInfo is required for BaseHair category but null");
            }

            return new InputDataConverter.Result<ISourceData>(new SourceData(collection, baseHairEditInfo), null);
        }

        /// <summary>
        /// Creates a material for each entry of the file's "_Materials" list that passes the
        /// reference filter and carries the "HairEditor" tag, adds color, bool and texture entries
        /// for it to the given collection, and writes a reference to it into materialIdMapping
        /// under the entry's "_Id". Materials skipped here never enter the mapping, so any hair
        /// that names one of them fails later with KeyNotFoundException.
        /// </summary>
        private static void PickHairMaterials(VRoidFile.Beta.BetaVRoidFile betaVRoidFile,
                                              SpecificCollection collection,
                                              BundleContext bundleContext,
                                              IDictionary<string, HairMaterialReference> materialIdMapping,
                                              ICollection<string> referencedMaterialIds,
                                              bool isSharedMaterial,
                                              bool isBaseHair)
        {
            // Every material made below is an override of this one prototype asset, whatever
            // prototype the beta material names.
            var hairMaterialAsset = "N00/N00_000_Hair_00_HAIR.material";
            var hairMaterialPrototypeId = bundleContext.context.assetStorage.AssetCatalog.GetAssetByName(hairMaterialAsset).id;
            // その髪が使うマテリアルが記述された素材の取り出しと、マテリアルの生成
            var materialJsonObjects = betaVRoidFile.materialJsonObject["_Materials"];
            // Materials are handled in list order, and each one draws several ids from the shared
            // generator, so reordering the list changes the ids of every later material.
            foreach (var materialJsonObject in materialJsonObjects.ListEnumerable)
            {
                // BaseHairはマテリアルを全て列挙し、それ以外は、使われている髪で絞る。
                if (!bundleContext.BetaVRoidFileUpgrading || isBaseHair)
                {
                    // The filter applies when not upgrading or in base mode; an upgrading non-base
                    // conversion keeps every tagged material, even ones no visible hair uses.
                    if (!referencedMaterialIds.Contains(materialJsonObject["_Id"].StringValue))
                    {
                        continue;
                    }
                }

                var materialTags = materialJsonObject["_Tags"];
                // A material without any "HairEditor" tag is skipped even when referenced.
                if (materialTags.ListEnumerable.Where(tag => tag.StringValue == "HairEditor").Count() == 0)
                {
                    continue;
                }

                // デフォルトの色を作る
                var colorForTransferableColor = Colors.defaultHairMaterialColor;
                // Without upgrading the beta file's colors are ignored and these defaults are
                // used.
                var shadeColorForTransferableColor = Colors.defaultHairMaterialShadeColor;
                var emissionColorForTransferableColor = Colors.defaultHairMaterialHighlightColor;
                var outlineColorForTransferableColor = Colors.defaultHairMaterialOutlineColor;
                // ベータ版から変換している場合
                if (bundleContext.BetaVRoidFileUpgrading)
                {
                    // デフォルト値を、ベータの値で上書き
                    colorForTransferableColor = JsonObjectUtil.GetColorFromJson255(materialJsonObject["_Color"]);
                    // Each of the four colors is read with JsonObjectUtil.GetColorFromJson255 from
                    // its own field of the beta material.
                    shadeColorForTransferableColor = JsonObjectUtil.GetColorFromJson255(materialJsonObject["_ShadeColor"]);
                    emissionColorForTransferableColor = JsonObjectUtil.GetColorFromJson255(materialJsonObject["_HighlightColor"]);
                    outlineColorForTransferableColor = JsonObjectUtil.GetColorFromJson255(materialJsonObject["_OutlineColor"]);
                }

                // Material の生成
                var targetMaterial = Material.CreateForOverriding(
                    new RestorationInfo(bundleContext.context.assetStorage, new AsyncResourceRequestOption(null)),
                    bundleContext.reproductiveRandomIdGenerator,
                    collection.Common,
                    hairMaterialPrototypeId,
                    new Material.MaterialOverrideInitialValue(
                        colorForTransferableColor,
                        shadeColorForTransferableColor,
                        emissionColorForTransferableColor,
                        outlineColorForTransferableColor,
                        1.0f,
                        false,
                        false,
                        false,
                        false
                    ),
                    out _);

                // TransferrableColor の生成が必要
                var colorId = SpecificCollectionUtil.AddColor(bundleContext.reproductiveRandomIdGenerator, collection, Color.gray);
                // The color and bool entries start as gray and false; PickColorableTexture ties
                // them to the texture, and the material's colors come from the override values
                // above, not from these entries.
                var colorUndefinedId = SpecificCollectionUtil.AddBool(bundleContext.reproductiveRandomIdGenerator, collection, false);
                var emissionColorId = SpecificCollectionUtil.AddColor(bundleContext.reproductiveRandomIdGenerator, collection, Color.gray);
                var emissionColorUndefinedId = SpecificCollectionUtil.AddBool(bundleContext.reproductiveRandomIdGenerator, collection, false);

                // テクスチャのマッピング
                var materialMainTexturePath = materialJsonObject["_MainTextureId"].StringValue;

                var materialValueGUID = materialJsonObject["_Id"].StringValue;

                // The main texture comes from the beta file itself, located by the material's
                // "_MainTextureId" and "_Id"; isSharedMaterial is passed on so the image loader
                // knows which collection the texture is for.
                var sourceImage = ImageLoadUtil.GetSourceImage(bundleContext, betaVRoidFile, isSharedMaterial, materialMainTexturePath, false, materialValueGUID);
                // The same transferable texture is later used for both the main and the shade
                // slot.
                var transferableTextureId = SpecificCollectionUtil.PickColorableTexture(bundleContext, collection, null, sourceImage, colorId, colorUndefinedId, N00.TextureModifierPriorities.hairColorPriority, out _);

                // 発光マップをバンドル（Eve2とFloraの髪それぞれのスペキュラをEmissionに入れる）
                var speculerTextureIdString = "CyveZo.TransferableGenerator/EmissionMaps/";
                // Only the exact "Eve2/F00_000_Hair_00_HAIR" prototype picks the Eve2 map; every
                // other prototype id, including an empty one, gets the Flora map.
                if (materialJsonObject["_PrototypeId"].StringValue == "Eve2/F00_000_Hair_00_HAIR")
                {
                    speculerTextureIdString += "Eve2/F00_000_Hair_00_spe.png";
                }
                else
                {
                    speculerTextureIdString += "Flora/F00_000_Hair_00_spe.png";
                }
                // Loads the bundled map as a TextAsset and copies out its bytes, waiting at most
                // one minute for the load.
                var imageBytesForHair = ResourcesUtil.LoadAndConvertInAnyThread<TextAsset, byte[]>(speculerTextureIdString, TimeSpan.FromMinutes(1.0), asset => asset.bytes);
                // The emission map gets its own color entries (emissionColorId and
                // emissionColorUndefinedId) so it is recolored separately from the main texture.
                var sourceImageForHair = ImageLoadUtil.ImageBytesToSourceImage(bundleContext, imageBytesForHair, true);
                var transferableTextureIdForHair = SpecificCollectionUtil.PickColorableTexture(bundleContext, collection, null, sourceImageForHair, emissionColorId, emissionColorUndefinedId, N00.TextureModifierPriorities.hairColorPriority, out _);

                // テクスチャのオーバーライドを発光色にまで適応
                targetMaterial.AddTextureParameterOverrride("MainTexture", new TextureParameterOverride());
                // The three override slots must be added before the indexer reads below, which
                // look them up by the same names.
                targetMaterial.AddTextureParameterOverrride("ShadeTexture", new TextureParameterOverride());
                targetMaterial.AddTextureParameterOverrride("EmissionMapTexture", new TextureParameterOverride());
                // Main and shade share transferableTextureId, so recoloring the hair changes both;
                // only the emission slot points at the bundled map.
                targetMaterial.TextureOverrideParameters["MainTexture"].SetSpecificOverrideId(transferableTextureId);
                targetMaterial.TextureOverrideParameters["ShadeTexture"].SetSpecificOverrideId(transferableTextureId);
                targetMaterial.TextureOverrideParameters["EmissionMapTexture"].SetSpecificOverrideId(transferableTextureIdForHair);

                // マテリアルのバンドルに登録
                collection.Common.AddMaterial(targetMaterial);

                // TransferableMaterialかSharedMaterialか
                if (isSharedMaterial)
                {
                    // A shared material gets a new id from the generator and wraps the material id
                    // together with all four color and bool ids under the label "Hair Material".
                    var sharedHairMaterial = new HairMaterial(
                        bundleContext.reproductiveRandomIdGenerator.GetNext(),
                        null,
                        targetMaterial.Id,
                        colorId,
                        colorUndefinedId,
                        emissionColorId,
                        emissionColorUndefinedId,
                        "Hair Material"
                    );
                    // The key is the freshly drawn shared id, so two beta materials never collide
                    // here, while the mapping below is keyed by beta "_Id" and a repeated "_Id"
                    // overwrites the earlier entry.
                    collection.Global.HairMaterials.Add(sharedHairMaterial.SharedHairMaterialId, sharedHairMaterial);
                    materialIdMapping[materialJsonObject["_Id"].StringValue] = HairMaterialReference.CreateSharedHairMaterial(sharedHairMaterial.SharedHairMaterialId);
                }
                else
                {
                    // Transferable references point straight at the material id added to
                    // collection.Common above.
                    materialIdMapping[materialJsonObject["_Id"].StringValue] = HairMaterialReference.CreateTransferableMaterial(targetMaterial.Id);
                }
            }
        }

        /// <summary>
        /// Converts one file's "HairBoneStore" and "Hairishes" into collection entries and returns
        /// the first BaseHairEditInfo produced, or null. Bone groups are built before hair groups,
        /// and group numbering restarts at 1 for every file because the counters are local to this
        /// call.
        /// </summary>
        private static BaseHairEditInfo GenerateElements(
            BundleContext bundleContext,
            SpecificCollection collection,
            JsonObject hairData,
            Dictionary<string, HairMaterialReference> materialIdMapping,
            bool isBaseHair,
            ICollection<string> referencedHairIds
        )
        {
            // 髪のボーングループと、関連するスケルトンの生成
            if (!isBaseHair && hairData.DictionaryTryGetValue("HairBoneStore", out var hairBoneStoreObj))
            {
                // Bone groups are skipped entirely in base mode and when the file has no
                // "HairBoneStore" key.
                var hairBoneGroupObjs = hairBoneStoreObj["Groups"];
                // The index passed on is one-based list position, so a bone group dropped later
                // still uses up its number: groups at positions 1 and 3 with position 2 dropped
                // are named with 1 and 3.
                foreach (var (obj, index) in hairBoneGroupObjs.ListEnumerable.Select((x, i) => (x, i + 1)))
                {
                    ProcessHairBoneGroup(bundleContext, collection, obj, referencedHairIds, index);
                }
            }

            // 髪の生成
            BaseHairEditInfo baseHairEditInfo = null;
            var hairishDataObjs = hairData["Hairishes"];
            // These counters advance only when a group is produced, so procedural and brush groups
            // are numbered separately and without gaps; for example a hidden procedural group
            // followed by two visible ones gives names with 1 and 2.
            var proceduralHairIndex = 1;
            var brushHairIndex = 1;
            foreach (var obj in hairishDataObjs.ListEnumerable)
            {
                // The counters are passed by ref so that ProcessTopLevelHairish can advance them
                // across successive hairishes.
                var baseHairEditInfo2 = ProcessTopLevelHairish(bundleContext, collection, obj, materialIdMapping, isBaseHair, ref proceduralHairIndex, ref brushHairIndex);
                if (baseHairEditInfo == null)
                {
                    baseHairEditInfo = baseHairEditInfo2;
                }
            }

            return baseHairEditInfo;
        }

        /// <summary>
        /// Collects, for one file, the material GUIDs that hairishes use and the ids of the hair
        /// strands inside hair groups. Without upgrading, invisible hairishes are skipped; in base
        /// mode only base-hair entries count. Child strands are collected whatever their own
        /// visibility.
        /// </summary>
        private static void CollectRef(JsonObject hairishDataObjects,
                                       bool isBaseHair,
                                       bool betaVRoidFileUpgrading,
                                       out HashSet<string> hairIds,
                                       out HashSet<string> materialIds)
        {
            // Both sets start empty on each call, so a file with no matching hairishes yields
            // empty sets; PickHairMaterials then keeps no material unless it is upgrading in
            // non-base mode.
            hairIds = new HashSet<string>();
            materialIds = new HashSet<string>();

            foreach (var hairishDataObj in hairishDataObjects.ListEnumerable)
            {
                // When upgrading, hidden hairishes are still collected because the later
                // converters keep them with IsVisible false.
                if (!betaVRoidFileUpgrading)
                {
                    if (!hairishDataObj["Visibility"].BoolValue)
                    {
                        continue;
                    }
                }

                var type = hairishDataObj["Type"].IntValue;

                // Filtering before the switch keeps a group type from throwing or adding ids in
                // base mode.
                if (isBaseHair && type != baseHairType)
                {
                    continue;
                }

                switch (type)
                {
                    // A hairish of code 0 stops the whole conversion with an exception, as does
                    // any unknown code below.
                    case hairType: throw new Exception();
                    // In non-base mode a base-hair entry reaches here but adds nothing, so its
                    // material is not kept by the reference filter.
                    case baseHairType:
                        {
                            if (isBaseHair)
                            {
                                materialIds.Add(hairishDataObj["Param"]["_MaterialValueGUID"].StringValue);
                            }
                        }
                        break;
                    // Group material plus each child's material are all collected, since children
                    // may name a material of their own; the child ids later decide which hairs a
                    // bone group may keep.
                    case proceduralHairGroupType:
                    case brushHairGroupType:
                        {
                            materialIds.Add(hairishDataObj["Param"]["_MaterialValueGUID"].StringValue);
                            foreach (var childObj in hairishDataObj["Children"].ListEnumerable)
                            {
                                hairIds.Add(childObj["Id"].StringValue);
                                materialIds.Add(childObj["Param"]["_MaterialValueGUID"].StringValue);
                            }
                        }
                        break;
                    default: throw new Exception();
                }
            }
        }

        /// <summary>
        /// Adds one bone group and its skeleton to the collection, or nothing when the group has no
        /// joints or none of its hairs were collected by CollectRef. Display name, hair list and
        /// spring parameters are copied from the JSON; the joint chain becomes a skeleton parented
        /// to the part origin bone.
        /// </summary>
        private static void ProcessHairBoneGroup(
            BundleContext bundleContext,
            SpecificCollection collection,
            JsonObject hairBoneGroupObj,
            ICollection<string> referencedHairIds,
            int index
        )
        {
            var hairBoneGroupId = hairBoneGroupObj["Id"].StringValue;
            LocalizedString name;
            // Only an upgrading conversion uses the beta "DisplayName"; otherwise the name is
            // built from the index alone.
            if (bundleContext.BetaVRoidFileUpgrading && hairBoneGroupObj.DictionaryTryGetValue("DisplayName", out var displayNameObj))
            {
                name = HairLocalizationKeyUtil.CreateProceduralHairGroupIndexed(index, displayNameObj.StringValue);
            }
            else
            {
                name = HairLocalizationKeyUtil.CreateProceduralHairGroupIndexed(index);
            }

            // Hairs that CollectRef did not see, such as children of hidden groups when not
            // upgrading, are dropped from the group.
            var hairIds = hairBoneGroupObj["Hairs"].ListEnumerable.Select(x => x.StringValue).Where(x => referencedHairIds.Contains(x)).ToList();
            var joints = hairBoneGroupObj["Joints"];
            // ジョイントが無い場合はボーングループを生成しない
            if (joints.CollectionCount == 0)
            {
                return;
            }

            // These fields are read before the hair check below, so a missing field can still
            // throw for a group that would then be dropped.
            var weightAnchorPoints = hairBoneGroupObj["WeightAnchorPoints"].ListEnumerable.Select(x => ConvertVector3(x)).ToList();
            var axisHintHairIds = hairBoneGroupObj["AxisHintHairIds"].ListEnumerable.Select(x => x.StringValue).ToList();
            var boneCount = hairBoneGroupObj["BoneCount"].IntValue;
            var springRootRate = hairBoneGroupObj["SpringRootRate"].FloatValue;
            var vrmStiffness = hairBoneGroupObj["VRMStiffness"].FloatValue;
            var vrmGravity = hairBoneGroupObj["VRMGravity"].FloatValue;
            var vrmColliderRadius = hairBoneGroupObj["VRMColliderRadius"].FloatValue;

            // 関連する髪が無い時は生成しない
            if (hairIds.Count == 0)
            {
                // Both early returns come before any id is drawn, so a dropped group uses up no
                // generator ids.
                return;
            }

            // The skeleton id is drawn only here, after the checks, and links the bone group to
            // its skeleton through AdditionalSkeletonId.
            var boneStructureId = bundleContext.reproductiveRandomIdGenerator.GetNext();
            var skeleton = new UnresolvedSkeleton();
            skeleton.ParentBoneName = PartOrigin.partOriginBoneId;
            // ConvertJointsToBone returns the first joint as root with positions already turned
            // into parent-relative ones.
            skeleton.RootBone = ConvertJointsToBone(joints);
            collection.Addition.Skeleton.Skeletons.Add(boneStructureId, skeleton);

            var hairBoneGroup = new HairBoneGroup
            {
                Id = hairBoneGroupId,
                Name = name,
                AdditionalSkeletonId = boneStructureId,
                HairIds = hairIds,
                AxisHintHairIds = axisHintHairIds,
                BoneCount = boneCount,
                SpringRootRate = springRootRate,
                VRMSpringBoneStiffness = vrmStiffness,
                VRMSpringBoneGravity = vrmGravity,
                VRMSpringBoneColliderRadius = vrmColliderRadius,
                WeightAnchorPoints = weightAnchorPoints
            };
            // AddLast keeps bone groups in file order; the key is the beta group "Id", not a
            // generated id.
            collection.Addition.Hair.HairBoneGroups.AddLast(hairBoneGroup.Id, hairBoneGroup);
        }

        /// <summary>
        /// Turns an ordered joint list into a single chain where joint i is the only child of joint
        /// i-1, then rewrites each joint's transform from model space to parent-relative space. For
        /// joints A, B, C it builds C first, wraps it as child of B, then B as child of A, and
        /// returns A. The caller ensures at least one joint, since an empty list would make
        /// lastIndex -1.
        /// </summary>
        private static UnresolvedBone ConvertJointsToBone(JsonObject joints)
        {
            var lastIndex = joints.CollectionCount - 1;
            var lastBoneObj = joints[lastIndex];
            var currentBone = new UnresolvedBone
            {
                Id = new UnresolvedBoneId(lastBoneObj["Name"].StringValue).MakeAdditional(),
                Transform = new Transform(
                    ConvertVector3(lastBoneObj["Position"]),
                    ConvertQuaternion(lastBoneObj["Rotation"]),
                    Vector3.one
                ),
                Children = new Dictionary<UnresolvedBoneId, UnresolvedBone>()
            };
            // Building from the end backwards lets each new bone take the already built one as its
            // child in its initializer.
            for (var i = lastIndex - 1; i >= 0; i--)
            {
                var boneObj = joints[i];
                var bone = new UnresolvedBone
                {
                    Id = new UnresolvedBoneId(boneObj["Name"].StringValue).MakeAdditional(),
                    Transform = new Transform(
                        ConvertVector3(boneObj["Position"]),
                        ConvertQuaternion(boneObj["Rotation"]),
                        Vector3.one
                    ),
                    Children = new Dictionary<UnresolvedBoneId, UnresolvedBone>
                    {
                        { currentBone.Id, currentBone }
                    }
                };
                // After the last pass currentBone is the first joint, the root of the chain.
                currentBone = bone;
            }

            // Starting with the identity matrix treats the root's transform as already relative to
            // the skeleton's parent bone.
            BoneGlobalToLocalAux(currentBone, Matrix4x4.identity);
            return currentBone;
        }

        /// <summary>
        /// Converts a chain of bones whose transforms are given in a shared space into transforms
        /// relative to their parent, walking down the single child of each bone. Only the first
        /// child is followed, which covers every bone of chains built by ConvertJointsToBone.
        /// </summary>
        private static void BoneGlobalToLocalAux(UnresolvedBone bone, Matrix4x4 parentTransform)
        {
            var transform = Matrix4x4.TRS(bone.Transform.Position, bone.Transform.Rotation, bone.Transform.Scale);
            // Local transform is parent inverse times global; for a parent at (0, 1, 0) and a
            // child at (0, 0.8, 0), both unrotated, the child's local position becomes (0, -0.2,
            // 0).
            var localToWorld = parentTransform.inverse * transform;
            // Scale from the decomposition is discarded and reset to one below, so only position
            // and rotation survive.
            MatrixUtil.DecomposeTRS(localToWorld, out var position, out var rotation, out _);
            bone.Transform = new Transform(position, rotation, Vector3.one);

            if (bone.Children.Count == 0)
            {
                return;
            }

            // The product of parent and local transform restores this bone's global matrix, which
            // is the parent matrix the child needs.
            BoneGlobalToLocalAux(bone.Children.First().Value, parentTransform * localToWorld);
        }

        /// <summary>
        /// Dispatches one top-level hairish by its type code, adds what it produces to the
        /// collection, and returns edit info only for base hair in base mode. The group counters
        /// advance only when a group is actually returned.
        /// </summary>
        private static BaseHairEditInfo ProcessTopLevelHairish(
            BundleContext bundleContext,
            SpecificCollection collection,
            JsonObject hairishDataObject,
            Dictionary<string, HairMaterialReference> materialIdMapping,
            bool isBaseHair,
            ref int proceduralHairGroupIndex,
            ref int brushHairGroupIndex
        )
        {
            var data = hairishDataObject;
            BaseHairEditInfo baseHairEditInfo = null;
            var type = data["Type"].IntValue;

            // In base mode every non-base entry is ignored without reaching the throwing cases of
            // the switch.
            if (isBaseHair && type != baseHairType)
            {
                return null;
            }

            switch (type)
            {
                case hairType: throw new Exception();
                case baseHairType:
                    // BaseHairカテゴリ以外ではベースの髪を生成しない
                    if (!isBaseHair)
                    {
                        // Outside base mode base-hair entries are silently dropped.
                        return null;
                    }

                    // A hidden base hairish returns null, so nothing is added and the caller keeps
                    // looking for edit info.
                    var r = ConvertBaseHair(bundleContext, data, materialIdMapping, collection);
                    if (r != null)
                    {
                        // The part group goes into collection.Base, unlike the hair groups below,
                        // which go into collection.Addition.
                        var partGroup = r.Value.partGroup;
                        collection.Base.PartGroups.Add(partGroup.Id, partGroup);
                        baseHairEditInfo = r.Value.set;
                    }
                    break;
                case proceduralHairGroupType:
                    // The current index is used for the group's name before it is advanced.
                    var proceduralHairGroup = ConvertProceduralHairGroup(bundleContext, data, materialIdMapping, collection.Common, proceduralHairGroupIndex);
                    if (proceduralHairGroup != null)
                    {
                        proceduralHairGroupIndex += 1;
                        collection.Addition.Hair.HairGroups.AddLast(proceduralHairGroup.Id, HairGroup.CreateProceduralHairGroup(proceduralHairGroup));
                    }
                    break;
                case brushHairGroupType:
                    var brushHairGroup = ConvertBrushHairGroup(bundleContext, data, materialIdMapping, collection.Common, brushHairGroupIndex);
                    if (brushHairGroup != null)
                    {
                        brushHairGroupIndex += 1;
                        collection.Addition.Hair.HairGroups.AddLast(brushHairGroup.Id, HairGroup.CreateBrushHairGroup(brushHairGroup));
                    }
                    break;
                default: throw new Exception();
            }

            return baseHairEditInfo;
        }

        /// <summary>
        /// Builds the base hair part group from the N00 base hair asset and sets its material
        /// colors and main texture, returning the part group with the edit info that records the
        /// override and color ids; returns null when the hairish is hidden, whether or not the
        /// conversion is upgrading.
        /// </summary>
        public static (PartGroup partGroup, BaseHairEditInfo set)? ConvertBaseHair(
            BundleContext bundleContext,
            JsonObject hairishData,
            Dictionary<string, HairMaterialReference> materialIdMapping,
            SpecificCollection collection)
        {
            var visibility = hairishData["Visibility"];
            if (visibility.BoolValue == false) // 表示の有無
            {
                return null;
            }

            var rrnd = bundleContext.reproductiveRandomIdGenerator;
            var assetStorage = bundleContext.context.assetStorage;
            var common = collection.Common;
            var info = new RestorationInfo(assetStorage, new AsyncResourceRequestOption(null));
            // Asset ids come from the catalog by name, so renaming the asset breaks this lookup.
            var partGroupAssetId = assetStorage.AssetCatalog.GetAssetByName("N00/N00_BaseHair.partgroup").id;
            var partGroup = PartGroup.CreateWithAssetId(info, common, rrnd, partGroupAssetId);

            // BaseHairのオーバーライドしたマテリアルに対して、デフォルトの色を上書き
            var part = partGroup.PartOverrides.First().Value.OverridePart;
            // Only the first part override and its first material override are edited; the asset
            // must provide both or First throws.
            var materialId = part.MaterialOverrides.First().Value.OverrideWithDisableFlag.OverrideValueId;
            var material = common.Materials[materialId];
            // Attaches a male blend shape reference with its "baseMale" element at weight 100 to
            // the base hair part.
            var blendShapeForBaseHair = "BlendShape.N00_BaseHair.Male";
            part.BlendShapeReferences.Add(blendShapeForBaseHair, BlendShapeReference.Create(blendShapeForBaseHair,
                new BlendShapeBoneTransformReference(new[] { new BlendShapeBoneTransformReference.Element("baseMale", 100) })));

            // デフォルト値を作る
            Color colorForTransferableColor = Colors.defaultHairMaterialColor;
            // These defaults stay in place unless the conversion is upgrading and the mapped
            // material overrides the matching color.
            Color shadeColorForTransferableColor = Colors.defaultHairMaterialShadeColor;
            Color emissionColorForTransferableColor = Colors.defaultHairMaterialHighlightColor;
            Color outlineColorForTransferableColor = Colors.defaultHairMaterialOutlineColor;
            // ベータ版から変換している場合
            if (bundleContext.BetaVRoidFileUpgrading)
            {
                // デフォルト値を、ベータから変換したマテリアルの値で上書き
                var hairMaterialReference = materialIdMapping[hairishData["Param"]["_MaterialValueGUID"].StringValue];
                // In base mode PickHairMaterials always registered transferable materials in this
                // collection, so TransferableMaterialId resolves here; a GUID with no mapped
                // material throws KeyNotFoundException.
                var colorOverrides = collection.Common.Materials[hairMaterialReference.TransferableMaterialId].ColorOverrideParameters;
                // Each color is copied only when its status is Override; any other status keeps
                // the default for that color.
                if (colorOverrides["Color"].Status == NonRemovableOverrideStatus.Override)
                {
                    colorForTransferableColor = collection.Common.Colors[colorOverrides["Color"].OverrideWithDisableFlag.OverrideValueId].Value;
                }
                if (colorOverrides["ShadeColor"].Status == NonRemovableOverrideStatus.Override)
                {
                    shadeColorForTransferableColor = collection.Common.Colors[colorOverrides["ShadeColor"].OverrideWithDisableFlag.OverrideValueId].Value;
                }
                if (colorOverrides["EmissionColor"].Status == NonRemovableOverrideStatus.Override)
                {
                    emissionColorForTransferableColor = collection.Common.Colors[colorOverrides["EmissionColor"].OverrideWithDisableFlag.OverrideValueId].Value;
                }
                if (colorOverrides["OutlineColor"].Status == NonRemovableOverrideStatus.Override)
                {
                    outlineColorForTransferableColor = collection.Common.Colors[colorOverrides["OutlineColor"].OverrideWithDisableFlag.OverrideValueId].Value;
                }
            }

            // The colors are written into the asset's material, and materialOverrideIdInfo returns
            // the ids of the created override values for BaseHairEditInfo.
            material.SetForOverriding(rrnd, common, new Material.MaterialOverrideInitialValue(
                colorForTransferableColor,
                shadeColorForTransferableColor,
                emissionColorForTransferableColor,
                outlineColorForTransferableColor,
                1.0f,
                false,
                false,
                false,
                false
            ), out var materialOverrideIdInfo);

            // TransferrableColor の生成が必要
            var colorId = SpecificCollectionUtil.AddColor(rrnd, collection, Color.gray);
            // Only one color and bool pair is made here, and unlike PickHairMaterials no emission
            // texture is attached.
            var colorUndefinedId = SpecificCollectionUtil.AddBool(rrnd, collection, false);

            // ベースの髪のメインテクスチャ
            const string mainTexturePath = "N00/N00_BaseHair/N00_BaseHair/N00_000_00_HairBack_00.texture.high.png";
            // The main texture is a fixed asset, not a texture from the beta file.
            var imagePath = bundleContext.context.assetStorage.AssetCatalog.GetAssetByName(mainTexturePath).id;
            var imageData = bundleContext.context.assetStorage.GetAssetBytes(imagePath);
            var sourceImage = ImageLoadUtil.ImageBytesToSourceImage(bundleContext, imageData, false);
            var transferableTextureId = SpecificCollectionUtil.PickColorableTexture(bundleContext, collection, null, sourceImage, colorId, colorUndefinedId, N00.TextureModifierPriorities.hairColorPriority, out var pickedTextureKey);
            // Main and shade textures share one transferable id, as in PickHairMaterials.
            material.TextureOverrideParameters["MainTexture"].SetSpecificOverrideId(transferableTextureId);
            material.TextureOverrideParameters["ShadeTexture"].SetSpecificOverrideId(transferableTextureId);
            // The picked texture key is kept with the ids so the base hair texture can be edited
            // after conversion.
            var set = new BaseHairEditInfo(materialOverrideIdInfo, colorId, colorUndefinedId, pickedTextureKey);

            return (partGroup, set);
        }

        // 全体を大幅に移動させたりしている場合はズレが生じる可能性がある為
        // グループのOriginがガイドの始点になるように全体をずらす
        private static void ResetGuideOrigin(Guide guide, IEnumerable<IHair> hairs)
        {
            // The first raw cylinder point becomes the new guide origin; an empty
            // RawCylinderPoints list makes this index throw.
            var origin = guide.RawCylinderPoints[0].position;
            // Translating by the negative origin moves the first raw point to zero; for a first
            // point at (0.1, 1.5, 0), a second point at (0.1, 1.4, 0.05) becomes (0, -0.1, 0.05).
            var localToWorldMatrix = Matrix4x4.Translate(-origin);
            // Cylinder points are rebuilt rather than edited in place, keeping their rotation and
            // hull unchanged.
            for (var i = 0; i < guide.RawCylinderPoints.Count; i++)
            {
                var cylinderPoint = guide.RawCylinderPoints[i];
                guide.RawCylinderPoints[i] = new CylinderPoint
                {
                    position = localToWorldMatrix.MultiplyPoint(cylinderPoint.position),
                    quaternion = cylinderPoint.quaternion,
                    hull = cylinderPoint.hull
                };
            }

            // Adding the same offset to the guide's origin keeps the points where they were in
            // model space: an origin at (0, 0, 0) moves to (0.1, 1.5, 0).
            guide.Origin = new Transform(guide.Origin.Position + origin, guide.Origin.Rotation, guide.Origin.Scale);
            // The inverse of the updated origin maps the strands' control points into the guide's
            // new local space.
            var worldToLocalMatrix = guide.Origin.GetLocalToWorld().inverse;
            // Every control point of every strand is rewritten in place; strands must already be
            // added to the group, which is why callers run this after adding children.
            foreach (var hair in hairs)
            {
                for (var i = 0; i < hair.ControlPoints.Count; i++)
                {
                    hair.ControlPoints[i] = hair.ControlPoints[i].GetTransformed(worldToLocalMatrix);
                }
            }
        }

        /// <summary>
        /// Builds a procedural hair group with its parameters, guide and child strands, then
        /// re-centers the guide; returns null for a hidden group only when not upgrading, and
        /// otherwise keeps it with its visibility flag.
        /// </summary>
        private static ProceduralHairGroup ConvertProceduralHairGroup(BundleContext bundleContext,
                                                                      JsonObject hairishData,
                                                                      Dictionary<string, HairMaterialReference> materialIdMapping,
                                                                      Common.SpecificTypes.Common common,
                                                                      int index)
        {
            if (!bundleContext.BetaVRoidFileUpgrading)
            {
                if (hairishData["Visibility"].BoolValue == false) // 表示の有無
                {
                    return null;
                }
            }

            // Building ParameterSet creates the group's width curve and draws its id before the
            // children are converted, and the children receive that id as parentWidthCurveId.
            var proceduralHairGroup = new ProceduralHairGroup
            {
                Id = hairishData["Id"].StringValue,
                ParameterSet = ConvertProceduralHairGroupParameterSet(bundleContext,
                    hairishData["Param"],
                    materialIdMapping,
                    common),
                Guide = ConvertGuide(hairishData["Guide"]),
                TransformId = PartOrigin.partOriginBoneId,
                IsVisible = hairishData["Visibility"].BoolValue
            };
            // An upgrading file with a "DisplayName" gets a name without the index; otherwise the
            // index passed in is used.
            if (bundleContext.BetaVRoidFileUpgrading && hairishData.DictionaryTryGetValue("DisplayName", out var displayNameObj))
            {
                proceduralHairGroup.Name = HairLocalizationKeyUtil.CreateProceduralHairGroupUnindexed(displayNameObj.StringValue);
            }
            else
            {
                proceduralHairGroup.Name = HairLocalizationKeyUtil.CreateProceduralHairGroupIndexed(index);
            }
            // Children are added before ResetGuideOrigin so their control points are moved along
            // with the guide.
            ConvertProceduralHairGroupChildren(bundleContext, hairishData["Children"], materialIdMapping,proceduralHairGroup.ParameterSet.HairParameterSet.HairWidthCurveId, common).ForEach(x => proceduralHairGroup.Add(x));
            // 全体を大幅に移動させたりしている場合はズレが生じる可能性がある為
            // グループのOriginがガイドの始点になるように全体をずらす
            ResetGuideOrigin(proceduralHairGroup.Guide, proceduralHairGroup.HairStrands);
            return proceduralHairGroup;
        }

        /// <summary>
        /// Gathers the group-level parameter sets; the material is required here, so a group GUID
        /// missing from materialIdMapping throws KeyNotFoundException.
        /// </summary>
        private static ProceduralHairGroupParameterSet ConvertProceduralHairGroupParameterSet(
            BundleContext bundleContext,
            JsonObject hairishParameterData,
            Dictionary<string, HairMaterialReference> materialIdMapping,
            Common.SpecificTypes.Common common
        )
        {
            return new ProceduralHairGroupParameterSet
            {
                GuideParameterSet = ConvertGuideParameterSet(hairishParameterData),
                HairParameterSet = ConvertProceduralHairGroupHairParameterSet(bundleContext, hairishParameterData, common),
                HairMaterialReference = materialIdMapping[hairishParameterData["_MaterialValueGUID"].StringValue],
                ProceduralFormParameterSet = ConvertProceduralFormParameterSet(hairishParameterData),
                TextureParameterSet = ConvertHairGroupTextureParameterSet(hairishParameterData)
            };
        }

        /// <summary>
        /// Converts each child into a procedural strand and skips those that come back null; the
        /// one-based index counts skipped children too, so visible children at positions 1 and 3
        /// keep the numbers 1 and 3.
        /// </summary>
        private static List<ProceduralHair> ConvertProceduralHairGroupChildren(
            BundleContext bundleContext,
            JsonObject childrenData,
            Dictionary<string, HairMaterialReference> materialIdMapping,
            string parentWidthCurveId,
            Common.SpecificTypes.Common common)
        {
            var result = new List<ProceduralHair>();
            foreach (var (childObj,index) in childrenData.ListEnumerable.Select((x,i) => (x,i+1)))
            {
                    var converted = ConvertProceduralHair(bundleContext, childObj, materialIdMapping, parentWidthCurveId, common, index);
                    if (converted != null)
                    {
                        result.Add(converted);
                    }
            }

            return result;
        }

        /// <summary>
        /// Converts one strand, returning null for a hidden strand only when not upgrading; its
        /// width curve can fall back to parentWidthCurveId when the strand inherits an empty curve.
        /// </summary>
        private static ProceduralHair ConvertProceduralHair(BundleContext bundleContext,
                                                            JsonObject hairData,
                                                            Dictionary<string, HairMaterialReference> materialIdMapping,
                                                            string parentWidthCurveId,
                                                            Common.SpecificTypes.Common common,
                                                            int index)
        {
            if (!bundleContext.BetaVRoidFileUpgrading)
            {
                if (!hairData["Visibility"].BoolValue) // 表示の有無
                {
                    return null;
                }
            }

            // The initializer builds ParameterSet before ControlPoints, so any new width curve is
            // added to common before the control point arrays are checked.
            var proceduralHair = new ProceduralHair
            {
                Id = hairData["Id"].StringValue,
                ParameterSet = ConvertProceduralHairParameterSet(
                    bundleContext,
                    hairData["Param"],
                    materialIdMapping,
                    parentWidthCurveId,
                    common
                ),
                ControlPoints = ConvertControlPointList(hairData),
                IsVisible = hairData["Visibility"].BoolValue
            };
            // Unlike groups, strands always get an indexed name, with the beta "DisplayName" added
            // when upgrading.
            if (bundleContext.BetaVRoidFileUpgrading && hairData.DictionaryTryGetValue("DisplayName", out var displayNameObj))
            {
                proceduralHair.Name = HairLocalizationKeyUtil.CreateProceduralHairStrandIndexed(index, displayNameObj.StringValue);
            }
            else
            {
                proceduralHair.Name = HairLocalizationKeyUtil.CreateProceduralHairStrandIndexed(index);
            }

            return proceduralHair;
        }

        /// <summary>
        /// Brush counterpart of ConvertProceduralHairGroup: same visibility rule, guide conversion,
        /// child handling and re-centering, but with brush parameter sets and grouplet children.
        /// </summary>
        private static BrushHairGroup ConvertBrushHairGroup(BundleContext bundleContext,
                                                            JsonObject hairishData,
                                                            Dictionary<string, HairMaterialReference> materialIdMapping,
                                                            Common.SpecificTypes.Common common,
                                                            int index)
        {
            if (!bundleContext.BetaVRoidFileUpgrading)
            {
                if (hairishData["Visibility"].BoolValue == false) // 表示の有無
                {
                    return null;
                }
            }

            // TransformId ties the group to the part origin bone set in Convert.
            var brushHairGroup = new BrushHairGroup
            {
                Id = hairishData["Id"].StringValue,
                TransformId = PartOrigin.partOriginBoneId,
                ParameterSet = ConvertBrushHairGroupParameterSet(bundleContext,
                    hairishData["Param"],
                    materialIdMapping,
                    common),
                Guide = ConvertGuide(hairishData["Guide"]),
                IsVisible = hairishData["Visibility"].BoolValue
            };
            // Brush groups keep the index in their name even when upgrading with a "DisplayName".
            if (bundleContext.BetaVRoidFileUpgrading && hairishData.DictionaryTryGetValue("DisplayName", out var displayNameObj))
            {
                brushHairGroup.Name = HairLocalizationKeyUtil.CreateBrushHairGroupIndexed(index, hairishData["DisplayName"].StringValue);
            }
            else
            {
                brushHairGroup.Name = HairLocalizationKeyUtil.CreateBrushHairGroupIndexed(index);
            }

            // As with procedural groups, children must be added before re-centering so their
            // points are moved too.
            ConvertBrushHairGroupChildren(bundleContext, hairishData["Children"], materialIdMapping,brushHairGroup.ParameterSet.HairParameterSet.HairWidthCurveId, common).ForEach(x => brushHairGroup.Add(x));
            // 全体を大幅に移動させたりしている場合はズレが生じる可能性がある為
            // グループのOriginがガイドの始点になるように全体をずらす
            ResetGuideOrigin(brushHairGroup.Guide, brushHairGroup.HairStrands);
            return brushHairGroup;
        }

        /// <summary>
        /// Same as the procedural parameter set but without a procedural form set; a missing group
        /// material GUID throws KeyNotFoundException.
        /// </summary>
        private static BrushHairGroupParameterSet ConvertBrushHairGroupParameterSet(
            BundleContext bundleContext,
            JsonObject hairishParameterData,
            Dictionary<string, HairMaterialReference> materialIdMapping,
            Common.SpecificTypes.Common common
        )
        {
            return new BrushHairGroupParameterSet
            {
                GuideParameterSet = ConvertGuideParameterSet(hairishParameterData),
                HairParameterSet = ConvertBrushHairGroupHairParameterSet(bundleContext, hairishParameterData, common),
                HairMaterialReference = materialIdMapping[hairishParameterData["_MaterialValueGUID"].StringValue],
                TextureParameterSet = ConvertHairGroupTextureParameterSet(hairishParameterData)
            };
        }

        /// <summary>
        /// Converts children into brush grouplets with one-based indices that count skipped
        /// children, matching ConvertProceduralHairGroupChildren.
        /// </summary>
        private static List<BrushHairGrouplet> ConvertBrushHairGroupChildren(
            BundleContext bundleContext,
            JsonObject childrenData,
            Dictionary<string, HairMaterialReference> materialIdMapping,
            string parentWidthCurveId,
            Common.SpecificTypes.Common common)
        {
            var result = new List<BrushHairGrouplet>();
            foreach (var (childObj, index) in childrenData.ListEnumerable.Select((x, i) => (x,i+1)))
            {
                    var converted = ConvertBrushHairGrouplet(bundleContext, childObj, materialIdMapping, parentWidthCurveId, common, index);
                    if (converted != null)
                    {
                        result.Add(converted);
                    }
            }

            return result;
        }

        /// <summary>
        /// Converts one brush strand and wraps it in an unpaired grouplet; returns null for a
        /// hidden strand only when not upgrading.
        /// </summary>
        private static BrushHairGrouplet ConvertBrushHairGrouplet(BundleContext bundleContext,
                                                                  JsonObject hairData,
                                                                  Dictionary<string, HairMaterialReference> materialIdMapping,
                                                                  string parentWidthCurveId,
                                                                  Common.SpecificTypes.Common common,
                                                                  int index)
        {
            if (!bundleContext.BetaVRoidFileUpgrading)
            {
                if (!hairData["Visibility"].BoolValue) // 表示の有無
                {
                    return null;
                }
            }

            var brushHair = new BrushHair
            {
                Id = hairData["Id"].StringValue,
                IsVisible = hairData["Visibility"].BoolValue,
                ParameterSet = ConvertBrushHairParameterSet(
                    bundleContext,
                    hairData["Param"],
                    materialIdMapping,
                    parentWidthCurveId,
                    common
                ),
                ControlPoints = ConvertControlPointList(hairData),
            };
            if (bundleContext.BetaVRoidFileUpgrading && hairData.DictionaryTryGetValue("DisplayName", out var displayNameObj))
            {
                brushHair.Name = HairLocalizationKeyUtil.CreateBrushHairStrandIndexed(index, displayNameObj.StringValue);
            }
            else
            {
                brushHair.Name = HairLocalizationKeyUtil.CreateBrushHairStrandIndexed(index);
            }

            // Each strand becomes its own unpaired grouplet; the grouplet id is drawn after the
            // strand's width curve, so it follows that curve's id in generator order.
            var unpairedBrushHairGrouplet = new UnpairedBrushHairGrouplet { Hair = brushHair };
            return BrushHairGrouplet.CreateUnpaired(bundleContext.reproductiveRandomIdGenerator.GetNext(), null, unpairedBrushHairGrouplet);
        }

        /// <summary>
        /// Copies the raw and offset cylinder point lists; only the raw list is later moved by
        /// ResetGuideOrigin.
        /// </summary>
        private static Guide ConvertGuide(JsonObject guideData)
        {
            return new Guide
            {
                RawCylinderPoints = ConvertCylinderPointList(guideData["RawCylinderPoints"]),
                OffsetCylinderPoints = ConvertCylinderPointList(guideData["OffsetCylinderPoints"])
            };
        }

        /// <summary>
        /// Keeps list order and length; an empty list gives an empty result.
        /// </summary>
        private static List<CylinderPoint> ConvertCylinderPointList(JsonObject cylinderPointListData)
        {
            var result = new List<CylinderPoint>();
            foreach (var cylinderPointData in cylinderPointListData.ListEnumerable)
            {
                result.Add(ConvertCylinderPoint(cylinderPointData));
            }

            return result;
        }

        /// <summary>
        /// Each point carries a position, a rotation and a hull of angle and radius pairs, copied
        /// field by field.
        /// </summary>
        private static CylinderPoint ConvertCylinderPoint(JsonObject cylinderPointData)
        {
            return new CylinderPoint
            {
                position = ConvertVector3(cylinderPointData["position"]),
                quaternion = ConvertQuaternion(cylinderPointData["quaternion"]),
                hull = ConvertAngleRadiusList(cylinderPointData["hull"])
            };
        }

        /// <summary>
        /// Keeps the hull entries in their JSON order.
        /// </summary>
        private static List<AngleRadius> ConvertAngleRadiusList(JsonObject angleRadiusListData)
        {
            var result = new List<AngleRadius>();
            foreach (var angleRadiusData in angleRadiusListData.ListEnumerable)
            {
                result.Add(ConvertAngleRadius(angleRadiusData));
            }

            return result;
        }

        /// <summary>
        /// Reads the "angle" and "radius" floats as they are, with no unit conversion.
        /// </summary>
        private static AngleRadius ConvertAngleRadius(JsonObject angleRadiusData)
        {
            return new AngleRadius
            {
                angle = angleRadiusData["angle"].FloatValue,
                radius = angleRadiusData["radius"].FloatValue
            };
        }

        /// <summary>
        /// Zips the "Points", "Normals" and "Uvs" arrays by index into control points.
        /// </summary>
        private static List<ControlPoint> ConvertControlPointList(JsonObject hairData)
        {
            var points = hairData["Points"];
            var normals = hairData["Normals"];
            var uvs = hairData["Uvs"];
            var count = points.CollectionCount;
            // All three arrays must have the same length; any mismatch aborts the conversion with
            // an exception.
            if (count != normals.CollectionCount || count != uvs.CollectionCount)
            {
                throw new Exception();
            }

            var result = new List<ControlPoint>();
            for (var i = 0; i < count; i++)
            {
                var controlPoint = new ControlPoint
                {
                    Point = ConvertVector3(points[i]),
                    Normal = ConvertVector3(normals[i]),
                    Uv = ConvertVector2(uvs[i])
                };
                result.Add(controlPoint);
            }

            return result;
        }

        /// <summary>
        /// Each guide parameter goes through GetFloatParameterValue, so inherited values are
        /// honored.
        /// </summary>
        private static GuideParameterSet ConvertGuideParameterSet(JsonObject hairishParameterData)
        {
            return new GuideParameterSet
            {
                Height = GetFloatParameterValue(hairishParameterData["_Height"]),
                Offset = GetFloatParameterValue(hairishParameterData["_Offset"]),
                FrontFitness = GetFloatParameterValue(hairishParameterData["_FrontFitness"]),
                SideFitness = GetFloatParameterValue(hairishParameterData["_SideFitness"])
            };
        }

        private static ProceduralHairGroupHairParameterSet ConvertProceduralHairGroupHairParameterSet(
            BundleContext bundleContext,
            JsonObject hairishParameterData,
            Common.SpecificTypes.Common common
        )
        {
            // The group's width curve is built with no fallback id, so it is always read from the
            // group's own data.
            return new ProceduralHairGroupHairParameterSet
            {
                WidthScale = GetFloatParameterValue(hairishParameterData["_WidthScale"]),
                ThicknessScale = GetFloatParameterValue(hairishParameterData["_ThicknessScale"]),
                TwistAmplitude = GetFloatParameterValue(hairishParameterData["_TwistAmplitude"]),
                TwistDistortion = GetFloatParameterValue(hairishParameterData["_TwistDistortion"]),
                DivisionCount = GetIntParameterValue(hairishParameterData["_DivisionCount"]),
                CrossSection = GetCrossSectionParameterValue(hairishParameterData["_CrossSection"]),
                HairWidthCurveId = GetCurveParameterValue(bundleContext,
                    hairishParameterData["_WidthCurve"],
                    null,
                    common)
            };
        }

        /// <summary>
        /// Copies the procedural form parameters one to one; each may be inherited through
        /// GetFloatParameterValue or GetIntParameterValue.
        /// </summary>
        private static ProceduralFormParameterSet ConvertProceduralFormParameterSet(JsonObject hairishParameterData)
        {
            return new ProceduralFormParameterSet
            {
                Length = GetFloatParameterValue(hairishParameterData["_Length"]),
                AngleFrom = GetFloatParameterValue(hairishParameterData["_AngleFrom"]),
                AngleWidth = GetFloatParameterValue(hairishParameterData["_AngleWidth"]),
                UvCenterX = GetFloatParameterValue(hairishParameterData["_UVCenterX"]),
                UvCenterY = GetFloatParameterValue(hairishParameterData["_UVCenterY"]),
                HairCount = GetIntParameterValue(hairishParameterData["_HairCount"]),
                GrowFrom = GetFloatParameterValue(hairishParameterData["_GrowFrom"]),
                ThicknessJitterAmplitude = GetFloatParameterValue(hairishParameterData["_ThicknessJitterAmplitude"]),
                ThicknessJitterFrequency = GetFloatParameterValue(hairishParameterData["_ThicknessJitterFrequency"]),
                ThicknessJitterShift = GetFloatParameterValue(hairishParameterData["_ThicknessJitterShift"]),
                PartingLength = GetFloatParameterValue(hairishParameterData["_PartingLength"]),
                PartingAngle = GetFloatParameterValue(hairishParameterData["_PartingAngle"]),
                PartingBias = GetFloatParameterValue(hairishParameterData["_PartingBias"]),
                TipsCurliness = GetFloatParameterValue(hairishParameterData["_TipsCurliness"]),
                FlowDirection = GetFloatParameterValue(hairishParameterData["_FlowDirection"]),
                FlowCurvePointDiff = GetFloatParameterValue(hairishParameterData["_FlowCurvePointDiff"]),
                FlowCurvePointT = GetFloatParameterValue(hairishParameterData["_FlowCurvePointT"])
            };
        }

        /// <summary>
        /// The group-level texture parameters; strands read the same three fields through
        /// ConvertHairTextureParameterSet.
        /// </summary>
        private static HairGroupTextureParameterSet ConvertHairGroupTextureParameterSet(JsonObject hairishParameterData)
        {
            return new HairGroupTextureParameterSet
            {
                TextureWidthScale = GetFloatParameterValue(hairishParameterData["_TextureWidthScale"]),
                TextureHeightDistortion = GetFloatParameterValue(hairishParameterData["_TextureHeightDistortion"]),
                TextureOffsetX = GetFloatParameterValue(hairishParameterData["_TextureOffsetX"])
            };
        }

        /// <summary>
        /// Brush group hair parameters, like the procedural ones plus the two position offsets.
        /// </summary>
        private static BrushHairGroupHairParameterSet ConvertBrushHairGroupHairParameterSet(
            BundleContext bundleContext,
            JsonObject hairishParameterData,
            Common.SpecificTypes.Common common
        )
        {
            return new BrushHairGroupHairParameterSet
            {
                PositionOffsetX = GetFloatParameterValue(hairishParameterData["_PositionOffsetX"]),
                PositionOffsetY = GetFloatParameterValue(hairishParameterData["_PositionOffsetY"]),
                WidthScale = GetFloatParameterValue(hairishParameterData["_WidthScale"]),
                ThicknessScale = GetFloatParameterValue(hairishParameterData["_ThicknessScale"]),
                TwistAmplitude = GetFloatParameterValue(hairishParameterData["_TwistAmplitude"]),
                TwistDistortion = GetFloatParameterValue(hairishParameterData["_TwistDistortion"]),
                DivisionCount = GetIntParameterValue(hairishParameterData["_DivisionCount"]),
                CrossSection = GetCrossSectionParameterValue(hairishParameterData["_CrossSection"]),
                HairWidthCurveId = GetCurveParameterValue(bundleContext,
                    hairishParameterData["_WidthCurve"],
                    null,
                    common)
            };
        }

        /// <summary>
        /// Builds a strand's parameter set; the material reference stays null unless the strand has
        /// its own material and a GUID to look up.
        /// </summary>
        private static ProceduralHairParameterSet ConvertProceduralHairParameterSet(
            BundleContext bundleContext,
            JsonObject hairishParameterData,
            Dictionary<string, HairMaterialReference> materialIdMapping,
            string parentWidthCurveId,
            Common.SpecificTypes.Common common
        )
        {
            var proceduralHairParameterSet = new ProceduralHairParameterSet();

            var materialHasOwnValue = hairishParameterData["_MaterialHasOwnValue"];
            // Both conditions are needed: a true flag without a "_MaterialValueGUID" key gives
            // null instead of a failing lookup, while a present GUID that was never mapped throws
            // KeyNotFoundException.
            proceduralHairParameterSet.HairMaterialReference =
                materialHasOwnValue.BoolValue && hairishParameterData.DictionaryContainsKey("_MaterialValueGUID")
                    ? materialIdMapping[hairishParameterData["_MaterialValueGUID"].StringValue]
                    : null;
            proceduralHairParameterSet.TextureParameterSet = ConvertHairTextureParameterSet(hairishParameterData);
            proceduralHairParameterSet.HairParameterSet = ConvertProceduralHairHairParameterSet(
                bundleContext,
                hairishParameterData,
                parentWidthCurveId,
                common);
            return proceduralHairParameterSet;
        }

        private static HairTextureParameterSet ConvertHairTextureParameterSet(JsonObject hairishParameterData)
        {
            return new HairTextureParameterSet
            {
                TextureWidthScale = GetFloatParameterValue(hairishParameterData["_TextureWidthScale"]),
                TextureHeightDistortion = GetFloatParameterValue(hairishParameterData["_TextureHeightDistortion"]),
                TextureOffsetX = GetFloatParameterValue(hairishParameterData["_TextureOffsetX"])
            };
        }

        /// <summary>
        /// Strand-level hair parameters read "_Width" and "_Thickness" where group-level sets read
        /// "_WidthScale" and "_ThicknessScale".
        /// </summary>
        private static ProceduralHairHairParameterSet ConvertProceduralHairHairParameterSet(
            BundleContext bundleContext,
            JsonObject hairishParameterData,
            string parentWidthCurveId,
            Common.SpecificTypes.Common common
        )
        {
            // parentWidthCurveId lets a strand with an inherited empty width curve reuse its
            // group's curve instead of creating a new one.
            return new ProceduralHairHairParameterSet
            {
                WidthScale = GetFloatParameterValue(hairishParameterData["_Width"]),
                ThicknessScale = GetFloatParameterValue(hairishParameterData["_Thickness"]),
                TwistAmplitude = GetFloatParameterValue(hairishParameterData["_TwistAmplitude"]),
                TwistDistortion = GetFloatParameterValue(hairishParameterData["_TwistDistortion"]),
                DivisionCount = GetIntParameterValue(hairishParameterData["_DivisionCount"]),
                CrossSection = GetCrossSectionParameterValue(hairishParameterData["_CrossSection"]),
                HairWidthCurveId =
                    GetCurveParameterValue(bundleContext, hairishParameterData["_WidthCurve"], parentWidthCurveId,
                        common)
            };
        }

        /// <summary>
        /// Brush strand counterpart of ConvertProceduralHairParameterSet with the same material
        /// rule.
        /// </summary>
        private static BrushHairParameterSet ConvertBrushHairParameterSet(
            BundleContext bundleContext,
            JsonObject hairishParameterData,
            Dictionary<string, HairMaterialReference> materialIdMapping,
            string parentWidthCurveId,
            Common.SpecificTypes.Common common
        )
        {
            var brushHairParameterSet = new BrushHairParameterSet();

            var materialHasOwnValue = hairishParameterData["_MaterialHasOwnValue"];
            brushHairParameterSet.HairMaterialReference =
                materialHasOwnValue.BoolValue && hairishParameterData.DictionaryContainsKey("_MaterialValueGUID")
                    ? materialIdMapping[hairishParameterData["_MaterialValueGUID"].StringValue]
                    : null;
            brushHairParameterSet.TextureParameterSet = ConvertHairTextureParameterSet(hairishParameterData);
            brushHairParameterSet.HairParameterSet = ConvertBrushHairHairParameterSet(
                bundleContext,
                hairishParameterData,
                parentWidthCurveId,
                common);
            return brushHairParameterSet;
        }

        /// <summary>
        /// Brush strand hair parameters, with the same field names and width curve fallback as
        /// procedural strands plus position offsets.
        /// </summary>
        private static BrushHairHairParameterSet ConvertBrushHairHairParameterSet(
            BundleContext bundleContext,
            JsonObject hairishParameterData,
            string parentWidthCurveId,
            Common.SpecificTypes.Common common
        )
        {
            return new BrushHairHairParameterSet
            {
                PositionOffsetX = GetFloatParameterValue(hairishParameterData["_PositionOffsetX"]),
                PositionOffsetY = GetFloatParameterValue(hairishParameterData["_PositionOffsetY"]),
                WidthScale = GetFloatParameterValue(hairishParameterData["_Width"]),
                ThicknessScale = GetFloatParameterValue(hairishParameterData["_Thickness"]),
                TwistAmplitude = GetFloatParameterValue(hairishParameterData["_TwistAmplitude"]),
                TwistDistortion = GetFloatParameterValue(hairishParameterData["_TwistDistortion"]),
                DivisionCount = GetIntParameterValue(hairishParameterData["_DivisionCount"]),
                CrossSection = GetCrossSectionParameterValue(hairishParameterData["_CrossSection"]),
                HairWidthCurveId =
                    GetCurveParameterValue(bundleContext, hairishParameterData["_WidthCurve"], parentWidthCurveId,
                        common)
            };
        }

        /// <summary>
        /// Picks between an object's own and its inherited value: with "_HasOwnValue" false it
        /// returns "_InheritedValue", and when the key is missing or true it returns "_Value". For
        /// {"_HasOwnValue": false, "_InheritedValue": 0.4, "_Value": 1} the result is 0.4.
        /// </summary>
        private static float GetFloatParameterValue(JsonObject parameter)
        {
            if (parameter.DictionaryContainsKey("_HasOwnValue")) // _HasOwnValue がある場合
            {
                if (!parameter["_HasOwnValue"].BoolValue) // 当オブジェクト独自のvalue値が無いのなら
                {
                    return parameter["_InheritedValue"].FloatValue; // 継承しているvalueを持ってくる
                }
            }

            return parameter["_Value"].FloatValue;
        }

        /// <summary>
        /// Integer version of GetFloatParameterValue with the same choice between own and inherited
        /// value.
        /// </summary>
        private static int GetIntParameterValue(JsonObject parameter)
        {
            if (parameter.DictionaryContainsKey("_HasOwnValue")) // _HasOwnValue がある場合
            {
                if (!parameter["_HasOwnValue"].BoolValue) // 当オブジェクト独自のvalue値が無いのなら
                {
                    return parameter["_InheritedValue"]
                        .IntValue; // 継承しているvalueを持ってくる
                }
            }

            return parameter["_Value"]
                .IntValue; // 独自のvalue値を持ってくる
        }

        /// <summary>
        /// Maps the cross-section's display name to a CrossSection value; each shape accepts a
        /// translation key, a Japanese label and an English label, and anything else, including a
        /// null name, throws.
        /// </summary>
        private static CrossSection GetCrossSectionParameterValue(JsonObject parameter)
        {
            var value = parameter["_Value"];
            var displayName = value["_DisplayName"].StringValue;
            // A name outside the translation key prefix is only logged; it can still match one of
            // the plain labels below.
            if (displayName != null)
            {
                if (!displayName.StartsWith("GUI.AvatarEditor.HairEditor.HairEditorViewModel."))
                {
                    Debug.LogWarning($"displayName is not translation key: {displayName}");
                }
            }

            if (displayName != null)
            {
                switch (displayName)
                {
                    // The "(Old)" labels map to the first-generation shapes and the plain labels
                    // to the second: "Triangle (Old)" gives Triangle while "Triangle" gives
                    // Triangle2.
                    case "GUI.AvatarEditor.HairEditor.HairEditorViewModel.Diamond":
                    case "ひし形":
                    case "Diamond":
                        return CrossSection.Diamond;
                    case "GUI.AvatarEditor.HairEditor.HairEditorViewModel.Triangle":
                    case "三角形 (旧)":
                    case "Triangle (Old)":
                        return CrossSection.Triangle;
                    case "GUI.AvatarEditor.HairEditor.HairEditorViewModel.UnfilledTriangle":
                    case "底なし三角形 (旧)":
                    case "Bottomless Triangle (Old)":
                        return CrossSection.UnfilledTriangle;
                    case "GUI.AvatarEditor.HairEditor.HairEditorViewModel.Flat":
                    case "直線（板ポリゴン）":
                    case "Flat":
                        return CrossSection.Flat;
                    case "GUI.AvatarEditor.HairEditor.HairEditorViewModel.Triangle2":
                    case "三角形":
                    case "Triangle":
                        return CrossSection.Triangle2;
                    case "GUI.AvatarEditor.HairEditor.HairEditorViewModel.UnfilledTriangle2":
                    case "底なし三角形":
                    case "Bottomless Triangle":
                        return CrossSection.UnfilledTriangle2;
                    case "GUI.AvatarEditor.HairEditor.HairEditorViewModel.UnfilledTriangleCompatibleWithTriangle":
                    case "底なし三角形 (三角形 (旧) 互換)":
                    case "Bottomless Triangle (c/w Triangle (Old))":
                        return CrossSection.UnfilledTriangleCompatibleWithTriangle;
                }
            }

            // Reached for a null display name or any label not listed above, stopping the
            // conversion.
            throw new Exception();
        }

        /// <summary>
        /// Returns a curve id for a width curve parameter, either reusing inheritedCurveId or
        /// adding a new Curve to common. Every call that does not reuse the id adds a fresh curve
        /// with a new id, even when its data equals an existing curve.
        /// </summary>
        private static string GetCurveParameterValue(
            BundleContext bundleContext,
            JsonObject parameter,
            string inheritedCurveId,
            Common.SpecificTypes.Common common)
        {
            // Inherited means "_HasOwnValue" is present and false, the same rule as
            // GetFloatParameterValue.
            var isInherited = parameter.DictionaryContainsKey("_HasOwnValue")
                              && parameter["_HasOwnValue"].BoolValue == false;
            var curve = isInherited
                ? parameter["_InheritedValue"]["_Curve"]
                : parameter["_Value"]["_Curve"];
            // An inherited curve that is missing its control points or has none is treated as
            // empty and replaced below.
            if (isInherited && (!curve.DictionaryContainsKey("rawControlPoints") || curve["rawControlPoints"].CollectionCount == 0))
            {
                // Strands pass their group's curve id here, so an empty inherited curve resolves
                // to the group's curve and nothing new is added; groups pass null.
                if (inheritedCurveId != null)
                {
                    return inheritedCurveId;
                }

                // Without a fallback id, the object's own "_Value" curve is used even though the
                // flag said inherited.
                curve = parameter["_Value"]["_Curve"];
            }

            var rawControlPoints = curve["rawControlPoints"];
            var controlPoints = new List<Vector2>();
            foreach (var p in rawControlPoints.ListEnumerable)
            {
                controlPoints.Add(ConvertVector2(p));
            }

            // Control points, division limit and minimum distance are copied unchanged into the
            // new curve.
            var maxDivision = curve["maxDivision"].IntValue;
            var minDistance = curve["minDistance"].FloatValue;
            var unresolvedCurve = new Common.Types.Curve
            {
                RawControlPoints = controlPoints.ToArray(),
                MaxDivision = maxDivision,
                MinDistance = minDistance
            };

            // Drawing the id here uses up one generator id per created curve, which shifts the ids
            // of everything created after it.
            var curveId = bundleContext.reproductiveRandomIdGenerator.GetNext();
            var result = new Curve
            {
                Id = curveId,
                Name = new LocalizedString(),
                Value = unresolvedCurve
            };
            // The curve is registered in common before its id is returned, so the id handed to a
            // parameter set always names an existing curve.
            common.AddCurve(result);

            return curveId;
        }

        /// <summary>
        /// Reads the "x" and "y" fields as floats.
        /// </summary>
        private static Vector2 ConvertVector2(JsonObject vectorData)
        {
            var x = vectorData["x"];
            var y = vectorData["y"];
            return new Vector2(x.FloatValue, y.FloatValue);
        }

        /// <summary>
        /// Reads the "x", "y" and "z" fields as floats.
        /// </summary>
        private static Vector3 ConvertVector3(JsonObject vectorData)
        {
            var x = vectorData["x"];
            var y = vectorData["y"];
            var z = vectorData["z"];
            return new Vector3(x.FloatValue, y.FloatValue, z.FloatValue);
        }
        
        /// <summary>
        /// Reads the "x", "y", "z" and "w" fields in the order UnityEngine.Quaternion's constructor
        /// takes them, without normalizing.
        /// </summary>
        private static Quaternion ConvertQuaternion(JsonObject vectorData)
        {
            var x = vectorData["x"];
            var y = vectorData["y"];
            var z = vectorData["z"];
            var w = vectorData["w"];
            return new Quaternion(x.FloatValue, y.FloatValue, z.FloatValue, w.FloatValue);
        }
    }
}
