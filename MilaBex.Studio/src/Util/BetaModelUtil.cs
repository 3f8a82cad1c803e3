/*
 * Converts a zipped beta-format avatar file into a version-1 model file, and also checks whether a
 * path holds a beta file and reads its thumbnail. The public conversion entry wraps the
 * progress-callback overload in a progress task. That overload creates a per-process scratch
 * directory, runs the private worker and deletes the directory before and after the run. The
 * worker reads the beta archive and copies its global parameters (eye excursion, shading, outline,
 * rim light, spring bone and blend-shape compositions) into a new editing context. It then runs
 * each part's directory action to generate transferable groups, loads those groups into the model
 * in name order with the fixed preset last, and writes the serialized model, metadata and
 * thumbnail to the output zip. Static tables translate beta blend-shape key names into the current
 * expression keys, split into shared entries and per-variant entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using VRM;
using MilaBex.Studio.ExpressionParameter.Base;
using MilaBex.Studio.Progress;
using MilaBex.UI.Messages;
using CyveZo.AssetStorage;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.Container;
using CyveZo.Common.Json;
using CyveZo.Common.SpecificTypes;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.DataGenerator.ReproductionKeyTable;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Restorable;
using CyveZo.TransferableGenerator;
using CyveZo.TransferableGenerator.Batch;
using CyveZo.TransferableGenerator.InputDataConverters;
using CyveZo.TransferableGenerator.InputDatas;
using static CyveZo.TransferableGenerator.MigrationUtil;
using CyveZo.TransferableGenerator.N00;
using CyveZo.Common.VRoidFileModelData.Beta;
using Application = UnityEngine.Application;
using BinarySerializationUtil = CyveZo.Common.BinarySerializationUtil;
using VRoidRestorePoint = CyveZo.Restorable.RestorationInfo;
using Messages = MilaBex.UI.Messages.Messages;
using MilaBex.Studio.Saving;
using Debug = UnityEngine.Debug;

namespace MilaBex.Studio.Util
{
    /// <summary>
    /// Holds no mutable state; its static fields are read-only lookup tables built once when the
    /// type is first initialized.
    /// </summary>
    public static class BetaModelUtil
    {
        /// <summary>
        /// Progress-callback entry. The scratch directory is derived from the current process id in
        /// hex under persistentDataPath/beta; for example, process 4660 gives beta/1234. onProgress
        /// receives fractions from the worker, ending at 1.0.
        /// </summary>
        internal static async Task ConvertToV1ModelFile(byte[] betaModelBytes, IAssetStorage assetStorage, string outputPath, Action<float> onProgress)
        {
            var basePath = Path.Combine(Application.persistentDataPath, "beta",
                System.Diagnostics.Process.GetCurrentProcess().Id.ToString("x"));
            try
            {
                // Clears leftovers from an earlier run with the same process id, so the worker
                // starts with empty src and gen directories. A missing directory is the normal
                // case and is ignored; any other delete error propagates, and the conversion does
                // not start.
                Directory.Delete(basePath, true);
            }
            catch(DirectoryNotFoundException) {}

            try
            {
                // The worker creates the src and gen subdirectories itself, so basePath may not
                // exist at this point.
                await ConvertToV1ModelFile(betaModelBytes, assetStorage, outputPath, basePath, onProgress);
            }
            finally
            {
                // Runs whether the worker succeeds or throws, so generated bundles are removed
                // either way. By C# rules, a delete error other than DirectoryNotFoundException
                // thrown here replaces the worker's own exception.
                try
                {
                    Directory.Delete(basePath, true);
                }
                catch (DirectoryNotFoundException) {}
            }
        }

        /// <summary>
        /// Converts in four phases: set global parameters on a new editing context, generate
        /// transferable groups on a worker thread, load those groups into the model in a fixed
        /// order, then serialize and save. In this class it is reached only through the wrapper
        /// above, which has already cleared basePath.
        /// </summary>
        private static async Task ConvertToV1ModelFile(
            byte[] betaModelBytes,
            IAssetStorage assetStorage, string outputPath, string basePath,
            Action<float> onProgress)
        {
            // Local copy of the callback, captured both by the lambda posted after each part
            // action and by the final 1.0 report.
            var localOnProgress = onProgress;

            var inDir = Path.Combine(basePath, "src");
            // gen is both the bundle manager's output directory and the generator asset storage
            // root, so everything the part actions produce goes there.
            var genDir = Path.Combine(basePath, "gen");
            Directory.CreateDirectory(inDir);
            Directory.CreateDirectory(genDir);

            // The generator gets its own editable catalog, rebuilt from the caller's catalog
            // through its serializable form. Later catalog queries in this method go through
            // generatorAssetStorage, not the caller's catalog. The caller's storage is still
            // passed as the last argument of the generator storage.
            var serializableAssetCatalog = assetStorage.AssetCatalog.ToSerializable();
            var generatorAssetCatalog = EditableAssetCatalog.FromSerializable(serializableAssetCatalog);
            var generatorBundleManager = new GeneratorBundleManager(new EditableBundleCatalog(), genDir, true, false);
            var generatorAssetStorage =
                new GeneratorAssetStorage(generatorAssetCatalog, generatorBundleManager, genDir, false,
                    assetStorage);

            // The beta file is read entirely from memory. The stream and archive stay open until
            // the method returns, because file is used up to the save step.
            using var memoryStream = new MemoryStream(betaModelBytes);
            using var zipArchive = new ZipArchive(memoryStream);

            // file supplies modelType, the JSON sections and the raw Contents that the rest of the
            // method reads.
            var file = new BetaVRoidFile(zipArchive);

            var N00 = "N00";
            // Only two variant types are accepted: F00 picks Preset_F and M00 picks Preset_M. Any
            // other value throws before any editing starts, so the later variant switch in
            // SetBlendShapeSynthesisParameters only sees F00 or M00 on this path.
            var preset = file.modelType switch
            {
                "F00" => "Preset_F",
                "M00" => "Preset_M",
                _ => throw new InvalidOperationException($"Unexpected model variant type: ${file.modelType}")
            };
            // Example: for F00 this gives
            // caldatra/VRoid/FixedPreset/N00/Preset_F/TransferableGroupType.N00.Level1.FixedPreset.transferablegroup.
            // The name does not contain /N00/V0/, so the name filter further down leaves it out
            // and it is appended separately.
            var fixedPresetResourceName = $"caldatra/VRoid/FixedPreset/{N00}/{preset}/TransferableGroupType.{N00}.Level1.FixedPreset.transferablegroup";

            // The shared recipe Recipes/N00_000.sharedrecipe is looked up in the generator
            // catalog; its id seeds the editing context.
            var sharedRecipeAssetId =
                generatorAssetStorage.AssetCatalog.GetAssetByName($"Recipes/{N00}_000.sharedrecipe").id;

            var assetUpdateInfo = new AssetUpdateInfo(generatorAssetStorage.AssetCatalog);
            var restorationInfo = new RestorationInfo(generatorAssetStorage,
                new AsyncResourceRequestOption(null));

            // The editing context sits on the generator storage, so the groups it loads later come
            // from the same catalog the part actions write into.
            var context = CyveZo.Editing.Context.CreateWithSharedRecipeId(
                restorationInfo,
                assetUpdateInfo,
                sharedRecipeAssetId,
                N00,
                new StorageMigrator());
            // These global writes go straight onto the model's base collection before
            // BeginEditing. The eye, shading, outline and spring-bone setters assign 0 or false
            // when a value is absent from the beta JSON. The rim-light setter leaves its fields
            // untouched when its data is missing.
            context.ActiveModel.BaseCollection.Global.BlendShapeSynthesisParameters.Setup(file.modelType);
            SetEyeExcursionParameters(context.ActiveModel.BaseCollection.Global.EyeExcursionParameters,
                file.eyeExcursionJsonObject);
            SetShadingParameters(context.ActiveModel.BaseCollection.Global.ShadingParameters,
                file.shadingParameterJsonObject);
            // Outline width lives in the same ShadingParameters sets as shading shift and toony.
            // Each setter writes only its own fields, so these calls do not overwrite each other.
            SetOutlineParameters(context.ActiveModel.BaseCollection.Global.ShadingParameters,
                file.outlineParameterJsonObject);
            // Rim light values come from the matcap warp texture list in the clothing JSON, not
            // from the shading JSON.
            SetRimLightParameters(context.ActiveModel.BaseCollection.Global.ShadingParameters,
                file.clothingJsonObject);
            SetSpringBoneParameters(context.ActiveModel.BaseCollection.Global.SpringBoneParameters,
                file.springBoneJsonObject);
            // Blend-shape compositions are applied as commands through the context, and they run
            // only after BeginEditing, unlike the direct writes above.
            context.BeginEditing();
            SetBlendShapeSynthesisParameters(context, file.blendShapeCompositionJsonObject, file.modelType);

            // Generator context over the same generator storage and the editing context's base
            // collection, with a fresh reproduction key table; every part action below writes
            // through it.
            var generatorContext = new CyveZo.TransferableGenerator.Context(
                generatorAssetStorage,
                new NearestTextureResizer(),
                new ReproductionKeyTable(),
                false,
                context.ActiveModel.BaseCollection);

            // Vendor prefix handed to every action. It matches the leading part of the per-part
            // base names built in the loop.
            var vendorBaseNamePrefix = "caldatra/VRoid";

            // Three input shapes over the same beta file: a single-file form for body, skin and
            // face parts, a clothing form for garments, and a multiple-file form for hair. The
            // null arguments are passed through as given.
            var inputData = new BetaVRoidFileInputData(file);

            var clothingInputData = new ClothingBetaVRoidFileInputData(new[] { file }, null, null);

            var multipleInputData = new MultipleBetaVRoidFileInputData(new[] { file }, null);

            // Each tuple holds an action, its input and the directory segment of its base name.
            // The loop runs them in array order, so body and skin are generated before clothing,
            // hair and face parts. With 20 entries, progress moves in steps of 1/21.
            var directoryActions = new (DirectoryAction action, IInputData data, string directory)[]
            {
                (PartActions.defaultBodyDirectoryAction, inputData, "Body"),
                (PartActions.skinBetaFaceDirectoryAction, inputData, "Skin/Face"),
                (PartActions.skinBetaBodyDirectoryAction, inputData, "Skin/Body"),
                (PartActions.bottomsDirectoryAction, clothingInputData, "Clothing/Bottoms"),
                (PartActions.shoesDirectoryAction, clothingInputData, "Clothing/Shoes"),
                (PartActions.accessoryNeckDirectoryAction, clothingInputData, "Clothing/AccessoryNeck"),
                (PartActions.topsDirectoryAction, clothingInputData, "Clothing/Tops"),
                (PartActions.baseDirectoryAction, multipleInputData, "Hair/Base"),
                (PartActions.allHairDirectoryAction, multipleInputData, "Hair/AllHair"),
                (PartActions.earDirectoryAction, inputData, "Face/Ear"),
                (PartActions.eyebrowDirectoryAction, inputData, "Face/Eyebrow"),
                (PartActions.eyeHighlightDirectoryAction, inputData, "Face/EyeHighlight"),
                (PartActions.eyelashDirectoryAction, inputData, "Face/Eyelash"),
                (PartActions.eyelineDirectoryAction, inputData, "Face/Eyeline"),
                (PartActions.eyeSurroundingDirectoryAction, inputData, "Face/EyeSurrounding"),
                (PartActions.eyeWhiteDirectoryAction, inputData, "Face/EyeWhite"),
                (PartActions.faceShapeDirectoryAction, inputData, "Face/FaceShape"),
                (PartActions.irisDirectoryAction, inputData, "Face/Iris"),
                (PartActions.mouthDirectoryAction, inputData, "Face/Mouth"),
                (PartActions.noseDirectoryAction, inputData, "Face/Nose")
            };

            // Read and incremented only inside the posted callbacks, never on the worker thread
            // itself.
            var actionProgress = 0;
            // Generation runs off the calling thread. The await resumes once all 20 actions have
            // run, or rethrows the first exception that is not ConversionSkippedException; such an
            // exception stops the remaining actions.
            await Task.Run(() =>
            {
                foreach (var (action, data, directory) in directoryActions)
                {
                    try
                    {
                        // Example: the Iris entry passes caldatra/VRoid/Face/Iris/N00/V0 as the
                        // base name and caldatra/VRoid as the vendor prefix.
                        action.ActionDelegate(generatorContext, data, $"caldatra/VRoid/{directory}/{N00}/V0",
                            vendorBaseNamePrefix);
                    }
                    catch (ConversionSkippedException)
                    {
                    }

                    // A skipped part still advances progress, because the report is posted after
                    // the try block whether the action finished or was skipped.
                    MainThread.Post(() =>
                    {
                        // Example: after the first action this reports 1/21, about 0.048; after
                        // the twentieth it reports 20/21, about 0.952. The extra slot in the
                        // denominator covers loading and saving, which end with the explicit 1.0
                        // below.
                        localOnProgress((float)(++actionProgress) / (directoryActions.Length + 1));
                    });
                }
            });

            // Matches group resource names generated under the V0 base names above, i.e. names
            // containing /N00/V0/TransferableGroupType. The fixed preset name has Preset_F or
            // Preset_M where V0 would be, so it does not match.
            var resourceNamePattern = $"/{N00}/V0/TransferableGroupType.";

            // Sorting by resource name makes the load order independent of catalog enumeration
            // order. The default string comparer used by OrderBy is culture-sensitive.
            var transferableGroupIds = generatorAssetStorage.AssetCatalog.TransferableGroupEntries
                    .Where(entry => entry.resourceName.Contains(resourceNamePattern))
                    .OrderBy(entry => entry.resourceName)
                    .Select(entry => entry.id)
                    .ToList();

            // The fixed preset is added last, after all generated groups. First throws
            // InvalidOperationException when no entry has exactly that name, which stops the
            // conversion before any group is loaded.
            transferableGroupIds.Add(generatorAssetStorage.AssetCatalog.TransferableGroupEntries
                .First(entry => entry.resourceName == fixedPresetResourceName).id);

            // Bridges the callback-style loader to await. The success callback completes it with
            // the active model, and either error callback faults it, so the await below rethrows
            // that error.
            var modelSource = new TaskCompletionSource<Model>();

            CallbackCombinatorUtil.ExecuteSequentiallyAsync(transferableGroupIds, (
                transferableGroupId, onSuccessInner, onErrorInner) =>
                {
                    // Loads and replaces one group per call in list order. onSuccessInner and
                    // onErrorInner tell the combinator to continue or stop. The last argument is
                    // true for every group.
                    context.LoadAndReplaceTransferableGroup(transferableGroupId, onSuccessInner, onErrorInner, true);
                },
                () =>
                {
                    // Completes with the context's active model, which every later step treats as
                    // the finished model.
                    modelSource.SetResult(context.ActiveModel);
                },
                e =>
                {
                    modelSource.SetException(e);
                },
                e =>
                {
                    modelSource.SetException(e);
                }
            );
            // Resumes once every listed group has loaded; any load error surfaces here as an
            // exception.
            var model = await modelSource.Task;

            // To update the timestamps of all the transferable groups in the file,
            // mark them as updated since the last revision,
            // even though the transferable groups included in the file by default might not have their modification timestamps updated
            foreach (var transferableGroup in model.TransferableGroups.Values)
            {
                transferableGroup.Header.MarkUpdatedSinceLastRevision();
            }

            // VRM metadata is optional. Without a vrmMeta key in meta.json, the model keeps the
            // Vrm0Export it already has.
            if (file.metaJsonObject.DictionaryTryGetValue("vrmMeta", out var vrmMetaJsonObject))
            {
                model.AppState.Vrm0Export = VrmMetaJsonObjectToVrm0Export(vrmMetaJsonObject);
            }

            // Serialization happens after the revision marks and VRM data are set, so both are
            // included in the bytes stored below.
            var modelBytes = BinarySerializationUtil.ConvertSpecificToBytes<Model, CyveZo.Protobuf.Specifics.Model>(
                model);

            // A missing thumbnail entry leaves thumbnailJpegBytes null, and the stored contents
            // then carry no thumbnail.
            file.Contents.TryGetValue("thumbnails/thumbnail.jpg", out var thumbnailJpegBytes);

            // baseModelId is read from meta.json. Only the exact value Adam maps to M00 in the
            // metadata; every other value maps to F00. This choice is separate from the modelType
            // used earlier to pick the preset.
            var baseModelId = file.metaJsonObject["baseModelId"].StringValue;

            // Records two versions: the beta file's own major.minor.patch plus an optional extra
            // string, and the running application's version. Example: major 0, minor 3, patch 1
            // with vroidVersionExtra absent or null gives an empty extra string.
            var vroidFileMetaData = new VRoidFileMetaData(
                AppVersion.CreateWithExtraLegacy(
                    file.metaJsonObject["vroidVersionMajor"].IntValue, file.metaJsonObject["vroidVersionMinor"].IntValue, file.metaJsonObject["vroidVersionPatch"].IntValue,
                    (file.metaJsonObject.DictionaryContainsKey("vroidVersionExtra") && !file.metaJsonObject["vroidVersionExtra"].IsNull) ? file.metaJsonObject["vroidVersionExtra"].StringValue : ""
                ),
                AppVersion.CreateWithString(Application.version),
                N00, N00, baseModelId == "Adam" ? "M00" : "F00"
            );

            // Writes the output zip through SafeFileSaveZip, using a temporary directory from the
            // engine model. The container holds the metadata, the serialized model and the
            // optional JPEG thumbnail, stored with the default container settings.
            SafeFileSaveUtil.SafeFileSaveZip(
                outputPath,
                (outputZipArchive, _1, _2) =>
                {
                    ContainerUtil.Store(outputZipArchive,
                        new V1VRoidFileContents<VRoidFileMetaData>(vroidFileMetaData, modelBytes,
                            (thumbnailJpegBytes != null) ? EncodedThumbnail.CreateJpeg(thumbnailJpegBytes) : null),
                        CyveZo.Common.Container.Settings.GetDefault());
                },
                true, null, MilaBex.Studio.Engine.Model.EnsureAndGetVRoidFileTemporaryDirPath()
            );
            // Reported only after the save call returns without throwing; if anything above fails,
            // this method never reports 1.0.
            localOnProgress(1.0f);
        }

        /// <summary>
        /// Turns each composition in the beta JSON into SetBlendShapeSynthesisCommand calls, one
        /// per recognised element. Example: on F00, a composition named
        /// Face.M_F00_000_00_Fcl_ALL_Joy with element Face.M_F00_000_00_Fcl_MTH_Joy at weight 1
        /// issues one command for FaceExpressionInfo.Joy, F00_Mouth_Joy[0] and weight 1.
        /// </summary>
        private static void SetBlendShapeSynthesisParameters(CyveZo.Editing.Context context, JsonObject jsonObject, string modelVariantType)
        {
            // A null composition object means there is nothing to apply, and the context keeps its
            // current synthesis settings.
            if (jsonObject.IsNull)
            {
                return;
            }

            // The base-key table depends on the variant because eyebrow, eye and mouth shapes map
            // to different F00 or M00 targets. The shared eye-close, highlight, iris and mouth
            // shapes come from the common table in both.
            var betaBlendShapeBaseCompatKeyMappings =
                modelVariantType switch
                {
                    "F00" => BetaBlendShapeBaseCompatKeyF00Mappings,
                    "M00" => BetaBlendShapeBaseCompatKeyM00Mappings,
                    _ => null
                };
            // When called from the conversion, this branch is not reached, because other variants
            // already threw there; otherwise it logs once and applies nothing.
            if (betaBlendShapeBaseCompatKeyMappings == null)
            {
                Debug.LogWarningFormat("Unknown avatar category: {0}", modelVariantType);
                return;
            }

            var compositions = jsonObject["compositions"];
            foreach (var compositionJsonObject in compositions.ListEnumerable)
            {
                var synthesizedCompatKey = compositionJsonObject["name"].StringValue;
                // An unrecognised composition name skips that whole composition, including all its
                // elements, with a single warning.
                if (!s_betaBlendShapeSynthesizedCompatKeyMappings.TryGetValue(
                    synthesizedCompatKey,
                    out var synthesizedCompatKeyConverted))
                {
                    Debug.LogWarningFormat("Unknown beta synthesized compat key: {0}", synthesizedCompatKey);
                    continue;
                }

                var elements = compositionJsonObject["elements"];
                foreach (var elementJsonObject in elements.ListEnumerable)
                {
                    var baseCompatKey = elementJsonObject["name"].StringValue;
                    // An unrecognised element skips only that element; the rest of the composition
                    // still applies.
                    if (!betaBlendShapeBaseCompatKeyMappings.TryGetValue(
                        baseCompatKey,
                        out var baseCompatKeyConverted))
                    {
                        Debug.LogWarningFormat("Unknown beta base compat key: {0}", baseCompatKey);
                        continue;
                    }

                    // The weight is passed to the command as read, with no scaling.
                    var weight = elementJsonObject["weight"].FloatValue;

                    // Each recognised element becomes its own command, so a composition with three
                    // recognised elements issues three commands.
                    context.ExecuteSyncCommand(new SetBlendShapeSynthesisCommand(
                        synthesizedCompatKeyConverted, baseCompatKeyConverted, weight));
                }
            }
        }

        /// <summary>
        /// Reads the four eye excursion limits; each missing key sets that limit to 0.
        /// </summary>
        private static void SetEyeExcursionParameters(EyeExcursionParameters parameters, JsonObject jsonObject)
        {
            parameters.HorizontalInner = jsonObject.DictionaryTryGetValue("horizontalInner", out var jsonObject2) ? jsonObject2.FloatValue : 0.0f;
            parameters.HorizontalOuter = jsonObject.DictionaryTryGetValue("horizontalOuter", out var jsonObject3) ? jsonObject3.FloatValue : 0.0f;
            parameters.VerticalUpper = jsonObject.DictionaryTryGetValue("verticalUpper", out var jsonObject4) ? jsonObject4.FloatValue : 0.0f;
            parameters.VerticalLower = jsonObject.DictionaryTryGetValue("verticalLower", out var jsonObject5) ? jsonObject5.FloatValue : 0.0f;
        }

        /// <summary>
        /// Applies shading shift and toony to the hair, face and body sets from the matching
        /// sub-objects of the shading JSON.
        /// </summary>
        private static void SetShadingParameters(ShadingParameters parameters, JsonObject jsonObject)
        {
            SetShadingParameterSet(parameters.HairParameterSet, jsonObject, "hairParameterSet");
            SetShadingParameterSet(parameters.FaceParameterSet, jsonObject, "faceParameterSet");
            SetShadingParameterSet(parameters.BodyParameterSet, jsonObject, "bodyParameterSet");
        }

        /// <summary>
        /// Resets both values to 0 first, so a missing or null sub-object, or a missing key inside
        /// it, leaves 0. Example: faceParameterSet holding only shadingShift -0.2 gives a face
        /// shift of -0.2 and a toony of 0.
        /// </summary>
        private static void SetShadingParameterSet(ShadingParameterSet parameterSet, JsonObject jsonObject, string jsonObjectKey)
        {
            parameterSet.ShadingShift = 0.0f;
            parameterSet.ShadingToony = 0.0f;
            if (!jsonObject.DictionaryTryGetValue(jsonObjectKey, out var jsonObject2) || jsonObject2.IsNull) return;
            parameterSet.ShadingShift = jsonObject2.DictionaryTryGetValue("shadingShift", out var jsonObject3) ? jsonObject3.FloatValue : 0.0f;
            parameterSet.ShadingToony = jsonObject2.DictionaryTryGetValue("shadingToony", out var jsonObject4) ? jsonObject4.FloatValue : 0.0f;
        }

        /// <summary>
        /// Uses the same three sub-object keys as the shading JSON, but reads only outlineWidth,
        /// from the outline JSON.
        /// </summary>
        private static void SetOutlineParameters(ShadingParameters parameters, JsonObject jsonObject)
        {
            SetOutlineParameterSet(parameters.HairParameterSet, jsonObject, "hairParameterSet");
            SetOutlineParameterSet(parameters.FaceParameterSet, jsonObject, "faceParameterSet");
            SetOutlineParameterSet(parameters.BodyParameterSet, jsonObject, "bodyParameterSet");
        }
        /// <summary>
        /// Outline width is reset to 0 and is overwritten only when both the sub-object and its
        /// outlineWidth key exist.
        /// </summary>
        private static void SetOutlineParameterSet(ShadingParameterSet parameterSet, JsonObject jsonObject, string jsonObjectKey)
        {
            parameterSet.OutlineWidth = 0.0f;
            if (!jsonObject.DictionaryTryGetValue(jsonObjectKey, out var jsonObject2) || jsonObject2.IsNull) return;
            parameterSet.OutlineWidth = jsonObject2.DictionaryTryGetValue("outlineWidth", out var jsonObject3) ? jsonObject3.FloatValue : 0.0f;
        }

        /// <summary>
        /// Maps beta synthesized expression names to current expression identifiers; composition
        /// names absent here are skipped with a warning. Every key has the F00 prefix, and the same
        /// table serves both variants.
        /// </summary>
        internal static readonly IReadOnlyDictionary<string, string> s_betaBlendShapeSynthesizedCompatKeyMappings =
            new Dictionary<string, string>
            {
                {
                    "Face.M_F00_000_00_Fcl_ALL_Neutral",
                    FaceExpressionInfo.Neutral
                },
                {
                    "Face.M_F00_000_00_Fcl_ALL_Fun",
                    FaceExpressionInfo.Fun
                },
                {
                    "Face.M_F00_000_00_Fcl_ALL_Sorrow",
                    FaceExpressionInfo.Sorrow
                },
                {
                    "Face.M_F00_000_00_Fcl_ALL_Angry",
                    FaceExpressionInfo.Angry
                },
                {
                    "Face.M_F00_000_00_Fcl_ALL_Joy",
                    FaceExpressionInfo.Joy
                },
                {
                    "Face.M_F00_000_00_Fcl_ALL_Surprised",
                    FaceExpressionInfo.Surprised
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Close",
                    FaceExpressionInfo.Close
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Close_R",
                    FaceExpressionInfo.CloseR
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Close_L",
                    FaceExpressionInfo.CloseL
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_A",
                    FaceExpressionInfo.A
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_I",
                    FaceExpressionInfo.I
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_U",
                    FaceExpressionInfo.U
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_E",
                    FaceExpressionInfo.E
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_O",
                    FaceExpressionInfo.O
                }
            };

        /// <summary>
        /// Base shapes whose targets are the same for both variants; they are merged into each
        /// variant table below.
        /// </summary>
        internal static readonly IReadOnlyDictionary<string, string> s_betaBlendShapeBaseCompatKeyCommonMappings =
            new Dictionary<string, string>
            {
                {
                    "Face.M_F00_000_00_Fcl_EYE_Close",
                    FaceExpressionInfo.N00_Eye_Close[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Close_L",
                    FaceExpressionInfo.N00_Eye_CloseL[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Close_R",
                    FaceExpressionInfo.N00_Eye_CloseR[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Highlight_Hide",
                    FaceExpressionInfo.N00_Eye_HideHighlight[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Iris_Hide",
                    FaceExpressionInfo.N00_Eye_HideIris[0]
                },

                {
                    "Face.M_F00_000_00_Fcl_MTH_Close",
                    FaceExpressionInfo.N00_Mouth_Close[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_Down",
                    FaceExpressionInfo.N00_Mouth_Down[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_Large",
                    FaceExpressionInfo.N00_Mouth_Large[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_SkinFung",
                    FaceExpressionInfo.N00_Mouth_SkinFung[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_SkinFung_L",
                    FaceExpressionInfo.N00_Mouth_SkinFungL[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_SkinFung_R",
                    FaceExpressionInfo.N00_Mouth_SkinFungR[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_Small",
                    FaceExpressionInfo.N00_Mouth_Small[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_Up",
                    FaceExpressionInfo.N00_Mouth_Up[0]
                }
            };

        /// <summary>
        /// F00-only eyebrow, eye and mouth targets. Its keys must not repeat any key of the common
        /// table, or ToDictionary in the merged table throws during type initialization and every
        /// later use of the class fails.
        /// </summary>
        internal static readonly IReadOnlyDictionary<string, string> s_betaBlendShapeBaseCompatKeyF00OnlyMappings =
            new Dictionary<string, string>
            {
                {
                    "Face.M_F00_000_00_Fcl_BRW_Angry",
                    FaceExpressionInfo.F00_Eyebrow_Angry[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_BRW_Fun",
                    FaceExpressionInfo.F00_Eyebrow_Fun[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_BRW_Joy",
                    FaceExpressionInfo.F00_Eyebrow_Joy[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_BRW_Sorrow",
                    FaceExpressionInfo.F00_Eyebrow_Sorrow[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_BRW_Surprised",
                    FaceExpressionInfo.F00_Eyebrow_Surprised[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Angry",
                    FaceExpressionInfo.F00_Eye_Angry[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Joy",
                    FaceExpressionInfo.F00_Eye_Joy[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Joy_L",
                    FaceExpressionInfo.F00_Eye_JoyL[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Joy_R",
                    FaceExpressionInfo.F00_Eye_JoyR[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Sorrow",
                    FaceExpressionInfo.F00_Eye_Sorrow[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Spread",
                    FaceExpressionInfo.F00_Eye_Spread[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Surprised",
                    FaceExpressionInfo.F00_Eye_Surprised[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_Eye_Fun",
                    FaceExpressionInfo.F00_Eye_Fun[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_A",
                    FaceExpressionInfo.F00_Mouth_A[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_Angry",
                    FaceExpressionInfo.F00_Mouth_Angry[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_E",
                    FaceExpressionInfo.F00_Mouth_E[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_Fun",
                    FaceExpressionInfo.F00_Mouth_Fun[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_I",
                    FaceExpressionInfo.F00_Mouth_I[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_Joy",
                    FaceExpressionInfo.F00_Mouth_Joy[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_Neutral",
                    FaceExpressionInfo.F00_Mouth_Neutral[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_O",
                    FaceExpressionInfo.F00_Mouth_O[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_Sorrow",
                    FaceExpressionInfo.F00_Mouth_Sorrow[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_Surprised",
                    FaceExpressionInfo.F00_Mouth_Surprised[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_U",
                    FaceExpressionInfo.F00_Mouth_U[0]
                }
            };

        /// <summary>
        /// Merged F00 table: F00-only entries followed by common entries, copied into a new
        /// dictionary once. Static field initializers run in textual order, so both source tables
        /// must be declared above this field; otherwise Concat sees a null source and throws.
        /// </summary>
        internal static readonly IReadOnlyDictionary<string, string> BetaBlendShapeBaseCompatKeyF00Mappings =
            s_betaBlendShapeBaseCompatKeyF00OnlyMappings.Concat(s_betaBlendShapeBaseCompatKeyCommonMappings)
                .ToDictionary(
                    kv => kv.Key,
                    kv => kv.Value
                );

        /// <summary>
        /// M00-only eyebrow, eye and mouth targets. The same merge rules as for the F00 table
        /// apply, including no key overlap with the common table.
        /// </summary>
        internal static readonly IReadOnlyDictionary<string, string> s_betaBlendShapeBaseCompatKeyM00OnlyMappings =
            new Dictionary<string, string>
            {
                {
                    "Face.M_F00_000_00_Fcl_BRW_Angry",
                    FaceExpressionInfo.M00_Eyebrow_Angry[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_BRW_Fun",
                    FaceExpressionInfo.M00_Eyebrow_Fun[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_BRW_Joy",
                    FaceExpressionInfo.M00_Eyebrow_Joy[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_BRW_Sorrow",
                    FaceExpressionInfo.M00_Eyebrow_Sorrow[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_BRW_Surprised",
                    FaceExpressionInfo.M00_Eyebrow_Surprised[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Angry",
                    FaceExpressionInfo.M00_Eye_Angry[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Joy",
                    FaceExpressionInfo.M00_Eye_Joy[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Joy_L",
                    FaceExpressionInfo.M00_Eye_JoyL[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Joy_R",
                    FaceExpressionInfo.M00_Eye_JoyR[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Sorrow",
                    FaceExpressionInfo.M00_Eye_Sorrow[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Spread",
                    FaceExpressionInfo.M00_Eye_Spread[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Surprised",
                    FaceExpressionInfo.M00_Eye_Surprised[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_EYE_Fun",
                    FaceExpressionInfo.M00_Eye_Fun[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_A",
                    FaceExpressionInfo.M00_Mouth_A[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_Angry",
                    FaceExpressionInfo.M00_Mouth_Angry[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_E",
                    FaceExpressionInfo.M00_Mouth_E[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_Fun",
                    FaceExpressionInfo.M00_Mouth_Fun[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_I",
                    FaceExpressionInfo.M00_Mouth_I[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_Joy",
                    FaceExpressionInfo.M00_Mouth_Joy[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_Natural",
                    FaceExpressionInfo.M00_Mouth_Neutral[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_O",
                    FaceExpressionInfo.M00_Mouth_O[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_Sorrow",
                    FaceExpressionInfo.M00_Mouth_Sorrow[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_Surprised",
                    FaceExpressionInfo.M00_Mouth_Surprised[0]
                },
                {
                    "Face.M_F00_000_00_Fcl_MTH_U",
                    FaceExpressionInfo.M00_Mouth_U[0]
                }
            };

        /// <summary>
        /// Merged M00 table. It is declared after both of its sources, per the same textual-order
        /// rule.
        /// </summary>
        internal static readonly IReadOnlyDictionary<string, string> BetaBlendShapeBaseCompatKeyM00Mappings =
            s_betaBlendShapeBaseCompatKeyM00OnlyMappings.Concat(s_betaBlendShapeBaseCompatKeyCommonMappings)
                .ToDictionary(
                    kv => kv.Key,
                    kv => kv.Value
                );

        /// <summary>
        /// Reads rim lighting from the matcap warp texture list under commonResourceDefinition. If
        /// either key is missing, nothing is changed, and the sets keep their existing rim values.
        /// </summary>
        private static void SetRimLightParameters(ShadingParameters shadingParameters, JsonObject jsonObject)
        {
            if (!jsonObject.DictionaryTryGetValue("commonResourceDefinition", out var jsonObject2)
                || !jsonObject2.DictionaryTryGetValue("matcapWarpTextures", out var jsonObject3))
            {
                return;
            }
            // Materialised once because the list is searched twice below.
            var matcapWarpTextures = jsonObject3.ListEnumerable.ToArray();

            // Takes the first entry whose id is exactly common:Shared/Textures/Matcap_Rim; the
            // body and face update below runs only when that result is not IsNull.
            var matcapWarpTextureRim = matcapWarpTextures.FirstOrDefault(matcapWarpTexture =>
                matcapWarpTexture.DictionaryTryGetValue("id", out var idJsonObject)
                && idJsonObject.StringValue == "common:Shared/Textures/Matcap_Rim");
            if (!matcapWarpTextureRim.IsNull)
            {
                // Strength is scaled by 100; for example, 0.35 becomes 35. Compression goes
                // through Mathf.Lerp(50, 100, c), which clamps c to 0..1, so 0 gives 50, 0.5 gives
                // 75 and 1.5 gives 100. Missing keys count as 0, giving strength 0 and compression
                // 50.
                shadingParameters.BodyParameterSet.RimLightingStrength = (matcapWarpTextureRim.DictionaryTryGetValue("strength", out var strengthJsonObject) ? strengthJsonObject.FloatValue : 0.0f) * 100.0f;
                shadingParameters.BodyParameterSet.RimLightingCompression = Mathf.Lerp(50.0f, 100.0f, matcapWarpTextureRim.DictionaryTryGetValue("compression", out var compressionJsonObject) ? compressionJsonObject.FloatValue : 0.0f);

                // The face takes the body's rim values, since one Matcap_Rim entry feeds both.
                shadingParameters.FaceParameterSet.RimLightingStrength = shadingParameters.BodyParameterSet.RimLightingStrength;
                shadingParameters.FaceParameterSet.RimLightingCompression = shadingParameters.BodyParameterSet.RimLightingCompression;
            }

            // Hair uses its own Matcap_RimHair entry with the same scaling. If that entry is
            // missing, hair keeps its current values even when Matcap_Rim was found.
            var matcapWarpTextureRimHair = matcapWarpTextures.FirstOrDefault(matcapWarpTexture =>
                matcapWarpTexture.DictionaryTryGetValue("id", out var idJsonObject)
                && idJsonObject.StringValue == "common:Shared/Textures/Matcap_RimHair");
            if (!matcapWarpTextureRimHair.IsNull)
            {
                shadingParameters.HairParameterSet.RimLightingStrength = (matcapWarpTextureRimHair.DictionaryTryGetValue("strength", out var strengthJsonObject) ? strengthJsonObject.FloatValue : 0.0f) * 100.0f;
                shadingParameters.HairParameterSet.RimLightingCompression = Mathf.Lerp(50.0f, 100.0f, matcapWarpTextureRimHair.DictionaryTryGetValue("compression", out var compressionJsonObject) ? compressionJsonObject.FloatValue : 0.0f);
            }
        }

        /// <summary>
        /// ErrorReduction is true only when the key exists and holds true. The body and clothing
        /// amplitudes follow the same reset-then-read rule as the shading sets.
        /// </summary>
        private static void SetSpringBoneParameters(SpringBoneParameters parameters, JsonObject jsonObject)
        {
            parameters.ErrorReduction = jsonObject.DictionaryTryGetValue("errorReduction", out var jsonObject2) && jsonObject2.BoolValue;
            SetSpringBoneParameterSet(parameters.BodyParameterSet, jsonObject, "body");
            SetSpringBoneParameterSet(parameters.ClothingParameterSet, jsonObject, "clothing");
        }


        /// <summary>
        /// Amplitude is reset to 0, then read from the body or clothing sub-object when that
        /// sub-object is present and not null.
        /// </summary>
        private static void SetSpringBoneParameterSet(SpringBoneParameterSet parameterSet, JsonObject jsonObject, string jsonObjectKey)
        {
            parameterSet.Amplitude = 0.0f;
            if (!jsonObject.DictionaryTryGetValue(jsonObjectKey, out var jsonObject2) || jsonObject2.IsNull) return;
            parameterSet.Amplitude = jsonObject2.DictionaryTryGetValue("amplitude", out var jsonObject3) ? jsonObject3.FloatValue : 0.0f;
        }

        /// <summary>
        /// Builds VRM 0 export metadata from the beta vrmMeta object, starting from an empty
        /// export. Each field is copied only when its key is present and not null. Enumeration
        /// strings outside the listed cases are ignored and leave the empty export's value.
        /// </summary>
        private static Vrm0Export VrmMetaJsonObjectToVrm0Export(JsonObject vrmMetaJsonObject)
        {
            var vrm0Export = Vrm0Export.CreateEmpty();

            if (vrmMetaJsonObject.DictionaryTryGetValue("title", out var valueJsonObject) && !valueJsonObject.IsNull)
            {
                vrm0Export.Title = valueJsonObject.StringValue;
            }

            if (vrmMetaJsonObject.DictionaryTryGetValue("version", out valueJsonObject) && !valueJsonObject.IsNull)
            {
                vrm0Export.Version = valueJsonObject.StringValue;
            }

            if (vrmMetaJsonObject.DictionaryTryGetValue("author", out valueJsonObject) && !valueJsonObject.IsNull)
            {
                vrm0Export.Author = valueJsonObject.StringValue;
            }

            if (vrmMetaJsonObject.DictionaryTryGetValue("contactInformation", out valueJsonObject)
                && !valueJsonObject.IsNull)
            {
                vrm0Export.ContactInformation = valueJsonObject.StringValue;
            }

            if (vrmMetaJsonObject.DictionaryTryGetValue("reference", out valueJsonObject) && !valueJsonObject.IsNull)
            {
                vrm0Export.Reference = valueJsonObject.StringValue;
            }

            if (vrmMetaJsonObject.DictionaryTryGetValue("allowedUserName", out valueJsonObject)
                && !valueJsonObject.IsNull)
            {
                // Only these three exact names are recognised; matching is case-sensitive, so any
                // other casing changes nothing.
                switch (valueJsonObject.StringValue)
                {
                    case "OnlyAuthor":
                        vrm0Export.AllowedUserName = AllowedUser.OnlyAuthor;
                        break;
                    case "ExplicitlyLicensedPerson":
                        vrm0Export.AllowedUserName = AllowedUser.ExplicitlyLicensedPerson;
                        break;
                    case "Everyone":
                        vrm0Export.AllowedUserName = AllowedUser.Everyone;
                        break;
                }
            }

            // Key names must match this exact spelling to be read; the same spelling is used for
            // the sexual and commercial usage keys below.
            if (vrmMetaJsonObject.DictionaryTryGetValue("violentUssageName", out valueJsonObject)
                && !valueJsonObject.IsNull)
            {
                switch (valueJsonObject.StringValue)
                {
                    case "Disallow":
                        vrm0Export.ViolentUssageName = UssageLicense.Disallow;
                        break;
                    case "Allow":
                        vrm0Export.ViolentUssageName = UssageLicense.Allow;
                        break;
                }
            }

            if (vrmMetaJsonObject.DictionaryTryGetValue("sexualUssageName", out valueJsonObject)
                && !valueJsonObject.IsNull)
            {
                switch (valueJsonObject.StringValue)
                {
                    case "Disallow":
                        vrm0Export.SexualUssageName = UssageLicense.Disallow;
                        break;
                    case "Allow":
                        vrm0Export.SexualUssageName = UssageLicense.Allow;
                        break;
                }
            }

            if (vrmMetaJsonObject.DictionaryTryGetValue("commercialUssageName", out valueJsonObject)
                && !valueJsonObject.IsNull)
            {
                switch (valueJsonObject.StringValue)
                {
                    case "Disallow":
                        vrm0Export.CommercialUssageName = UssageLicense.Disallow;
                        break;
                    case "Allow":
                        vrm0Export.CommercialUssageName = UssageLicense.Allow;
                        break;
                }
            }

            if (vrmMetaJsonObject.DictionaryTryGetValue("otherPermissionUrl", out valueJsonObject)
                && !valueJsonObject.IsNull)
            {
                vrm0Export.OtherLicenseUrl = valueJsonObject.StringValue;
            }

            if (vrmMetaJsonObject.DictionaryTryGetValue("licenseName", out valueJsonObject) && !valueJsonObject.IsNull)
            {
                // The accepted strings match the LicenseType member names one to one; any other
                // string leaves the empty export's value.
                switch (valueJsonObject.StringValue)
                {
                    case "Redistribution_Prohibited":
                        vrm0Export.LicenseName = LicenseType.Redistribution_Prohibited;
                        break;
                    case "CC0":
                        vrm0Export.LicenseName = LicenseType.CC0;
                        break;
                    case "CC_BY":
                        vrm0Export.LicenseName = LicenseType.CC_BY;
                        break;
                    case "CC_BY_NC":
                        vrm0Export.LicenseName = LicenseType.CC_BY_NC;
                        break;
                    case "CC_BY_SA":
                        vrm0Export.LicenseName = LicenseType.CC_BY_SA;
                        break;
                    case "CC_BY_NC_SA":
                        vrm0Export.LicenseName = LicenseType.CC_BY_NC_SA;
                        break;
                    case "CC_BY_ND":
                        vrm0Export.LicenseName = LicenseType.CC_BY_ND;
                        break;
                    case "CC_BY_NC_ND":
                        vrm0Export.LicenseName = LicenseType.CC_BY_NC_ND;
                        break;
                    case "Other":
                        vrm0Export.LicenseName = LicenseType.Other;
                        break;
                }
            }

            if (vrmMetaJsonObject.DictionaryTryGetValue("otherLicenseUrl", out valueJsonObject)
                && !valueJsonObject.IsNull)
            {
                vrm0Export.OtherLicenseUrl = valueJsonObject.StringValue;
            }

            return vrm0Export;
        }

        /// <summary>
        /// Checks a file without converting it. A readable zip without meta.json returns true. A
        /// file that is not a zip, cannot be read or is denied access returns false. Otherwise the
        /// contents of meta.json decide.
        /// </summary>
        public static bool IsBetaModelFile(string path)
        {
            byte[] metaJsonBytes;
            try
            {
                using var zipArchive = ZipFile.OpenRead(path);
                var metaJsonEntry = zipArchive.GetEntry("meta.json");
                if (metaJsonEntry == null)
                {
                    // This check comes before any JSON parsing, so an empty but valid zip also
                    // counts as beta.
                    return true;
                }

                using var zipArchiveEntryStream = metaJsonEntry.Open();
                using var zipArchiveEntryMemoryStream = new MemoryStream();

                // The entry is copied fully into memory inside the try block, because the
                // archive's using declaration closes it when the block ends, before parsing
                // starts.
                zipArchiveEntryStream.CopyTo(zipArchiveEntryMemoryStream);
                metaJsonBytes = zipArchiveEntryMemoryStream.ToArray();
            }
            catch (InvalidDataException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
            catch (System.Security.SecurityException)
            {
                return false;
            }

            Dictionary<string, object> metaJsonDictionary;
            try
            {
                // Parsed as UTF-8 into a loose dictionary. An ArgumentException from the parser
                // counts as not beta; other exception types are not caught here.
                metaJsonDictionary =
                    JSONParser.FromJson<Dictionary<string, object>>(System.Text.Encoding.UTF8.GetString(metaJsonBytes));
            }
            catch(ArgumentException)
            {
                return false;
            }
            

            // A null parse result counts as not beta.
            if (metaJsonDictionary == null)
            {
                return false;
            }
            if (!metaJsonDictionary.TryGetValue("updateVroidVersionMajor", out var updateVroidVersionMajorValue))
            {
                return false;
            }
            // Only a boxed int equal to 0 qualifies. A missing key, the value 1, or a value parsed
            // as another numeric type such as long or double all return false.
            if (updateVroidVersionMajorValue is int &&
                (int) updateVroidVersionMajorValue == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the archive's thumbnails/thumbnail.jpg wrapped as a JPEG thumbnail. It returns
        /// null when the entry is absent or the file is not a readable zip; exception types other
        /// than the three caught here propagate.
        /// </summary>
        public static EncodedThumbnail ReadThumbnail(string path)
        {
            try
            {
                using var zipArchive = ZipFile.OpenRead(path);
                var thumbnailEntry = zipArchive.GetEntry("thumbnails/thumbnail.jpg");
                if (thumbnailEntry == null)
                {
                    return null;
                }

                using var memoryStream = new MemoryStream();
                // The entry stream is closed before the buffer is wrapped, and the bytes are
                // copied out, so the thumbnail does not depend on the open archive.
                using (var stream = thumbnailEntry.Open())
                {
                    stream.CopyTo(memoryStream);
                }
                return EncodedThumbnail.CreateJpeg(memoryStream.ToArray());
            }
            catch (InvalidDataException)
            {
            }
            catch (IOException)
            {
            }
            catch (System.Security.SecurityException)
            {
            }
            return null;
        }

        /// <summary>
        /// Public entry for callers with a progress provider. It starts a progress task with the
        /// conversion message, forwards each fraction to it, and finishes the task whether the
        /// conversion succeeds or throws.
        /// </summary>
        public static async Task ConvertToV1ModelFile(byte[] betaModelBytes, IAssetStorage assetStorage, string outputPath,
            IProgressProvider progressProvider)
        {
            var progressTask = progressProvider.Start(Messages.Current.GUI.Util.BetaModelUtil.BetaModelConversionInProgress, false);
            try
            {
                await ConvertToV1ModelFile(betaModelBytes, assetStorage, outputPath,
                    (progress) =>
                    {
                        // Receives values from 1/21 up to 1.0: one per part action, then the final
                        // report after saving.
                        progressProvider.Update(progressTask, progress);
                    });
            }
            finally
            {
                // Runs on both success and failure, so the progress task this method started is
                // closed either way, and any conversion exception still reaches the caller.
                progressProvider.Finish(progressTask);
            }
        }
    }
}
