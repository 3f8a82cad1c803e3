/*
 * Regenerates legacy transferable groups into a generator-backed asset storage rooted at the
 * persistent "gen" directory. Migrate builds a fresh model from a fixed shared recipe, generates a
 * new group for each active leaf group whose type has a migration definition, and then swaps the
 * generated groups into that model one at a time. GetMigratedStorageAsync loads one stored group
 * with its plain transferables and regenerates it into a new storage, or hands back the base
 * storage when LoadLeafTransferable returns null. Both callback overloads start the async work and
 * deliver the outcome through MainThread.Post. Each path builds its own catalog copy, bundle
 * manager and bundle context inline.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using CyveZo.AssetStorage;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.DataGenerator.ReproductionKeyTable;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Editing;
using CyveZo.Protobuf;
using CyveZo.Restorable;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.InputDatas;
using CyveZo.TransferableGenerator.N00;
using Model = CyveZo.Common.SpecificTypes.Model;
using TransferableGroup = CyveZo.Common.TransferableTypes.TransferableGroup;

namespace CyveZo.TransferableGenerator
{
    public static class MigrationUtil
    {
        /// <summary>
        /// Success and error callbacks both run inside MainThread.Post after the task ends; on a
        /// fault, onErrorInner receives task.Exception, which is an AggregateException wrapping the
        /// original error.
        /// </summary>
        public static void Migrate(IAssetStorage baseAssetStorage, Model model, Action<Model> onSuccessInner,
            Action<Exception> onErrorInner)
        {
            MigrateAsync(baseAssetStorage, model).ContinueWith(task =>
            {
                MainThread.Post(() =>
                {
                    if (task.Status == TaskStatus.RanToCompletion)
                    {
                        onSuccessInner(task.Result);
                    }
                    else if (task.IsFaulted || task.IsCanceled)
                    {
                        onErrorInner(task.Exception);
                    }
                });
            });
        }

        /// <summary>
        /// Works in two passes: first every eligible group is generated into migratedStorage and
        /// its new id is collected; only after that are the ids loaded into newModel, so the second
        /// pass reads groups the first pass has written.
        /// </summary>
        private static async Task<Model> MigrateAsync(IAssetStorage baseAssetStorage, Model model)
        {
            // Generatableな階層構造が作れる専用のDataWriterとAssetStorageを作成する
            var genDirPath = Path.Combine(Application.persistentDataPath, "gen");
            // The catalog is rebuilt from the serializable form of the base catalog rather than
            // using the base catalog object directly.
            var editableAssetCatalog =
                EditableAssetCatalog.FromSerializable(baseAssetStorage.AssetCatalog.ToSerializable());
            var generatorBundleManager =
                new GeneratorBundleManager(new EditableBundleCatalog(), genDirPath, false, true);
            var migratedStorage = new GeneratorAssetStorage(editableAssetCatalog,
                generatorBundleManager, genDirPath, false, baseAssetStorage);
            
            // Modelを作成
            var restorationInfo = new RestorationInfo(migratedStorage,
                new AsyncResourceRequestOption(null));
            var baseModelName = "N00";
            // With baseModelName "N00" this resolves to "Recipes/N00_000.sharedrecipe", and the id
            // of the catalog asset with that name becomes the new model's shared recipe.
            var sharedRecipeName = "Recipes/" + baseModelName + "_000.sharedrecipe";
            var sharedRecipeId = migratedStorage.AssetCatalog.GetAssetByName(sharedRecipeName).id;
            var newModel = Model.CreateWithSharedRecipeId(restorationInfo,
                new ReproductiveRandomIdGenerator(Guid.NewGuid()), sharedRecipeId);
            
            // TransferableGroupDefの読み込み
            var transferableGroupDefs = GetTransferableGroupDefs();

            // グループタイプ、リソース名、ID、アクティベーションモード、固定モードすべて変更可能なGeneratableに移行する
            var transferableGroupIds = new List<string>();
            // Select pairs each group with its position in Values, and that index names the data
            // writer; because skipped groups still use up an index, the names can have gaps, such
            // as migration-bundle-0 followed by migration-bundle-2.
            foreach (var (transferableGroupInfo, i) in model.GetActiveLeafTransferableGroups().Values.Select((x, i) => (x, i)))
            {
                // A group whose Type has no registered definition is skipped, so it produces no id
                // and is absent from the returned model.
                if (!transferableGroupDefs.TryGetValue(transferableGroupInfo.Type, out var transferableGroupDef))
                {
                    continue;
                }

                // Each group gets its own data writer, and its generation body runs inside
                // CommitOrRecoverUtil.With with that writer.
                CommitOrRecoverUtil.With(migratedStorage.CreateDataWriter($"migration-bundle-{i}", false, false),
                    dataWriter =>
                    {
                        // バンドルコンテキストを作成
                        var userGuid = Guid.NewGuid();
                        // Both GUIDs are new on every iteration; the N format writes 32 hex digits
                        // with no hyphens, so each group gets a distinct path under
                        // user/Migration.
                        var bundleContext = new BundleContext(
                            // Reproductionkeytable
                            new Context(migratedStorage, new NearestTextureResizer(), new ReproductionKeyTable(),
                                true, null),
                            new ReproductiveRandomIdGenerator(System.Guid.NewGuid()),
                            $"user/Migration/{userGuid:N}",
                            dataWriter, "###MIGRATION_DATA_WRITER###");
                        // The group's Id is passed twice, and the input data is disposed when the
                        // lambda ends because of the using declaration.
                        using var userV1TransferableGroupInputData = new V1TransferableGroupInputData(model,
                            transferableGroupInfo.Id,
                            transferableGroupInfo.ResourceName, transferableGroupInfo.Id);
                        // The id returned by Generate is the one that the second pass loads into
                        // newModel.
                        var transferableGroupId =
                            transferableGroupDef.Generate(bundleContext, userV1TransferableGroupInputData, null);
                        transferableGroupIds.Add(transferableGroupId);
                    });
            }

            // Replacements run strictly one after another because each loop iteration awaits its
            // completion source before starting the next.
            foreach (var transferableGroupId in transferableGroupIds)
            {
                var taskCompletionSource = new TaskCompletionSource<bool>();
                // kind=nullかsilhouetteの場合はnullで置き換わり、fixed=falseになる
                newModel.LoadAndReplaceTransferableGroupAsync(
                    restorationInfo,
                    new AssetUpdateInfo(baseAssetStorage.AssetCatalog),
                    transferableGroupId,
                    new string[] { },
                    new KeyValuePair<string, string>[] { },
                    false,
                    false,
                    null,
                    new Model.NullStorageMigrator(),
                    result =>
                    {
                        // The result itself is ignored; completing the source only lets the await
                        // at the end of this iteration continue.
                        taskCompletionSource.SetResult(true);
                    },
                    e =>
                    {
                        // Setting the exception makes the await below throw, which stops the
                        // remaining replacements and faults MigrateAsync.
                        taskCompletionSource.SetException(e);
                    },
                    true);
                await taskCompletionSource.Task;
            }

            return newModel;
        }

        /// <summary>
        /// Builds a lookup keyed by TransferableGroupType; when two definitions share a type, a
        /// warning is logged and the later one replaces the earlier.
        /// </summary>
        private static Dictionary<string,ITransferableGroupDef> GetTransferableGroupDefs()
        {
            var transferableGroupDefs = new Dictionary<string, ITransferableGroupDef>();
            foreach (var transferableGroupDef in Generators.MigrationTransferableGroupDefs)
            {
                if (transferableGroupDefs.ContainsKey(transferableGroupDef.TransferableGroupType))
                {
                    Debug.LogWarning($"TransferableGroupType collision detected: {transferableGroupDef.TransferableGroupType}");
                }
                transferableGroupDefs[transferableGroupDef.TransferableGroupType] = transferableGroupDef;
            }
            return transferableGroupDefs;

        }

        /// <summary>
        /// Adapts the callback form of GetMigratedStorageAsync to Model.IStorageMigrator by
        /// forwarding all four arguments unchanged.
        /// </summary>
        public sealed class StorageMigrator : Model.IStorageMigrator
        {
            public void Migrate(IAssetStorage baseAssetStorage, string transferableGroupId,
                Action<IAssetStorage> onSuccess, Action<Exception> onError)
            {
                GetMigratedStorageAsync(baseAssetStorage, transferableGroupId, onSuccess, onError);
            }
        }

        // そのTransferableGroupが直接的に依存しているTransferableGroupはLeafだと仮定する
        // identity-irisなど、無加工のバッファを使っている場合は、baseAssetStorage.GetBuffers等でgenパスからキャッシュが読み込まれて、
        // コピーなしで使われる可能性があるので、バッファコピーはこの関数の時点でしておく必要がある。
        public static void GetMigratedStorageAsync(IAssetStorage baseAssetStorage, string transferableGroupId,
            Action<IAssetStorage> onSuccess, Action<Exception> onError)
        {
            // Uses the same main-thread callback pattern as Migrate, passing task.Exception to
            // onError on a fault.
            GetMigratedStorageAsync(baseAssetStorage, transferableGroupId).ContinueWith(task =>
            {
                MainThread.Post(() =>
                {
                    if (task.Status == TaskStatus.RanToCompletion)
                    {
                        onSuccess(task.Result);
                    }
                    else if (task.IsFaulted || task.IsCanceled)
                    {
                        onError(task.Exception);
                    }
                });
            });
        }

        /// <summary>
        /// Unlike MigrateAsync, this handles a single group and uses one data writer, and it
        /// returns the storage rather than a model.
        /// </summary>
        public static async Task<IAssetStorage> GetMigratedStorageAsync(IAssetStorage baseAssetStorage,
            string transferableGroupId)
        {
            // もしレガシー形式ではなかったら、Transferableを読み込んで移行する。
            (TransferableGroup transferableGroup, IReadOnlyDictionary<string, Transferable> transferables)? loadLeafTransferableResult =
                await LoadLeafTransferable(baseAssetStorage, transferableGroupId);
            if (loadLeafTransferableResult == null)
            {
                // The base storage is returned unchanged, so the caller receives the original
                // storage with no regeneration.
                return baseAssetStorage;
            }

            (TransferableGroup transferableGroup, IReadOnlyDictionary<string, Transferable> transferables) =
                loadLeafTransferableResult.Value;
            
            // TransferableGroupDefの読み込み
            var transferableGroupDefs = GetTransferableGroupDefs();
            // The dictionary indexer throws KeyNotFoundException when TypeId has no definition,
            // which faults the task; MigrateAsync skips such groups instead.
            var transferableGroupDef = transferableGroupDefs[transferableGroup.TypeId];

            // Generatableな階層構造が作れる専用のDataWriterとAssetStorageを作成する
            var genDirPath = Path.Combine(Application.persistentDataPath, "gen");
            // The catalog built from the serialized form is wrapped in another
            // EditableAssetCatalog before it is used.
            var editableAssetCatalog =
                new EditableAssetCatalog(EditableAssetCatalog.FromSerializable(baseAssetStorage.AssetCatalog.ToSerializable()));
            var generatorBundleManager =
                new GeneratorBundleManager(new EditableBundleCatalog(), genDirPath, false, true);
            var migratedStorage = new GeneratorAssetStorage(editableAssetCatalog,
                generatorBundleManager, genDirPath, false, baseAssetStorage);

            CommitOrRecoverUtil.With(migratedStorage.CreateDataWriter("migration-bundle", false, false),
                dataWriter =>
                {
                    // バンドルコンテキストを作成
                    var userGuid = Guid.NewGuid();
                    var bundleContext = new BundleContext(
                        // Reproductionkeytable
                        new Context(migratedStorage, new NearestTextureResizer(), new ReproductionKeyTable(), true, null),
                        new ReproductiveRandomIdGenerator(System.Guid.NewGuid()),
                        $"user/Migration/{userGuid:N}",
                        dataWriter, "###MIGRATION_DATA_WRITER###");
                    // Input data comes from the loaded group and its transferable dictionary, with
                    // the resource name and id taken from the group header.
                    using var transferableInputData =
                        new V1TransferableGroupInputData(transferableGroup, transferables,
                            transferableGroup.Header.ResourceName,
                            transferableGroup.Header.Id);
                    // The generated id is discarded here because the caller only receives
                    // migratedStorage.
                    transferableGroupDef.Generate(bundleContext, transferableInputData, null);
                });

            return migratedStorage;
        }

        /// <summary>
        /// Returns null when the group has any Reference2D entry; otherwise returns the group
        /// together with its Transferable entries loaded and keyed by header id.
        /// </summary>
        private static async Task<(TransferableGroup transferableGroup, IReadOnlyDictionary<string, Transferable> transferables)?>
            LoadLeafTransferable(IAssetStorage baseAssetStorage, string transferableGroupId)
        {
            // The completion source turns the storage's success and error callbacks into an
            // awaitable task, so a load error is rethrown at the await.
            var getTransferableGroupTaskCompletionSource = new TaskCompletionSource<TransferableGroup>();

            baseAssetStorage.GetTransferableGroupAsync<TransferableGroup, Protobuf.Transferables.TransferableGroup>(
                transferableGroupId,
                new AsyncResourceRequestOption(null),
                getTransferableGroupTaskCompletionSource.SetResult,
                getTransferableGroupTaskCompletionSource.SetException);

            var transferableGroup = await getTransferableGroupTaskCompletionSource.Task;
            
            // reference2D for Transferablesはレガシー形式としない
            // 起源がよく分からないし、入力データがそのままGeneratableになっているのでそのままでいい
            if (transferableGroup.Entries.Any(entry =>
                entry.Type == TransferableGroupEntryType.Reference2D))
            {
                return null;
            }

            // Entries are keyed by each loaded transferable's Header.Id, so two entries that
            // resolve to the same id leave only the later one.
            var legacyTransferables = new Dictionary<string, Transferable>();
            foreach (var entry in transferableGroup.Entries)
            {
                switch (entry.Type)
                {
                    // Each Transferable entry is fetched and awaited before the next entry is
                    // read, so the loads run one at a time.
                    case TransferableGroupEntryType.Transferable:
                    {
                        var getTransferableTaskCompletionSource = new TaskCompletionSource<Transferable>();

                        baseAssetStorage
                            .GetTransferableAsync<Transferable, CyveZo.Protobuf.Transferables.Transferable>(
                                entry.TransferableId,
                                new AsyncResourceRequestOption(null),
                                getTransferableTaskCompletionSource.SetResult,
                                getTransferableTaskCompletionSource.SetException);
                        
                        var transferable = await getTransferableTaskCompletionSource.Task;
                        legacyTransferables[transferable.Header.Id] = transferable;
                        break;
                    }
                    case TransferableGroupEntryType.EmbeddedStructuredMesh:
                    {
                        // EmbeddedStructuredMeshは古い形式としない
                        // 3DCGソフトからExportしたものを想定しており、VRoid用のままで変更できないので入力データの形式にしない方がいい
                        break;
                    }
                    // These kinds add nothing to the dictionary, and the group is still returned.
                    case TransferableGroupEntryType.Reference3D:
                    case TransferableGroupEntryType.Reference2D:
                    case TransferableGroupEntryType.PolyBrushCage:
                        break;
                    default:
                        // Any entry type not listed above throws, which faults the load and the
                        // caller's task.
                        throw new ArgumentOutOfRangeException();
                }
            }

            return (transferableGroup, legacyTransferables);
        }
    }
}
