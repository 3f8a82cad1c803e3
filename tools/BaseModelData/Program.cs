// Writes the placeholder base model N00 (blank art), its default groups, a hair item without hair groups, one more hair preset, one
// more face skin preset, one accessory item (holding a hair group) and one clothing item, with a thumbnail each, into an asset storage
// folder, once, through the data generator's own writers.
// Usage: BaseModelData <storage folder>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CyveZo.AssetStorage;
using CyveZo.Common;
using CyveZo.Common.Algorithm;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.Types;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.DataGenerator.ReproductionKeyTable;
using CyveZo.TransferableGenerator;
using CyveZo.TransferableGenerator.Batch;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.InputDataConvertArgs;
using CyveZo.TransferableGenerator.InputDatas;
using CyveZo.TransferableGenerator.N00;
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;
using UnityEngine;
using Specific = CyveZo.Common.SpecificTypes;
using Material = CyveZo.Common.AssetTypes.Material;
using Texture = CyveZo.Common.AssetTypes.Texture;
using Transform = CyveZo.Common.Types.Transform;
using Avatar = CyveZo.Common.AssetTypes.Avatar;
using TextureWrapMode = CyveZo.Common.AssetTypes.TextureWrapMode;
using ReproductionKeyTable = CyveZo.DataGenerator.ReproductionKeyTable.ReproductionKeyTable;

static class Program
{
    /// <summary>
    /// Used both as every material's ShaderId and as the shaderName of the only shader library
    /// entry, so the two always name the same shader.
    /// </summary>
    const string Shader = "VRM/MToon";
    /// <summary>
    /// Bundle name of the writer that holds the whole base model. The default groups and thumbnails
    /// are written in a later storage session.
    /// </summary>
    const string Bundle = "vroid-basemodel-n00";
    /// <summary>
    /// Resource name of the accessory part group preset. WriteBaseModel writes the part group under
    /// it, and the cat-ear action passes it to AttachmentInputDataConvertArgs, so both refer to the
    /// same resource.
    /// </summary>
    const string CatEarPreset = "N00/N00_Accessory_CatEar.partgroup";

    // name, parent, local position, human bone
    static readonly (string, string, Vector3, string)[] Bones =
    {
        ("Root", null, Vector3.zero, null),
        ("J_Bip_C_Hips", "Root", new Vector3(0, 0.85f, 0), "Hips"),
        ("J_Bip_C_Spine", "J_Bip_C_Hips", new Vector3(0, 0.08f, 0), "Spine"),
        ("J_Bip_C_Chest", "J_Bip_C_Spine", new Vector3(0, 0.1f, 0), "Chest"),
        ("J_Bip_C_UpperChest", "J_Bip_C_Chest", new Vector3(0, 0.1f, 0), "UpperChest"),
        ("J_Bip_C_Neck", "J_Bip_C_UpperChest", new Vector3(0, 0.15f, 0), "Neck"),
        ("J_Bip_C_Head", "J_Bip_C_Neck", new Vector3(0, 0.08f, 0), "Head"),
        ("J_Adj_C_FaceTop", "J_Bip_C_Head", new Vector3(0, 0.22f, 0), null),
        ("J_Adj_C_Nose", "J_Bip_C_Head", new Vector3(0, 0.08f, 0.09f), null),
        ("J_Adj_L_FaceEye", "J_Bip_C_Head", new Vector3(0.035f, 0.1f, 0.07f), "LeftEye"),
        ("J_Adj_R_FaceEye", "J_Bip_C_Head", new Vector3(-0.035f, 0.1f, 0.07f), "RightEye"),
        ("J_Bip_L_Shoulder", "J_Bip_C_UpperChest", new Vector3(0.03f, 0.12f, 0), "LeftShoulder"),
        ("J_Bip_L_UpperArm", "J_Bip_L_Shoulder", new Vector3(0.1f, 0, 0), "LeftUpperArm"),
        ("J_Bip_L_LowerArm", "J_Bip_L_UpperArm", new Vector3(0.25f, 0, 0), "LeftLowerArm"),
        ("J_Bip_L_Hand", "J_Bip_L_LowerArm", new Vector3(0.22f, 0, 0), "LeftHand"),
        ("J_Bip_R_Shoulder", "J_Bip_C_UpperChest", new Vector3(-0.03f, 0.12f, 0), "RightShoulder"),
        ("J_Bip_R_UpperArm", "J_Bip_R_Shoulder", new Vector3(-0.1f, 0, 0), "RightUpperArm"),
        ("J_Bip_R_LowerArm", "J_Bip_R_UpperArm", new Vector3(-0.25f, 0, 0), "RightLowerArm"),
        ("J_Bip_R_Hand", "J_Bip_R_LowerArm", new Vector3(-0.22f, 0, 0), "RightHand"),
        ("J_Bip_L_UpperLeg", "J_Bip_C_Hips", new Vector3(0.08f, -0.05f, 0), "LeftUpperLeg"),
        ("J_Bip_L_LowerLeg", "J_Bip_L_UpperLeg", new Vector3(0, -0.38f, 0), "LeftLowerLeg"),
        ("J_Bip_L_Foot", "J_Bip_L_LowerLeg", new Vector3(0, -0.36f, 0), "LeftFoot"),
        ("J_Bip_R_UpperLeg", "J_Bip_C_Hips", new Vector3(-0.08f, -0.05f, 0), "RightUpperLeg"),
        ("J_Bip_R_LowerLeg", "J_Bip_R_UpperLeg", new Vector3(0, -0.38f, 0), "RightLowerLeg"),
        ("J_Bip_R_Foot", "J_Bip_R_LowerLeg", new Vector3(0, -0.36f, 0), "RightFoot"),
    };

    /// <summary>
    /// World position of each bone by name. Main fills it from the table's local offsets,
    /// WriteBaseModel adds the part origin bone, and MeshBuilder and AttachmentWithHair read it.
    /// Example: J_Bip_C_Head sits at y = 0.85 + 0.08 + 0.1 + 0.1 + 0.15 + 0.08 = 1.36.
    /// </summary>
    static readonly Dictionary<string, Vector3> World = new Dictionary<string, Vector3>();
    /// <summary>
    /// The base bundle's writer, set in Main before WriteBaseModel. Add, AddTexture and AddMaterial
    /// all write through it, so they work only until it is committed.
    /// </summary>
    static DataWriter writer;
    /// <summary>
    /// Texture id of the shared UV guide, assigned in WriteBaseModel before the first AddMaterial.
    /// Any material given no guide texture id takes this one.
    /// </summary>
    static string guide;

    // The face groups that the base looks wear: the types of the face editor's slider sections. The iris, eyebrow and mouth
    // groups hold their shape sliders alone, since their textures come from character files.
    static readonly PartTransferableGroupDef[] FaceDefs =
    {
        Generators.noseTransferableGroupDef, Generators.faceShapeTransferableGroupDef, Generators.eyeSurroundingTransferableGroupDef, Generators.earTransferableGroupDef,
        Shapes(Generators.irisTransferableGroupDef), Shapes(Generators.eyebrowTransferableGroupDef), Shapes(Generators.mouthTransferableGroupDef),
    };

    // The bone that the sliders of a group's type move, by the type's last name.
    static readonly Dictionary<string, string> SliderBones = new Dictionary<string, string>
    {
        ["WholeBody"] = "Root", ["Head"] = "J_Bip_C_Head", ["Neck"] = "J_Bip_C_Neck", ["Shoulder"] = "J_Bip_L_Shoulder", ["Chest"] = "J_Bip_C_Chest",
        ["Arm"] = "J_Bip_L_UpperArm", ["Hand"] = "J_Bip_L_Hand", ["Torso"] = "J_Bip_C_Spine", ["Waist"] = "J_Bip_C_Hips", ["Leg"] = "J_Bip_L_UpperLeg",
        ["Nose"] = "J_Adj_C_Nose", ["FaceShape"] = "J_Bip_C_Head", ["EyeSurrounding"] = "J_Adj_L_FaceEye", ["Iris"] = "J_Adj_R_FaceEye",
        ["Eyebrow"] = "J_Adj_C_FaceTop", ["Mouth"] = "J_Bip_C_Head", ["Ear"] = "J_Bip_C_Head",
    };

    /// <summary>
    /// Reads a non-public instance field declared on the object's runtime type. A wrong name makes
    /// GetField return null and the call throw, and a field of another type fails the cast.
    /// </summary>
    static T Field<T>(object target, string name) => (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(target);

    /// <summary>
    /// The BaseBody generators among a group definition's transferables. Their bone and blend shape
    /// sliders drive the pose set and the face blend shapes.
    /// </summary>
    static IEnumerable<BaseBody> Sliders(PartTransferableGroupDef def) =>
        Field<TransferableDef[]>(def, "_transferableDefs").Select(t => t.SpecificCollectionGenerator).OfType<BaseBody>();

    /// <summary>
    /// Rebuilds a group definition with only its BaseBody transferables, keeping the group type and
    /// edit type, so the group carries just its shape sliders.
    /// </summary>
    static PartTransferableGroupDef Shapes(PartTransferableGroupDef def) => PartTransferableGroupDef.Create(
        Field<TransferableDef[]>(def, "_transferableDefs").Where(t => t.SpecificCollectionGenerator is BaseBody), def.TransferableGroupType, Field<string>(def, "_transferableGroupEditType"));

    // An attachment group whose transferables hold a hair group besides the attachment (see AttachmentWithHair).
    static PartTransferableGroupDef WithHair(PartTransferableGroupDef def) => PartTransferableGroupDef.Create(
        Field<TransferableDef[]>(def, "_transferableDefs").Select(t => TransferableDef.Create(t.TransferableType, new AttachmentWithHair((Attachment)t.SpecificCollectionGenerator))),
        def.TransferableGroupType, Field<string>(def, "_transferableGroupEditType"));

    /// <summary>
    /// Collects the compat keys of the named BlendShapeEditDef array across every BaseBody in
    /// FaceDefs. Distinct keeps one entry when several groups edit the same key, so each key
    /// becomes a single blend shape.
    /// </summary>
    static string[] BlendShapeKeys(string field) =>
        FaceDefs.SelectMany(Sliders).SelectMany(b => Field<BlendShapeEditDef[]>(b, field)).Select(k => k.compatKey).Distinct().ToArray();

    static void Main(string[] args)
    {
        // The storage folder defaults to StreamingAssets under the working directory. Anything
        // already in it is deleted, so every run writes it anew.
        var dir = Path.GetFullPath(args.Length > 0 ? args[0] : "StreamingAssets");
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
        Directory.CreateDirectory(dir);
        // Empty asset and bundle catalogs are in place before any storage session opens on the
        // folder.
        File.WriteAllBytes(Path.Combine(dir, "vroid_asset_catalog.json"), new EditableAssetCatalog().ToJsonUTF8Bytes(true));
        File.WriteAllBytes(Path.Combine(dir, "vroid_bundle_catalog.json"), new EditableBundleCatalog().ToJsonUTF8Bytes(true));
        // Each bone's world position is its parent's position plus its own offset. The table must
        // therefore list a parent before its children, or the World[parent] lookup throws.
        foreach (var (name, parent, pos, _) in Bones) World[name] = (parent == null ? Vector3.zero : World[parent]) + pos;

        // The base model is committed as one bundle inside this session, so it is already stored
        // when the default groups are generated in the next session.
        GeneratorAssetStorageUtil.With(dir, storage =>
        {
            writer = storage.CreateDataWriter(Bundle, false);
            WriteBaseModel();
            writer.Commit();
        });
        // The key table folder defaults to the tool's own folder and, unlike the storage folder,
        // is never wiped. An empty table is written only when none exists, so existing keys carry
        // over between runs.
        var keyTableDir = Path.GetFullPath(args.Length > 1 ? args[1] : "tools/BaseModelData");
        var keyTable = Path.Combine(keyTableDir, "vroid_reproduction_key_table.json");
        if (!File.Exists(keyTable)) File.WriteAllBytes(keyTable, new ReproductionKeyTable().ToJsonUTF8Bytes(true));
        // The table is opened first and the storage inside it, so WriteDefaultGroups works with
        // both at once.
        ReproductionKeyTableUtil.With(keyTableDir, table => GeneratorAssetStorageUtil.With(dir, storage => WriteDefaultGroups(storage, table)));
        File.WriteAllText(Path.Combine(dir, "shader_library.json"), ShaderLibraryJson());
        Console.WriteLine("base model written to " + dir);
    }

    /// <summary>
    /// Thin wrapper over the shared writer's AddAsset that returns the new asset's id.
    /// </summary>
    static string Add<T, P>(string resourceName, string ext, T asset) where T : IProtobufConvertibleAsset<P> where P : Google.Protobuf.IMessage
        => writer.AddAsset<T, P>(resourceName, ext, asset);

    // A one-colour image, by default of the texture editor's tile size (32 pixels): its layers take no smaller editable image.
    static byte[] Png(Color32 color, int size = 32, int height = 0)
    {
        // A height of 0 means square: Png(c) is 32×32, while Png(c, 1024, 256) is 1024 wide and
        // 256 high.
        if (height == 0) height = size;
        var texture = new Texture2D(size, height, UnityEngine.TextureFormat.RGBA32, false);
        texture.SetPixels32(Enumerable.Repeat(color, size * height).ToArray());
        texture.Apply();
        return texture.EncodeToPNG();
    }

    static string AddTexture(string resourceName, Color32 color, string mergeKey, TextureUsage usage = TextureUsage.Color, int width = 32, int height = 32)
    {
        // The PNG is stored as raw bytes first. Its id then becomes the texture's only image
        // entry, under key 100.
        var imageId = writer.AddAssetBytes(resourceName + ".png", "texture.png", Png(color, width, height));
        // Colour textures are marked sRGB and every other usage linear, so normal maps are read
        // without gamma conversion. The shared black, guide and flat textures pass a null merge
        // key.
        return Add<Texture, CyveZo.Protobuf.Texture>(resourceName, "texture", new Texture
        {
            ResourceName = resourceName, ObjectName = Path.GetFileNameWithoutExtension(resourceName),
            Format = CyveZo.Common.AssetTypes.TextureFormat.RGBA8, ColorSpace = usage == TextureUsage.Color ? TextureColorSpace.SRGB : TextureColorSpace.Linear,
            FilterMode = TextureFilterMode.Bilinear, WrapModeU = TextureWrapMode.Repeat, WrapModeV = TextureWrapMode.Repeat,
            Usage = usage, ImageIds = new Dictionary<int, string> { { 100, imageId } }, EditType = TextureEditType.ColorPaint, MergeKey = mergeKey,
        });
    }

    // Materials carry the parameters the code reads: colours, normal map weight, the textures, and the shading and outline
    // values that the look editor's settings replace (GraphMaterialBuilder sets only the declared ones; an outline's own width
    // only switches it on).
    static string AddMaterial(string resourceName, Color color, string mainTextureId, string normalTextureId, string emissionTextureId, string guideTextureId = null, bool outline = true)
    {
        var one = Vector2.one;
        // ShadeTexture reuses the main texture. The normal map slot holds an explicit empty
        // parameter when no normal texture is given.
        var textures = new Dictionary<string, MaterialTextureParameter>
        {
            ["MainTexture"] = MaterialTextureParameter.CreateAsset("MainTexture", mainTextureId, Vector2.zero, one),
            ["ShadeTexture"] = MaterialTextureParameter.CreateAsset("ShadeTexture", mainTextureId, Vector2.zero, one),
            ["EmissionMapTexture"] = MaterialTextureParameter.CreateAsset("EmissionMapTexture", emissionTextureId, Vector2.zero, one),
            ["NormalMapTexture"] = normalTextureId == null ? MaterialTextureParameter.CreateNone("NormalMapTexture", Vector2.zero, one)
                : MaterialTextureParameter.CreateAsset("NormalMapTexture", normalTextureId, Vector2.zero, one),
        };
        // The shade colour is the colour times 0.8 on all four channels, so white gives (0.8, 0.8,
        // 0.8, 0.8).
        var colors = new[] { ("Color", color), ("ShadeColor", color * 0.8f), ("EmissionColor", Color.black), ("OutlineColor", Color.black) };
        // Without an outline both the width and its mode are 0; with one, the width is 0.08 and
        // the mode is 1.
        var floats = new[] { ("NormalMapWeight", 1f), ("ShadeShift", 0f), ("ShadeToony", 0.9f), ("OutlineWidth", outline ? 0.08f : 0f), ("OutlineWidthMode", outline ? 1f : 0f) };
        // Colour and float parameters are keyed by their own names. A material given no guide
        // texture takes the shared one, which must already be set.
        return Add<Material, CyveZo.Protobuf.Material>(resourceName, "material", new Material
        {
            ResourceName = resourceName, Name = Localized(Path.GetFileNameWithoutExtension(resourceName)),
            ObjectName = Path.GetFileNameWithoutExtension(resourceName), ShaderId = Shader, RenderQueue = 2000, ShaderKeywords = new string[0], GuideTextureId = guideTextureId ?? guide,
            ColorParameters = colors.ToDictionary(c => c.Item1, c => new MaterialColorParameter { Key = c.Item1, DefaultValue = c.Item2 }),
            FloatParameters = floats.ToDictionary(f => f.Item1, f => new MaterialFloatParameter { Key = f.Item1, DefaultValue = f.Item2 }),
            MatrixParameters = new Dictionary<string, MaterialMatrixParameter>(),
            TextureParameters = textures, VectorParameters = new Dictionary<string, MaterialVectorParameter>(),
        });
    }

    static CyveZo.Protobuf.LocalizedString Localized(string text)
    {
        // A user-defined string with no localization key, so the text is shown as given.
        return new CyveZo.Protobuf.LocalizedString { UserDefinedString = text };
    }

    static void WriteBaseModel()
    {
        // Skeleton, avatar and pose set.
        UnresolvedBone MakeBone(string name) => new UnresolvedBone
        {
            Id = new UnresolvedBoneId(name), Transform = new Transform(Bones.First(b => b.Item1 == name).Item3, Quaternion.identity, Vector3.one),
            Children = Bones.Where(b => b.Item2 == name).Select(b => MakeBone(b.Item1)).ToDictionary(b => b.Id, b => b),
        };
        // MakeBone builds the tree down from Root. A bone's children are the table entries that
        // name it as parent, each with the table's local offset and no rotation or scale.
        var skeletonId = Add<SkeletonAsset, CyveZo.Protobuf.SkeletonAsset>("N00/N00_000.skeleton", "skeleton",
            new SkeletonAsset { ResourceName = "N00/N00_000.skeleton", Skeleton = new UnresolvedSkeleton { RootBone = MakeBone("Root") } });
        // The avatar's skeleton map and the initial pose both hold each bone's local offset. Only
        // bones with a human bone name enter the human bone map.
        var avatar = new Avatar { ResourceName = "N00/N00_000.avatar" };
        var pose = new BoneTransformPose();
        foreach (var (name, _, pos, human) in Bones)
        {
            var t = new Transform(pos, Quaternion.identity, Vector3.one);
            avatar.SkeletonBoneMap[new ResolvedBoneId(name)] = t;
            pose.BoneTransforms[new ResolvedBoneId(name)] = t;
            if (human != null) avatar.HumanBoneMap[human] = new ResolvedBoneId(name);
        }
        var avatarId = Add<Avatar, CyveZo.Protobuf.Avatar>(avatar.ResourceName, "avatar", avatar);
        // A bone-pose difference behind every bone slider of the worn groups: a scale of the bone of its group's type.
        BoneTransformPoseDifference Scale(string bone, float by) => new BoneTransformPoseDifference(new Dictionary<ResolvedBoneId, TransformDifference>
        {
            [new ResolvedBoneId(bone)] = new TransformDifference(Vector3.zero, Vector4.zero, Vector3.one * by),
        });
        var poseSet = new BoneTransformPoseSet { ResourceName = "N00/N00_000.bonetransformposeset", InitialPose = pose };
        // Every bone slider key of the base body and face groups gets a 0.1 scale difference on
        // one bone. The bone is chosen by the last dot-separated segment of the group's type, so a
        // type ending in "Head" uses J_Bip_C_Head. A segment missing from SliderBones throws, and
        // a key repeated across groups keeps the last assignment.
        foreach (var def in Generators.AllBaseBodyTransferableGroupDefs.Concat(FaceDefs))
            foreach (var key in Sliders(def).SelectMany(b => Field<BoneEditDef[]>(b, "_keys")))
                poseSet.BoneTransformPoseDifferences[key.paramKey] = Scale(SliderBones[def.TransferableGroupType.Substring(def.TransferableGroupType.LastIndexOf('.') + 1)], 0.1f);
        var poseSetId = Add<BoneTransformPoseSet, CyveZo.Protobuf.BoneTransformPoseSet>(poseSet.ResourceName, "bonetransformposeset", poseSet);
        // The base model definition ties the skeleton, avatar and pose set together by their ids,
        // so those three are written first.
        var baseModelDefinitionId = Add<BaseModelDefinition, CyveZo.Protobuf.BaseModelDefinition>("N00/N00_000.basemodeldefinition", "basemodeldefinition",
            new BaseModelDefinition { ResourceName = "N00/N00_000.basemodeldefinition", SkeletonId = skeletonId, AvatarId = avatarId, BoneTransformPoseSetId = poseSetId });
        var globalId = Add<GlobalResourceDefinition, CyveZo.Protobuf.GlobalResourceDefinition>("N00/N00_000.globalresourcedefinition", "globalresourcedefinition",
            new GlobalResourceDefinition { ResourceName = "N00/N00_000.globalresourcedefinition", Textures = new GlobalResourceTexture[0] });

        // The black texture fills every material's emission map slot.
        var black = AddTexture("N00/N00_Common/T_Black.texture", new Color32(0, 0, 0, 255), null);
        // The UV guide of every material (a blank image of its textures' size), which the texture editor exports.
        var clear = new Color32(0, 0, 0, 0);
        // Assigned before any material is added, because AddMaterial falls back to it.
        guide = AddTexture("N00/N00_Common/T_UVGuide.texture", clear, null);
        // A flat tangent-space normal: (128, 128, 255) encodes a normal pointing straight out of
        // the surface, stored with linear colour.
        var flat = AddTexture("N00/N00_Common/T_FlatNormal.texture", new Color32(128, 128, 255, 255), null, TextureUsage.Normal);

        // Body: boxes along the spine, arms and legs, a blend shape for each body key that a default group edits.
        var body = new MeshBuilder();
        // One box per spine segment, from each bone to its child. Each is 0.14 wide and 0.09 deep,
        // except the neck, which is 0.05 wide.
        foreach (var (a, b) in new[] { ("J_Bip_C_Hips", "J_Bip_C_Spine"), ("J_Bip_C_Spine", "J_Bip_C_Chest"), ("J_Bip_C_Chest", "J_Bip_C_UpperChest"), ("J_Bip_C_UpperChest", "J_Bip_C_Neck"), ("J_Bip_C_Neck", "J_Bip_C_Head") })
            body.Box(a, b, a == "J_Bip_C_Neck" ? 0.05f : 0.14f, 0.09f);
        // Each side gets four limb boxes: upper arm, lower arm, upper leg and lower leg.
        foreach (var s in new[] { "L", "R" })
        {
            body.Box($"J_Bip_{s}_UpperArm", $"J_Bip_{s}_LowerArm", 0.05f, 0.05f);
            body.Box($"J_Bip_{s}_LowerArm", $"J_Bip_{s}_Hand", 0.04f, 0.04f);
            body.Box($"J_Bip_{s}_UpperLeg", $"J_Bip_{s}_LowerLeg", 0.07f, 0.07f);
            body.Box($"J_Bip_{s}_LowerLeg", $"J_Bip_{s}_Foot", 0.05f, 0.05f);
        }
        // Each body key gets the full prefix, for example "BlendShape.N00_000_00_Body.AdamsApple".
        var bodyKeys = new[] { "AdamsApple", "NeckNarrowX", "NeckSpreadX", "NeckNarrowZ", "NeckSpreadZ", "ClavicleLow" }.Select(k => "BlendShape.N00_000_00_Body." + k).ToArray();
        var neck = World["J_Bip_C_Neck"];
        // Body blend shapes come after every body box, since each one captures deltas only for the
        // vertices that exist at that moment. Vertices within 0.1 of the neck (y = 1.28) move
        // sideways by a tenth of their x, so a neck vertex at x = 0.025 moves 0.0025; all others
        // stay put.
        foreach (var key in bodyKeys) body.BlendShape(key, v => (v - neck).magnitude < 0.1f ? new Vector3(v.x * 0.1f, 0, 0) : Vector3.zero);
        // The body part has one submesh and one material (skin colour, its normal map, black
        // emission), and its value set exposes the body keys.
        var bodyPart = AddPart("N00_000_00_Body", "N00/N00_000_00_Body", "M_N00_000_00_Body", body, "SubmeshKey.N00_000_00_Body_00_SKIN", "MergeKey.Part.N00.Body",
            new[] { "Body" }, bodyKeys, AddMaterial("N00/N00_000_00_Body/N00_000_00_Body/N00_000_00_Body_00_SKIN.material", Color.white,
                AddTexture("N00/N00_000_00_Body/T_N00_000_00_Body_00_SKIN.texture", new Color32(255, 230, 215, 255), "MergeKey.Texture.N00_Body_Skin"),
                AddTexture("N00/N00_000_00_Body/T_N00_000_00_Body_00_SKIN_nml.texture", new Color32(128, 128, 255, 255), "MergeKey.Texture.N00_Body_Skin_nml", TextureUsage.Normal), black));
        var bodyGroup = AddPartGroup("N00/N00_000_00_Body.partgroup", bodyPart, "MergeKey.PartGroup.N00.Body", CyveZo.Protobuf.PartSubCategory.Body);

        // Face (the object "Face"): a head box and a nose box on the nose bone, and an ear part of two boxes; each face blend shape
        // of the worn face groups widens the head, the ears' one widens the ears, and the base shapes of which the model makes the
        // facial expressions' shapes that the photo booth's blink and expression choice set (Fcl_EYE_Close, _L, _R from
        // N00.Eye.Close, CloseL, CloseR; Fcl_ALL_Joy from the chosen base's Eye.Joy, BlendShapeSynthesisParameters.SetupFace) move the irises.
        var face = new MeshBuilder();
        // The head box runs from the head bone up to the face top. The nose box has both ends on
        // the nose bone, so it extends 0.03 forward.
        face.Box("J_Bip_C_Head", "J_Adj_C_FaceTop", 0.16f, 0.18f);
        face.Box("J_Adj_C_Nose", "J_Adj_C_Nose", 0.02f, 0.03f, 0.03f);
        // The brow, mouth and iris submeshes, whose materials the eyebrow, mouth and iris groups override (with images of the
        // sizes their definitions give).
        var faceSubmeshes = new List<(string, string)>();
        // UV guides of 1024×256 and 1024×512, keyed by height. FaceSubmesh picks one by its height
        // argument, so only these two heights work.
        var guides = new[] { 256, 512 }.ToDictionary(height => height, height => AddTexture($"N00/N00_Common/T_UVGuide_1024x{height}.texture", clear, null, TextureUsage.Color, 1024, height));
        // Starts a new submesh at the current index count and puts a thin box on each named bone
        // at the offset. The submesh gets its own material: a clear texture under the given merge
        // key, the flat normal, black emission, the guide of that height and no outline.
        void FaceSubmesh(string name, string mergeKey, Vector3 offset, float width, int height, params string[] bones)
        {
            face.Submesh($"SubmeshKey.N00_000_00_{name}");
            foreach (var bone in bones) face.Box(bone, bone, width, 0.01f, 0.005f, offset);
            faceSubmeshes.Add(($"SubmeshKey.N00_000_00_{name}", AddMaterial($"N00/N00_Face/N00_Face/N00_000_00_{name}.material", Color.white,
                AddTexture($"N00/N00_Face/T_N00_000_00_{name}.texture", clear, mergeKey), flat, black, guides[height], false)));
        }
        // The brow and mouth sit on the head bone; the iris submesh has one box per eye.
        FaceSubmesh("FaceBrow_00_FACE", "MergeKey.Texture.N00_Eyebrow", new Vector3(0, 0.14f, 0.09f), 0.1f, 256, "J_Bip_C_Head");
        FaceSubmesh("FaceMouth_00_FACE", "MergeKey.Texture.N00_Mouth", new Vector3(0, 0.05f, 0.09f), 0.05f, 256, "J_Bip_C_Head");
        FaceSubmesh("EyeIris_00_EYE", "MergeKey.Texture.N00_EyeIris", new Vector3(0, 0, 0.02f), 0.02f, 512, "J_Adj_L_FaceEye", "J_Adj_R_FaceEye");
        // Each face slider key widens every face vertex by 15% of its x, including the brow, mouth
        // and iris boxes.
        var faceKeys = BlendShapeKeys("_faceBlendShapeKeys");
        foreach (var key in faceKeys) face.BlendShape(key, v => new Vector3(v.x * 0.15f, 0, 0));
        var eyeFront = new Vector3(0, 0, 0.02f);
        // A vertex counts as near an eye when it lies within 0.02 of a point 0.025 in front of the
        // eye bone. That eye's iris box spans 0.02 to 0.025 in front, with corners about 0.012 or
        // less from that point, so all eight of its vertices match. The other eye, 0.07 away,
        // never matches.
        bool NearEye(Vector3 v, string eye) => (v - World[eye] - eyeFront * 1.25f).magnitude < 0.02f;
        // The close and joy shapes lower the matched iris vertices by 0.005. They come after the
        // iris boxes so that those vertices already exist.
        foreach (var (key, left, right) in new[] { ("N00.Eye.Close", true, true), ("N00.Eye.CloseL", true, false), ("N00.Eye.CloseR", false, true), ("F00.Eye.Joy", true, true), ("M00.Eye.Joy", true, true) })
            face.BlendShape("BlendShape.N00_Face." + key, v => left && NearEye(v, "J_Adj_L_FaceEye") || right && NearEye(v, "J_Adj_R_FaceEye") ? new Vector3(0, -0.005f, 0) : Vector3.zero);
        // The face skin and normal textures are shared by the face part and the ear part.
        var faceSkin = AddTexture("N00/N00_Face/T_N00_000_00_Face_00_SKIN.texture", new Color32(255, 230, 215, 255), "MergeKey.Texture.N00_Face_Skin");
        var faceNormal = AddTexture("N00/N00_Face/T_N00_000_00_Face_00_SKIN_nml.texture", new Color32(128, 128, 255, 255), "MergeKey.Texture.N00_Face_Skin_nml", TextureUsage.Normal);
        var faceMaterial = AddMaterial("N00/N00_Face/N00_Face/N00_000_00_Face_00_SKIN.material", Color.white, faceSkin, faceNormal, black);
        // The face part's first submesh is the skin; the brow, mouth and iris submeshes follow
        // with their own materials. Its categories include HairGuideReference, and its object is
        // named "Face".
        var facePart = AddPart("N00_Face", "N00/N00_Face", "M_N00_000_00_Face", face, "SubmeshKey.N00_000_00_Face_00_SKIN", "MergeKey.Part.N00.Face",
            new[] { "Face", "HairGuideReference" }, faceKeys, faceMaterial, null, "Face", faceSubmeshes.ToArray());
        var ears = new MeshBuilder();
        // Two ear boxes on the head bone, 0.085 to either side, each running 0.03 forward.
        foreach (var x in new[] { 0.085f, -0.085f }) ears.Box("J_Bip_C_Head", "J_Bip_C_Head", 0.02f, 0.04f, 0.03f, new Vector3(x, 0.1f, -0.015f));
        var earKeys = BlendShapeKeys("_earBlendShapeKeys");
        // Each ear key widens the ear vertices by 20% of their x.
        foreach (var key in earKeys) ears.BlendShape(key, v => new Vector3(v.x * 0.2f, 0, 0));
        var earsPart = AddPart("N00_Ear", "N00/N00_Face", "M_N00_000_00_Ear", ears, "SubmeshKey.N00_000_00_Ear_00_SKIN", "MergeKey.Part.N00.Ear",
            new[] { "Face" }, earKeys, AddMaterial("N00/N00_Face/N00_Ear/N00_000_00_Ear_00_SKIN.material", Color.white, faceSkin, faceNormal, black));
        // The face part group lists the face part first and the ear part after it.
        var faceGroup = AddPartGroup("N00/N00_Face.partgroup", facePart, "MergeKey.PartGroup.N00.Face", CyveZo.Protobuf.PartSubCategory.Face, earsPart);

        // Base hair: a box behind the head.
        var hair = new MeshBuilder();
        // The box is 0.18 wide in x and 0.2 deep in z, shifted 0.02 back and 0.01 up from the
        // head-to-face-top span.
        hair.Box("J_Bip_C_Head", "J_Adj_C_FaceTop", 0.18f, 0.2f, 0.02f, new Vector3(0, 0.01f, -0.02f));
        var hairTexture = AddTexture("N00/N00_BaseHair/T_N00_000_00_HairBack_00_HAIR.texture", new Color32(255, 255, 255, 255), null);
        var hairPart = AddPart("N00_BaseHair", "N00/N00_BaseHair", "M_N00_000_00_HairBack", hair, "SubmeshKey.N00_000_00_HairBack_00_HAIR", "MergeKey.Part.N00.BaseHair",
            new[] { "Hair" }, new string[0], AddMaterial("N00/N00_BaseHair/N00_BaseHair/N00_000_00_HairBack_00_HAIR.material", Color.white, hairTexture, flat, black));
        var hairGroup = AddPartGroup("N00/N00_BaseHair.partgroup", hairPart, "MergeKey.PartGroup.N00.BaseHair", CyveZo.Protobuf.PartSubCategory.Hair);

        // The hair materials the hair editor offers as templates.
        for (var i = 0; i < 3; i++)
            AddMaterial($"N00/N00_000_Hair_0{i}_HAIR.material", Color.white, hairTexture, flat, black);

        // The accessory's part group preset (an animal ear): a box on the head with a part origin there, not in the recipe. The box is
        // weighted to the part origin's bone (bound where the origin puts it), to which UnresolvedMesh.FromUnityMesh binds an imported
        // accessory's mesh, so that it moves with its part origin.
        World[PartOrigin.partOriginBoneId.Value] = World["J_Adj_C_FaceTop"];
        var ear = new MeshBuilder();
        // Both ends lie on the part origin bone, so the box runs 0.06 forward and every vertex is
        // weighted fully to that bone.
        ear.Box(PartOrigin.partOriginBoneId.Value, PartOrigin.partOriginBoneId.Value, 0.03f, 0.03f, 0.06f);
        // The origin hangs on the head bone at the face top's offset from it, (0, 0.22, 0),
        // matching where World placed the origin bone.
        var earPart = AddPart("N00_Accessory_CatEar", "N00/N00_Accessory_CatEar", "M_N00_Accessory_CatEar", ear, "SubmeshKey.N00_Accessory_CatEar_00_HAIR", "MergeKey.Part.N00.CatEar",
            new[] { "Accessory" }, new string[0], AddMaterial("N00/N00_Accessory_CatEar/N00_Accessory_CatEar_00_HAIR.material", Color.white, hairTexture, flat, black),
            new PartOrigin(new UnresolvedBoneId("J_Bip_C_Head"), new Transform(World["J_Adj_C_FaceTop"] - World["J_Bip_C_Head"], Quaternion.identity, Vector3.one)));
        // Written only as a preset; the recipe lists just the body, face and hair groups.
        AddPartGroup(CatEarPreset, earPart, "MergeKey.PartGroup.N00.CatEar", CyveZo.Protobuf.PartSubCategory.AccessoryHead);

        Add<SharedRecipe, CyveZo.Protobuf.SharedRecipe>("Recipes/N00_000.sharedrecipe", "sharedrecipe", new SharedRecipe
        {
            ResourceName = "Recipes/N00_000.sharedrecipe", Name = Localized("N00"), BaseModelDefinitionId = baseModelDefinitionId,
            PartGroupIds = new[] { bodyGroup, faceGroup, hairGroup }, AttachmentIds = new string[0], GlobalResourceDefinitionId = globalId,
        });
    }

    static string AddPart(string name, string folder, string meshName, MeshBuilder mesh, string submeshKey, string mergeKey, string[] categories, string[] blendShapeKeys, string materialId,
        PartOrigin origin = null, string objectName = null, params (string, string)[] moreMaterials)
    {
        // Resource names follow the folder and part name. The body mesh is
        // N00/N00_000_00_Body/M_N00_000_00_Body.mesh, its value set sits beside it, and the part
        // is N00/N00_000_00_Body.part.
        var meshResource = $"{folder}/{name}/{meshName}.mesh";
        // The key given here labels the first submesh, the one before any MeshBuilder.Submesh
        // call.
        var meshId = Add<MeshAsset, CyveZo.Protobuf.Mesh>(meshResource, "mesh", new MeshAsset { ResourceName = meshResource, Mesh = mesh.Build(submeshKey) });
        var valueSet = new BlendShapeValueSet { ResourceName = $"{folder}/{name}/{name}.blendshapevalueset" };
        // Each key is displayed by its last dot-separated segment, for example AdamsApple.
        valueSet.Keys.AddRange(blendShapeKeys.Select(k => new BlendShapeKey { CompatKey = k, Name = Localized(k.Substring(k.LastIndexOf('.') + 1)) }));
        var valueSetId = Add<BlendShapeValueSet, CyveZo.Protobuf.BlendShapeValueSet>(valueSet.ResourceName, "blendshapevalueset", valueSet);
        // MaterialIds maps the first submesh key to materialId and each extra submesh key to its
        // own material; a repeated key would throw in ToDictionary. The object name defaults to
        // the part name.
        return Add<Part, CyveZo.Protobuf.Part>($"{folder}/{name}.part", "part", new Part
        {
            ResourceName = $"{folder}/{name}.part", Name = Localized(name), PartGroupCompatibilityIds = new string[0], PartCategories = categories,
            MeshId = meshId, MaterialIds = moreMaterials.Prepend((submeshKey, materialId)).ToDictionary(m => m.Item1, m => m.Item2), AdditionalSkeletonIds = new string[0],
            SerializedAttachmentDelegateIds = new string[0], BlendShapeValueSetId = valueSetId, MeshOverrideKey = "", MergeKey = mergeKey, ObjectName = objectName ?? name,
            OriginalPartOrigin = origin,
        });
    }

    static string AddPartGroup(string resourceName, string partId, string mergeKey, CyveZo.Protobuf.PartSubCategory subCategory, params string[] moreParts)
    {
        // The definition's resource name appends "definition" to the group's, giving for example
        // N00/N00_Face.partgroupdefinition. Its compatibility id is the file name without
        // extension, N00_Face.
        var definitionId = Add<PartGroupDefinition, CyveZo.Protobuf.PartGroupDefinition>(resourceName + "definition", "partgroupdefinition", new PartGroupDefinition
        {
            ResourceName = resourceName + "definition", CompatibilityId = Path.GetFileNameWithoutExtension(resourceName), PartGroupCategories = new string[0],
            AdditionalSkeletonIds = new string[0], AdditionalBoneTransformPoseSetIds = new string[0], AttachmentIds = new string[0],
        });
        // The group lists the main part first and any further parts after it.
        return Add<PartGroup, CyveZo.Protobuf.PartGroup>(resourceName, "partgroup", new PartGroup
        {
            ResourceName = resourceName, Name = Localized(Path.GetFileNameWithoutExtension(resourceName)), PartGroupDefinitionId = definitionId,
            PartIds = new[] { partId }.Concat(moreParts).ToArray(), PartSubCategory = subCategory, MeshOverrides = new MeshOverride[0], MergeKey = mergeKey,
        });
    }

    // The default groups, made by the generator's own literal actions from inputs that need no art.
    static void WriteDefaultGroups(GeneratorAssetStorage storage, ReproductionKeyTable table)
    {
        // All default groups share one context, built on the open storage and the reproduction key
        // table.
        var context = new Context(storage, new NearestTextureResizer(), table, true);
        var batch = new BatchContext("", "caldatra/VRoid", false, null, null, null);
        // Both value dictionaries are empty, so no slider values are given.
        var noParameters = new FixedParameterInputData(new Dictionary<string, float>(), new Dictionary<string, float>());
        var skin = new Color32(255, 255, 255, 255);
        var normal = new Color32(128, 128, 255, 255);
        // Each literal action generates every group definition it holds for every named input,
        // under the path given last.
        var actions = new[]
        {
            LiteralAction.Create(new (string, IInputData)[] { ("Default", noParameters) }, Generators.AllBaseBodyTransferableGroupDefs, "Body/N00"),
            LiteralAction.Create(new (string, IInputData)[] { ("Default", noParameters) }, FaceDefs, "Face/N00"),
            // The default base hair and one more hair preset, a dark one.
            LiteralAction.Create(new (string, IInputData)[] { ("Default", new SingleTextureInputData(Png(skin))), ("Dark", new SingleTextureInputData(Png(new Color32(60, 40, 30, 255)))) }, Generators.baseTransferableGroupDef, "Hair/N00/Base",
                new HairInputDataConvertArgs(Generators.baseTransferableGroupDef.TransferableGroupType, Generators.baseHairDefinition)),
            // The default face skin and one more face skin preset, a tanned one.
            LiteralAction.Create(new (string, IInputData)[] { ("Default", new TextureWithNormalMapInputData(Png(skin), Png(normal))), ("Tan", new TextureWithNormalMapInputData(Png(new Color32(200, 150, 110, 255)), Png(normal))) },
                Generators.skinFaceTransferableGroupDef, "Skin/Face/N00",
                new SkinInputDataConvertArgs(Generators.skinFaceTransferableGroupDef.TransferableGroupType, Generators.skinFaceDefinition)),
            LiteralAction.Create(new (string, IInputData)[] { ("Default", new TextureWithNormalMapInputData(Png(skin), Png(normal))) }, Generators.skinBodyTransferableGroupDef, "Skin/Body/N00",
                new SkinInputDataConvertArgs(Generators.skinBodyTransferableGroupDef.TransferableGroupType, Generators.skinBodyDefinition)),
            // A hair item of no hair groups yet, which the first base look (Preset_F) wears and the hair design editor starts from.
            LiteralAction.Create(new (string, IInputData)[] { ("Preset_F", new MultipleBetaVRoidFileInputData(new CyveZo.Common.VRoidFileModelData.Beta.BetaVRoidFile[0], null)) }, Generators.allHairTransferableGroupDef, "Hair/N00/AllHair",
                new HairInputDataConvertArgs(Generators.allHairTransferableGroupDef.TransferableGroupType, null)),
            // One accessory item: cat ears on the animal-ear preset, holding a hair group for the accessory's design and bone screens.
            LiteralAction.Create(new (string, IInputData)[] { ("CatEar", new SingleTextureInputData(Png(skin))) }, WithHair(Generators.catEarTransferableGroupDef), "Accessory/N00/AnimalEar",
                new AttachmentInputDataConvertArgs(CatEarPreset, Generators.catEarTransferableGroupDef.TransferableGroupType, Generators.catEarAttachmentDefinition)),
            // One clothing item: tights, as the socks folder makes them from a body overlay image and a skin alpha mask (no character file).
            LiteralAction.Create(new (string, IInputData)[] { ("Tights", new ClothingBetaVRoidFileInputData(new CyveZo.Common.VRoidFileModelData.Beta.BetaVRoidFile[0], Png(new Color32(255, 255, 255, 255)), Png(new Color32(40, 40, 50, 255)))) },
                Generators.socksTransferableGroupDef, "Clothing/Socks/N00", new LayeredClothingInputDataConvertArgs("@@@PLACEHOLDER_SOCKS@@@", Generators.socksTransferableGroupDef)),
        };
        // The actions run in order, all in the same context.
        foreach (var action in actions) action.Iterate(context, batch);
        // A literal action reports a failed item only to its report receiver, so the result is checked here.
        if (storage.AssetCatalog.TransferableGroupEntries.Count() != actions.Sum(action => action.TransferableGroupDefs.Length * action.inputDataPairs.Length))
            throw new Exception("a default group failed to generate");
        // Each group's preview, which the editors' preset lists show: a blank image in a thumbnail bundle of its own.
        foreach (var entry in storage.AssetCatalog.TransferableGroupEntries.ToArray())
        {
            var thumbnails = storage.CreateDataWriter("vroid-thumbnails-" + Path.GetFileNameWithoutExtension(entry.id), false);
            thumbnails.AddThumbnail(entry.id, Png(new Color32(255, 255, 255, 255)));
            thumbnails.Commit();
        }
    }

    // The host's ShaderLibrary entries (JsonUtility form; each entry's shader is found by name).
    static string ShaderLibraryJson()
    {
        // Maps each parameter key used by AddMaterial to a shader property name. The rim entries
        // have no matching parameter in the materials.
        var properties = new[] { ("Color", "_Color"), ("ShadeColor", "_ShadeColor"), ("EmissionColor", "_EmissionColor"), ("OutlineColor", "_OutlineColor"),
            ("NormalMapWeight", "_BumpScale"), ("ShadeShift", "_ShadeShift"), ("ShadeToony", "_ShadeToony"), ("OutlineWidth", "_OutlineWidth"), ("OutlineWidthMode", "_OutlineWidthMode"),
            ("RimColor", "_RimColor"), ("RimFresnelPower", "_RimFresnelPower"), ("RimLift", "_RimLift"), ("MainTexture", "_MainTex"), ("ShadeTexture", "_ShadeTexture"), ("EmissionMapTexture", "_EmissionMap"), ("NormalMapTexture", "_BumpMap") };
        // Built by plain concatenation, since none of the names need JSON escaping. The result has
        // one entry holding the shader name and a list of key and propertyName pairs, followed by
        // a newline.
        return "{\"entries\":[{\"shaderName\":\"" + Shader + "\",\"propertyDefinitions\":[" +
            string.Join(",", properties.Select(p => $"{{\"key\":\"{p.Item1}\",\"propertyName\":\"{p.Item2}\"}}")) + "]}]}\n";
    }

    // The attachment's collection with one procedural hair group on the head, made as the hair design editor's add-bangs button
    // makes one: the default parameters, the add command's width curve, and a guide from the head as the engine's hair guide
    // reference gives it (fitted to the face's head box). A shared hair material that the model lacks is its default one once loaded.
    sealed class AttachmentWithHair : ISpecificCollectionGenerator<Attachment.SourceData>
    {
        /// <summary>
        /// The generator whose collection is extended; its own output is returned with the hair
        /// added.
        /// </summary>
        readonly Attachment attachment;

        public AttachmentWithHair(Attachment attachment) => this.attachment = attachment;

        /// <summary>
        /// The wrapped attachment's collection comes first. A width curve and one procedural hair
        /// group are then added to it, and that same collection is returned.
        /// </summary>
        public Specific.SpecificCollection Generate(TransferableContext context, Attachment.SourceData sourceData)
        {
            var collection = attachment.Generate(context, sourceData);
            // Curve and hair group ids come from the bundle's reproductive id generator, the same
            // one the rest of the bundle draws from.
            var ids = context.transferableGroupContext.bundleContext.reproductiveRandomIdGenerator;
            // Five control points: 0.2375 at the root, rising to 0.6875 near the middle and
            // falling to 0 at the tip, sampled in at most 100 divisions.
            var curve = new Specific.Curve
            {
                Id = ids.GetNext(), Name = new CyveZo.Protobuf.LocalizedString { LocalizationKey = "GUI.AvatarEditor.HairEditor.HairEditorViewModel.Fluffy" },
                Value = new CyveZo.Common.Types.Curve
                {
                    RawControlPoints = new[] { new Vector2(0f, 0.2375f), new Vector2(0.2011494f, 0.55f), new Vector2(0.5114943f, 0.6875f), new Vector2(0.7873563f, 0.3875f), new Vector2(1f, 0f) },
                    MaxDivision = 100, MinDistance = 0.01f,
                },
            };
            // Added to the common section so the group's parameters can refer to it by curve.Id.
            collection.Common.AddCurve(curve);
            var head = new MeshBuilder();
            // The same 0.16 by 0.18 head box as the face mesh, so the guide fits the head that the
            // face part shows.
            head.Box("J_Bip_C_Head", "J_Adj_C_FaceTop", 0.16f, 0.18f);
            // A skeleton of the head bone alone, placed by translation at its world position.
            var skeleton = new Dictionary<string, TransformMatrix> { ["J_Bip_C_Head"] = new TransformMatrix { Matrix = Matrix4x4.Translate(World["J_Bip_C_Head"]) } };
            // Column 3 of the head-centre matrix is its translation, the centre's position. The
            // head box mesh serves as the collider the guide is fitted against.
            var reference = new GuideUtil.Reference(HairBaseTransformUtil.GetHeadRadius(skeleton), HairBaseTransformUtil.GetGuideOriginLocalToWorldLegacy(skeleton, "J_Bip_C_Head"),
                HairBaseTransformUtil.GetHeadCenterLocalToWorldLegacy(skeleton).GetColumn(3), new OctreeMeshCollider<UnresolvedBoneId>(head.Build("Head")));
            var guide = GuideUtil.Generate(new Specific.Guide(), Specific.HairDefaultUtil.GuideParameterSet(), reference, true);
            // The group hangs on the head bone and is named as procedural hair group 1. It uses
            // the shared hair material "Default" and the curve above.
            var group = Specific.ProceduralHairGroup.CreateEmpty(ids.GetNext(), "J_Bip_C_Head", HairLocalizationKeyUtil.CreateProceduralHairGroupIndexed(1),
                Specific.HairDefaultUtil.ProceduralHairGroupParameterSet(Specific.HairMaterialReference.CreateSharedHairMaterial("Default"), curve.Id), guide);
            // The group's hair ring is built from the guide's generalized cylinder before the
            // group is stored.
            ProceduralHairUtil.GenerateHairRing(group, guide.GenerateGeneralizedCylinder(), false);
            // Stored among the addition's hair groups under the group's own id.
            collection.Addition.Hair.HairGroups.AddLast(group.Id, Specific.HairGroup.CreateProceduralHairGroup(group));
            return collection;
        }
    }

    // A skinned low-poly mesh made of boxes; each box's ends follow their bones.
    sealed class MeshBuilder
    {
        /// <summary>
        /// Vertices, uvs and weights run in parallel, one entry per vertex, because Box adds to all
        /// three together. Indices is a single triangle list covering every submesh.
        /// </summary>
        readonly List<Vector3> vertices = new List<Vector3>();
        readonly List<Vector2> uvs = new List<Vector2>();
        readonly List<BoneWeight> weights = new List<BoneWeight>();
        readonly List<int> indices = new List<int>();
        /// <summary>
        /// Distinct bone names in first-use order. Vertex bone indices point into this list, and
        /// Build derives BoneNames and Bindposes from it in the same order.
        /// </summary>
        readonly List<string> bones = new List<string>();
        readonly List<BlendShape> blendShapes = new List<BlendShape>();
        /// <summary>
        /// The start of each submesh after the first: its key and the index count when it began.
        /// </summary>
        readonly List<(string, int)> submeshes = new List<(string, int)>();

        // The boxes from here on go in a submesh of their own.
        public void Submesh(string key) => submeshes.Add((key, indices.Count));

        /// <summary>
        /// Adds a bone on first use and returns its position in the list.
        /// </summary>
        int BoneIndex(string bone)
        {
            if (!bones.Contains(bone)) bones.Add(bone);
            return bones.IndexOf(bone);
        }

        /// <summary>
        /// Adds eight vertices, four at each end of the segment between the two bones, and 36
        /// indices for six quads. When both bones are the same, the box runs length forward from
        /// the bone, so such calls need a non-zero length or every corner lands on one point.
        /// </summary>
        public void Box(string from, string to, float width, float depth, float length = 0, Vector3 offset = default)
        {
            // The offset moves both ends alike.
            var a = World[from] + offset;
            var b = to == from ? a + Vector3.forward * length : World[to] + offset;
            var axis = (b - a).normalized;
            // Picks a helper direction that is never nearly parallel to the axis, whose cross
            // product would vanish. For an upright spine box the axis is up, side becomes right
            // and across becomes -z, so width lies along x and depth along z.
            var side = Mathf.Abs(axis.y) > 0.9f ? Vector3.right : Vector3.up;
            var across = Vector3.Cross(axis, side).normalized;
            side = Vector3.Cross(across, axis).normalized;
            // Index of this box's first vertex, added to every quad index below.
            var first = vertices.Count;
            for (var end = 0; end < 2; end++)
                for (var corner = 0; corner < 4; corner++)
                {
                    // Corners go round the rectangle as 0 (-,-), 1 (+,-), 2 (+,+), 3 (-,+), in
                    // units of width along side and depth along across.
                    var u = corner == 0 || corner == 3 ? -0.5f : 0.5f;
                    var v = corner < 2 ? -0.5f : 0.5f;
                    vertices.Add((end == 0 ? a : b) + side * (u * width) + across * (v * depth));
                    // U steps through 0, 1/3, 2/3 and 1 around the corners; V is 0 at the start
                    // end and 1 at the far end.
                    uvs.Add(new Vector2(corner / 3f, end));
                    // Each end is weighted fully to its own bone, so a box stretches when its
                    // bones move apart.
                    weights.Add(new BoneWeight { boneIndex0 = BoneIndex(end == 0 ? from : to), weight0 = 1 });
                }
            // Four side quads join corner i at the start end to corner i + 4 at the far end,
            // followed by two end caps. Each quad splits into the triangles (q0, q1, q2) and (q0,
            // q2, q3).
            int[] quads = { 0, 1, 5, 4, 1, 2, 6, 5, 2, 3, 7, 6, 3, 0, 4, 7, 3, 2, 1, 0, 4, 5, 6, 7 };
            for (var q = 0; q < quads.Length; q += 4)
                indices.AddRange(new[] { quads[q], quads[q + 1], quads[q + 2], quads[q], quads[q + 2], quads[q + 3] }.Select(i => first + i));
        }

        /// <summary>
        /// One frame at weight 100, with deltas evaluated now for each existing vertex and zero
        /// normal and tangent deltas. Boxes added afterwards get no delta, so blend shapes must
        /// follow all boxes.
        /// </summary>
        public void BlendShape(string key, Func<Vector3, Vector3> delta)
        {
            var n = vertices.Count;
            blendShapes.Add(new BlendShape
            {
                CompatKey = key, PhysicalKey = key,
                Frames = new[] { new BlendShapeFrame { Weight = 100, DeltaVertices = vertices.Select(delta).ToArray(), DeltaNormals = new Vector3[n], DeltaTangents = new Vector3[n] } },
            });
        }

        /// <summary>
        /// Submesh ranges pair each start with the next start, and the last range ends at the total
        /// index count. For the face, the head and nose boxes take indices 0 to 72, the brow starts
        /// at 72, the mouth at 108 and the iris at 144, ending at 216 after two iris boxes.
        /// </summary>
        public UnresolvedMesh Build(string submeshKey)
        {
            var n = vertices.Count;
            var mesh = new UnresolvedMesh
            {
                Vertices = vertices.ToArray(), UV = uvs.ToArray(), BoneWeights = weights.ToArray(), Colors = new Color[0],
                UV2 = new Vector2[0], UV3 = new Vector2[0], UV4 = new Vector2[0], UV5 = new Vector2[0], UV6 = new Vector2[0], UV7 = new Vector2[0], UV8 = new Vector2[0],
                BlendShapes = blendShapes.ToArray(),
                Submeshes = submeshes.Prepend((submeshKey, 0)).Zip(submeshes.Append((null, indices.Count)), (a, b) =>
                    new Submesh { SubmeshKey = a.Item1, MeshTopology = MeshTopology.Triangles, Indices = indices.Skip(a.Item2).Take(b.Item2 - a.Item2).ToArray() }).ToArray(),
                BoneNames = bones.Select(b => new UnresolvedBoneId(b)).ToArray(),
                Bindposes = bones.Select(b => Matrix4x4.TRS(World[b], Quaternion.identity, Vector3.one).inverse).ToArray(),
            };
            // Normals, tangents and bounds are computed once all arrays are set, from the final
            // vertices and triangles.
            mesh.RecalculateNormals();
            mesh.RecalculateTangents();
            mesh.RecalculateBounds();
            return mesh;
        }
    }
}
