/*
 * Keeps an in-memory index of the custom item files stored under the app's persistent data folder,
 * and of items stashed in memory, and runs import, export, rename, clone, delete and save on those
 * files. A file system observer rescans the folder whenever QueueUpdate is called and reports back
 * through OnUpdate, which rebuilds the path, id and type tables and notifies listeners. File
 * operations therefore never edit the file tables themselves; they write or delete files and then
 * queue a rescan. Stashed items are kept separately, one per root transferable group type, with an
 * id index rebuilt after every change. Call the Initialize methods before use, and dispose the
 * registry to unsubscribe from and release the observer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using MilaBex.Studio.Engine;
using MilaBex.Studio.Saving;
using CyveZo.AssetStorage;
using CyveZo.Common;
using CyveZo.Common.Algorithm;
using CyveZo.Common.Container;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.Types;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using CyveZo.Protobuf;
using Settings = CyveZo.Common.Container.Settings;

namespace MilaBex.Studio.ModelPresetsSelector
{
  public sealed class CustomItemRegistry : DisposableBase, CustomItemRegistryFileSystemObserver.IListener
  {
    /// <summary>
    /// Receives registry changes: OnUpdateFiles after each rescan, carrying only newly failing
    /// paths, and OnUpdateStashed after stash changes or, for saves, right after the following
    /// OnUpdateFiles.
    /// </summary>
    public interface IListener
    {
      void OnUpdateFiles(CustomItemRegistry sender, IReadOnlyCollection<CustomItemObservationFailureItem> customItemObservationFailureItems);
      void OnUpdateStashed(CustomItemRegistry sender);
    }

    /// <summary>
    /// Extension the observer filters on and every new file name ends with.
    /// </summary>
    private const string CustomItemExtension = "vroidcustomitem";

    private readonly EditableAssetCatalog _assetCatalog;
    private readonly string _basePath;
    /// <summary>
    /// Filled once by InitializeCustomizableTransferableGroupTypes and exposed as a mutable set
    /// through CustomizableTransferableGroupTypes.
    /// </summary>
    private readonly HashSet<string> _customizableTransferableGroupTypes;

    // Regex pattern to match transferable group types like "TransferableGroupType.A01.Level1.Name"
    // Captures capital letter + 2 digits as prefix and the rest as the main part
    private readonly Regex _transferableGroupTypeToDirNamePattern = new Regex(@"^TransferableGroupType\.([A-Z]\d\d)\.Level\d+\.(.+)$");

    /// <summary>
    /// Primary table, rebuilt from scratch on every OnUpdate; operations that take a model or path
    /// require the path to be present here.
    /// </summary>
    private readonly Dictionary<string, FileCustomItemModel> _pathToFileCustomItemModels;
    private readonly Dictionary<string, List<FileCustomItemModel>> _transferableGroupTypeToFileCustomItemModelLists;
    /// <summary>
    /// Several files can carry the same resource name and revision, so each id maps to a list in
    /// scan order.
    /// </summary>
    private readonly Dictionary<CustomItemId, List<FileCustomItemModel>> _customItemIdToFileCustomItemModelLists;
    /// <summary>
    /// Collects every path that has ever failed observation; entries are only added or replaced, so
    /// a path is reported as new at most once per registry lifetime.
    /// </summary>
    private readonly Dictionary<string, CustomItemObservationFailureItem> _pathToObservationFailureItems;

    /// <summary>
    /// The stash itself, holding one model per root transferable group type, so stashing a second
    /// item of the same type replaces the first.
    /// </summary>
    private readonly Dictionary<string, StashedCustomItemModel> _transferableGroupTypeToStashedCustomItemModels;
    /// <summary>
    /// Id index over the stash, keyed by resource name and revision; only
    /// UpdateStashedCustomItemTables rebuilds it.
    /// </summary>
    private readonly Dictionary<CustomItemId, StashedCustomItemModel> _customItemIdToStashedCustomItemModels;

    /// <summary>
    /// Owned observer; MoveToDisposeData moves it out so that DisposeData can dispose it.
    /// </summary>
    private readonly UnmanagedReferenceMember<CustomItemRegistryFileSystemObserver> _fileSystemObserver;

    private readonly EventListenerCollection<IListener> _listeners;

    /// <summary>
    /// Set when a save changed the stash; the next NotifyUpdateFiles sends OnUpdateStashed after
    /// OnUpdateFiles and clears it.
    /// </summary>
    private bool _shouldNotifyUpdateStashedOnUpdateFiles;

    /// <summary>
    /// Optional callback run after a successful import with the rewritten item; null until
    /// InitializeOnImportItem is called.
    /// </summary>
    private Action<CustomItemTransferableObject> _onImportItem;

    public ISet<string> CustomizableTransferableGroupTypes => _customizableTransferableGroupTypes;

    public CustomItemRegistry(EditableAssetCatalog assetCatalog)
    {
      // Files live in a custom_items folder under Unity's persistent data path, which is also the
      // folder the observer watches.
      var persistentDataPath = UnityEngine.Application.persistentDataPath;
      _assetCatalog = assetCatalog;
      _basePath = PortablePath.Combine(persistentDataPath, "custom_items");
      _customizableTransferableGroupTypes = new HashSet<string>();
      _pathToFileCustomItemModels = new Dictionary<string, FileCustomItemModel>();
      _transferableGroupTypeToFileCustomItemModelLists = new Dictionary<string, List<FileCustomItemModel>>();
      _customItemIdToFileCustomItemModelLists = new Dictionary<CustomItemId, List<FileCustomItemModel>>();
      _pathToObservationFailureItems = new Dictionary<string, CustomItemObservationFailureItem>();
      _transferableGroupTypeToStashedCustomItemModels = new Dictionary<string, StashedCustomItemModel>();
      _customItemIdToStashedCustomItemModels = new Dictionary<CustomItemId, StashedCustomItemModel>();
      _fileSystemObserver = new UnmanagedReferenceMember<CustomItemRegistryFileSystemObserver>(new CustomItemRegistryFileSystemObserver(_basePath, CustomItemExtension));
      // Subscribing here routes every rescan result into OnUpdate; MoveToDisposeData undoes this.
      _fileSystemObserver.Body.Subscribe(this);
      _listeners = new EventListenerCollection<IListener>();
    }

    public void InitializeOnImportItem(Action<CustomItemTransferableObject> onImportItem)
    {
      _onImportItem = onImportItem;
    }
    public void InitializeCustomizableTransferableGroupTypes(IEnumerable<string> customizableTransferableGroupTypes)
    {
      // The single-use guard checks only for emptiness, so a call with an empty sequence leaves
      // the set empty and a later call is still accepted. Duplicates in the input collapse in the
      // set.
      if (_customizableTransferableGroupTypes.Count != 0) throw new InvalidOperationException("CustomizableTransferableGroupTypes are already initialized");

      foreach (var transferableGroupType in customizableTransferableGroupTypes)
      {
        _customizableTransferableGroupTypes.Add(transferableGroupType);
      }
    }

    public void Subscribe(IListener listener)
    {
      _listeners.Add(listener);
    }

    public void Unsubscribe(IListener listener)
    {
      _listeners.Remove(listener);
    }

    /// <summary>
    /// Only asks the observer to rescan; the file tables and listeners are updated later, when the
    /// observer calls OnUpdate.
    /// </summary>
    public void QueueUpdate()
    {
      DisposeCheck();

      _fileSystemObserver.Body.QueueUpdate();
    }

    /// <summary>
    /// Reads an item file from any path, gives it a fresh identity and saves it as a new file under
    /// the base folder. An incompatible item is reported as Incompatible and nothing is written;
    /// every other failure, including a missing root group, is logged and reported as Other.
    /// </summary>
    public async Task ImportCustomItem(GlobalBus globalBus, string customItemPath, Action<GlobalBus, CustomItemErrorType> onError)
    {
      DisposeCheck();

      try
      {
        // Get item data
        var v1CustomItemContents = await LoadCustomItemContentFromPath(customItemPath);
        var customItem =
          CustomItemSerializationUtil.DeserializeCustomItem(v1CustomItemContents);

        if (!CheckIsVaildCustomItemTransferableObject(customItem)) {
          onError(globalBus, CustomItemErrorType.Incompatible);
          return;
        }

        // First throws when no group has the metadata's root id, and the catch below turns that
        // into an Other error.
        var customItemTransferableGroup =
          customItem.transferableGroups.First(t => t.Header.Id == v1CustomItemContents.customItemMetaData.rootTransferableGroupId);

        // Reflect ResourceName and Revision to item group and item metadata to wipe existing name and revision
        var transferableGroupResourceName =
          CyveZo.Common.Format.ResourceNameUtil.GenerateTransferableGroupResourceName("CustomItem", Guid.NewGuid());
        customItemTransferableGroup.Header.ResourceName = transferableGroupResourceName;
        customItemTransferableGroup.Header.Custom.RegenerateRevisionAndClearUpdatedSinceLastRevision();
        customItem.customItemMetaData.rootTransferableGroupResourceName = transferableGroupResourceName;
        customItem.customItemMetaData.rootTransferableGroupRevision = customItemTransferableGroup.Header.Custom.Revision;

        // Get path to store
        string exportPath = this.CreateNewCustomItemFilePath(customItem.customItemMetaData.rootTransferableGroupTypeId);
        System.IO.Directory.CreateDirectory(Path.GetDirectoryName(exportPath));

        // Fill the display name if it is not set
        if (String.IsNullOrWhiteSpace(customItemTransferableGroup.Header.DisplayName.UserDefinedString))
        {
          customItemTransferableGroup.Header.DisplayName.UserDefinedString = customItem.customItemMetaData.displayName;
        }

        // Serialize
        var newV1CustomItemContents =
          CustomItemSerializationUtil.SerializeCustomItem(customItem, v1CustomItemContents.metaData);

        // Save
        Save(newV1CustomItemContents, exportPath, false);

        _onImportItem?.Invoke(customItem);
      }
      catch (Exception ex)
      {
        onError(globalBus, CustomItemErrorType.Other);
        UnityEngine.Debug.LogException(ex);
      }
      finally
      {
        // This also runs on the Incompatible early return, so a rescan is queued whenever the
        // dispose check has passed.
        QueueUpdate(); // QueueUpdate after DisposeCheck
      }
    }

    /// <summary>
    /// Writes a registered file's item to exportPath with a fresh resource name and revision,
    /// overwriting any existing file there. Because the method is async void, callers learn of
    /// failures only through onError. It has no finally of its own, so a rescan is queued only when
    /// Save is reached.
    /// </summary>
    public async void ExportCustomItem(FileCustomItemModel model, GlobalBus globalBus, string exportPath, CyveZo.Editing.Context context, Action<GlobalBus, CustomItemErrorType> onError)
    {
      DisposeCheck();
      try
      {
        // Only paths from the last rescan are accepted; the passed model supplies only its
        // FilePath, and the registry's own model loads the contents.
        if (!this._pathToFileCustomItemModels.TryGetValue(model.FilePath, out var customItemModel))
        {
          throw new ArgumentException($"No custom item: {model.FilePath} is registered in CustomItemRegistry");
        }

        // Checked before the await, so the overwrite flag reflects the destination as it was when
        // the export started.
        bool isOverwrite = System.IO.File.Exists(exportPath);
        var v1CustomItemContents = await customItemModel.LoadCustomItemContents();
        var customItem =
          CustomItemSerializationUtil.DeserializeCustomItem(v1CustomItemContents);

        if (!CheckIsVaildCustomItemTransferableObject(customItem)) {
          onError(globalBus, CustomItemErrorType.Incompatible);
          return;
        }

        var customItemTransferableGroup =
          customItem.transferableGroups.First(t => t.Header.Id == v1CustomItemContents.customItemMetaData.rootTransferableGroupId);

        // Reflect ResourceName and Revision to item group and item metadata to wipe existing name and revision
        var transferableGroupResourceName =
          CyveZo.Common.Format.ResourceNameUtil.GenerateTransferableGroupResourceName("CustomItem", Guid.NewGuid());
        customItemTransferableGroup.Header.ResourceName = transferableGroupResourceName;
        customItemTransferableGroup.Header.Custom.RegenerateRevisionAndClearUpdatedSinceLastRevision();
        customItem.customItemMetaData.rootTransferableGroupResourceName = transferableGroupResourceName;
        customItem.customItemMetaData.rootTransferableGroupRevision = customItemTransferableGroup.Header.Custom.Revision;

        // Serialize
        var newV1CustomItemContents =
          CustomItemSerializationUtil.SerializeCustomItem(customItem, v1CustomItemContents.metaData);

        // Save
        Save(newV1CustomItemContents, exportPath, isOverwrite);
      }
      catch (Exception ex)
      {
        onError(globalBus, CustomItemErrorType.Other);
        UnityEngine.Debug.LogException(ex);
      }
    }

    /// <summary>
    /// Renames through the editing context, not the file: the current localized display name is
    /// read by query, only its user-defined string is replaced, and the change is applied as a
    /// command on the open document. The file on disk is not rewritten here.
    /// </summary>
    public void RenameSelectedCustomItem(FileCustomItemModel model, GlobalBus globalBus, string newName, CyveZo.Editing.Context context)
    {
      DisposeCheck();

      var currentDisplayName = context.ExecuteSyncQuery(new GetTransferableGroupDisplayNameQuery(model.TransferableGroupId));
      var newDisplayName = new LocalizedString(currentDisplayName)
      {
        UserDefinedString = newName
      };
      context.ExecuteSyncCommand(new SetTransferableGroupDisplayNameCommand(model.TransferableGroupId, newDisplayName));
    }

    /// <summary>
    /// Renames an item that is not open by rewriting its own file in place; the resource name and
    /// revision are kept, so its CustomItemId stays the same.
    /// </summary>
    public async void RenameNotSelectedCustomItem(FileCustomItemModel model, GlobalBus globalBus, string newName, CyveZo.Editing.Context context, Action<GlobalBus, CustomItemErrorType> onError)
    {
      DisposeCheck();

      try
      {
        if (!this._pathToFileCustomItemModels.TryGetValue(model.FilePath, out var customItemModel))
        {
          throw new ArgumentException($"No custom item: {model.FilePath} is registered in CustomItemRegistry");
        }

        var v1CustomItemContents = await customItemModel.LoadCustomItemContents();
        var customItem =
          CustomItemSerializationUtil.DeserializeCustomItem(v1CustomItemContents);

        if (!CheckIsVaildCustomItemTransferableObject(customItem)) {
          onError(globalBus, CustomItemErrorType.Incompatible);
          return;
        }

        var customItemTransferableGroup =
          customItem.transferableGroups.First(t => t.Header.Id == v1CustomItemContents.customItemMetaData.rootTransferableGroupId);

        // Both the metadata name and the root group's display name are set, so the two stay in
        // step.
        customItem.customItemMetaData.displayName = newName;
        customItemTransferableGroup.Header.DisplayName.UserDefinedString = newName;

        // Serialize
        var newV1CustomItemContents =
          CustomItemSerializationUtil.SerializeCustomItem(customItem, v1CustomItemContents.metaData);

        // Save
        Save(newV1CustomItemContents, model.FilePath, true);
      }
      catch (Exception ex)
      {
        onError(globalBus, CustomItemErrorType.Other);
        UnityEngine.Debug.LogException(ex);
      }
      finally
      {
        QueueUpdate(); // QueueUpdate after DisposeCheck
      }
    }

    /// <summary>
    /// Duplicates a registered file into a new timestamped file of the same type, with a fresh
    /// resource name and revision.
    /// </summary>
    public async void CloneCustomItem(string modelFilePath, GlobalBus globalBus, Action<GlobalBus, CustomItemErrorType> onError)
    {
      DisposeCheck();

      try
      {
        // Get item model
        if (!this._pathToFileCustomItemModels.TryGetValue(modelFilePath, out var customItemModel))
        {
          throw new ArgumentException($"No custom item: {modelFilePath} is registered in CustomItemRegistry");
        }

        // Get item data
        var v1CustomItemContents = await customItemModel.LoadCustomItemContents();
        var customItem =
          CustomItemSerializationUtil.DeserializeCustomItem(v1CustomItemContents);

        if (!CheckIsVaildCustomItemTransferableObject(customItem)) {
          onError(globalBus, CustomItemErrorType.Incompatible);
          return;
        }

        var customItemTransferableGroup =
          customItem.transferableGroups.First(t => t.Header.Id == v1CustomItemContents.customItemMetaData.rootTransferableGroupId);

        // Reflect ResourceName and Revision to item group and item metadata to wipe existing name and revision
        var transferableGroupResourceName =
          CyveZo.Common.Format.ResourceNameUtil.GenerateTransferableGroupResourceName("CustomItem", Guid.NewGuid());
        customItemTransferableGroup.Header.ResourceName = transferableGroupResourceName;
        customItemTransferableGroup.Header.Custom.RegenerateRevisionAndClearUpdatedSinceLastRevision();
        customItem.customItemMetaData.rootTransferableGroupResourceName = transferableGroupResourceName;
        customItem.customItemMetaData.rootTransferableGroupRevision = customItemTransferableGroup.Header.Custom.Revision;

        // Get path to store
        string exportPath = this.CreateNewCustomItemFilePath(customItemModel.TransferableGroupTypeId);

        // Serialize
        var newV1CustomItemContents =
          CustomItemSerializationUtil.SerializeCustomItem(customItem, v1CustomItemContents.metaData);

        // Save
        SafeFileSaveUtil.SafeFileSaveZip(exportPath, (ZipArchive zipArchive, string _1, string _2) => {
            ContainerUtil.Store(zipArchive, newV1CustomItemContents, Settings.GetDefault());
          },
          false, null,
          Model.EnsureAndGetVRoidFileTemporaryDirPath(), true, null);
      }
      catch (Exception ex)
      {
        onError(globalBus, CustomItemErrorType.Other);
        UnityEngine.Debug.LogException(ex);
      }
      finally
      {
        QueueUpdate(); // QueueUpdate after DisposeCheck
      }
    }

    /// <summary>
    /// Deletes a registered file synchronously; the tables still list it until the queued rescan
    /// reports back.
    /// </summary>
    public void DeleteCustomItem(string modelFilePath, GlobalBus globalBus, Action<GlobalBus, CustomItemErrorType> onError)
    {
      DisposeCheck();

      try
      {
        // Get item model
        if (!this._pathToFileCustomItemModels.TryGetValue(modelFilePath, out var customItemModel))
        {
          throw new ArgumentException($"No custom item: {modelFilePath} is registered in CustomItemRegistry");
        }

        // Delete
        File.Delete(modelFilePath);
      }
      catch (Exception ex)
      {
        onError(globalBus, CustomItemErrorType.Other);
        UnityEngine.Debug.LogException(ex);
      }
      finally
      {
        QueueUpdate(); // QueueUpdate after DisposeCheck
      }
    }

    /// <summary>
    /// Shared read-only empty result for unknown types, so a lookup of an unknown type allocates
    /// nothing.
    /// </summary>
    private static readonly IReadOnlyList<FileCustomItemModel> s_emptyFileCustomItemModels = new List<FileCustomItemModel>();

    /// <summary>
    /// Returns the registry's own list for the type. OnUpdate replaces these lists rather than
    /// clearing them, so a list a caller keeps stops changing after the next rescan instead of
    /// emptying.
    /// </summary>
    public IReadOnlyList<FileCustomItemModel> GetFileCustomItemModelsOfType(string transferableGroupType)
    {
      DisposeCheck();

      return this._transferableGroupTypeToFileCustomItemModelLists.TryGetValue(transferableGroupType, out var fileCustomItemModels)
        ? fileCustomItemModels
        : s_emptyFileCustomItemModels;
    }

    /// <summary>
    /// Always writes a new timestamped file for the item's root type, without overwrite.
    /// </summary>
    public void SaveCustomItemAsNew(V1CustomItemContents<VRoidCustomItemFileMetaData> v1CustomItemContents)
    {
      DisposeCheck();
      var modelFilePath = this.CreateNewCustomItemFilePath(v1CustomItemContents.customItemMetaData.rootTransferableGroupTypeId);
      this.Save(v1CustomItemContents, modelFilePath, false);
    }

    /// <summary>
    /// Returns true only when an existing file was found to write into; otherwise a new path is
    /// created and false is returned. Example: with tryOverwrite true and a file whose resource
    /// name matches but whose revision differs, that file is chosen and true is returned.
    /// </summary>
    public bool SaveCustomItem(V1CustomItemContents<VRoidCustomItemFileMetaData> v1CustomItemContents, CustomItemId customItemIdToOverwrite, bool tryOverwrite)
    {
      DisposeCheck();

      // Search filePath to save
      string modelFilePath = null;
      bool isOverwrite = true;
      if (tryOverwrite)
      {
        modelFilePath = this.SearchFileCustomItemToOverwrite(customItemIdToOverwrite)?.FilePath;
      }

      if (modelFilePath is null)
      {
        modelFilePath = this.CreateNewCustomItemFilePath(v1CustomItemContents.customItemMetaData.rootTransferableGroupTypeId);
        isOverwrite = false;
      }

      // Save
      this.Save(v1CustomItemContents, modelFilePath, tryOverwrite);

      // Return if it overwrote
      return isOverwrite;
    }

    /// <summary>
    /// Shared write path: it creates the folder and writes the zip container, then drops the
    /// stashed entry for the item's root type. The stash index is rebuilt with its notification
    /// deferred to the next file update. Exceptions reach the caller and skip the stash removal,
    /// but the finally still queues a rescan.
    /// </summary>
    private void Save(V1CustomItemContents<VRoidCustomItemFileMetaData> v1CustomItemContents, string modelFilePath, bool tryOverwrite)
    {
      try
      {
        string directoryName = Path.GetDirectoryName(modelFilePath);
        // Path.GetDirectoryName returns null for a root path, and this turns that case into an
        // explicit error.
        if (directoryName is null) throw new System.InvalidOperationException($"Failed to get directory name of model file path: {modelFilePath}");
        Directory.CreateDirectory(directoryName);

        // The container is zipped through SafeFileSaveUtil into the temporary directory from
        // Model; the callback's two string arguments are unused.
        SafeFileSaveUtil.SafeFileSaveZip(modelFilePath, (ZipArchive zipArchive, string _1, string _2) => {
            ContainerUtil.Store(zipArchive, v1CustomItemContents, Settings.GetDefault());
          },
          tryOverwrite, null,
          Model.EnsureAndGetVRoidFileTemporaryDirPath(), true, null);

        this._transferableGroupTypeToStashedCustomItemModels.Remove(v1CustomItemContents.customItemMetaData.rootTransferableGroupTypeId);
        this.UpdateStashedCustomItemTables(true);
      }
      finally
      {
        QueueUpdate(); // QueueUpdate after DisposeCheck
      }
    }

    /// <summary>
    /// Listeners are notified only when there was something to clear.
    /// </summary>
    public void ClearStashedCustomItem()
    {
      DisposeCheck();
      bool isDictionaryChanged = this._transferableGroupTypeToStashedCustomItemModels.Count != 0;
      this._transferableGroupTypeToStashedCustomItemModels.Clear();

      if (isDictionaryChanged)
      {
        this.UpdateStashedCustomItemTables(false);
      }
    }

    /// <summary>
    /// A later item of the same root type replaces an earlier one. One notification covers the
    /// whole batch, and an empty sequence sends none.
    /// </summary>
    public void StashCustomItems(IEnumerable<V1CustomItemContents<VRoidCustomItemFileMetaData>> v1CustomItemContentsList)
    {
      DisposeCheck();
      bool isDictionaryChanged = false;
      foreach (var v1CustomItemContents in v1CustomItemContentsList)
      {
        this._transferableGroupTypeToStashedCustomItemModels[v1CustomItemContents.customItemMetaData.rootTransferableGroupTypeId] =
          new StashedCustomItemModel(v1CustomItemContents);
        isDictionaryChanged = true;
      }

      if (isDictionaryChanged)
      {
        this.UpdateStashedCustomItemTables(false);
      }
    }

    /// <summary>
    /// Replaces any stashed item of the same root type and always notifies, even when the same
    /// contents were stashed before.
    /// </summary>
    public void StashCustomItem(V1CustomItemContents<VRoidCustomItemFileMetaData> v1CustomItemContents)
    {
      DisposeCheck();
      this._transferableGroupTypeToStashedCustomItemModels[v1CustomItemContents.customItemMetaData.rootTransferableGroupTypeId] =
        new StashedCustomItemModel(v1CustomItemContents);

      this.UpdateStashedCustomItemTables(false);
    }

    /// <summary>
    /// Returns the first file, in scan order, with exactly this resource name and revision, or
    /// null.
    /// </summary>
    public FileCustomItemModel SearchFileCustomItem(CustomItemId customItemId)
    {
      return this._customItemIdToFileCustomItemModelLists.TryGetValue(customItemId, out var fileCustomItemModels)
        ? fileCustomItemModels.FirstOrDefault()
        : null;
    }

    /// <summary>
    /// Prefers a file that matches both resource name and revision, then falls back to any file
    /// with the same resource name. Example: with files (N, r1) and (N, r2) and the id (N, r3), the
    /// result is whichever of the two the path table enumerates first.
    /// </summary>
    public FileCustomItemModel SearchFileCustomItemToOverwrite(CustomItemId customItemId)
    {
      FileCustomItemModel model = null;
      if (model is null)
      {
        model = this._pathToFileCustomItemModels.Values.FirstOrDefault(m =>
          m.TransferableGroupResourceName == customItemId.ResourceName &&
          m.TransferableGroupRevision == customItemId.Revision);
      }

      if (model is null)
      {
        model = this._pathToFileCustomItemModels.Values.FirstOrDefault(m =>
          m.TransferableGroupResourceName == customItemId.ResourceName);
      }

      return model;
    }

    public StashedCustomItemModel SearchStashedCustomItemById(CustomItemId customItemId)
    {
      return this._customItemIdToStashedCustomItemModels.TryGetValue(customItemId, out var stashedCustomItemModel)
        ? stashedCustomItemModel
        : null;
    }

    /// <summary>
    /// At most one stashed model exists per type, so no list is needed here.
    /// </summary>
    public StashedCustomItemModel SearchStashedCustomItemByType(string transferableGroupType)
    {
      return this._transferableGroupTypeToStashedCustomItemModels.TryGetValue(transferableGroupType, out var stashedCustomItemModel)
        ? stashedCustomItemModel
        : null;
    }

    /// <summary>
    /// Asks the asset catalog whether a transferable group with this resource name is known.
    /// </summary>
    public bool CheckIfIsRegisteredInAssetStorage(string transferableGroupResourceName)
    {
      return this._assetCatalog.ContainsTransferableGroupName(transferableGroupResourceName);
    }

    /// <summary>
    /// An item is valid when every part group's shared element resource name is in the asset
    /// catalog and its schema version is at most 2. The first missing name is logged and ends the
    /// check, so the version is checked only after all names are found.
    /// </summary>
    public bool CheckIsVaildCustomItemTransferableObject(CustomItemTransferableObject customItemTransferableObject) {
      foreach (var transferable in customItemTransferableObject.transferables) {
        foreach (var partGroup in transferable.Collection.Base.PartGroups) {
          if (!this._assetCatalog.ContainsAssetName(partGroup.Value.SharedElementInfo.ResourceName)) {
            UnityEngine.Debug.LogErrorFormat("{0} is not exist", partGroup.Value.SharedElementInfo.ResourceName);
            return false;
          }
        }
      }

      if(customItemTransferableObject.customItemMetaData.customItemSchemaVersion > 2) {
        UnityEngine.Debug.LogErrorFormat("A higher schema version of the item has been loaded. The loaded version is {0}. the current version is {1}",
          customItemTransferableObject.customItemMetaData.customItemSchemaVersion, 2);
        return false;
      }

      return true;
    }

    #region CustomItemRegistryFileSystemObserver.IListener

    /// <summary>
    /// Observer callback: rebuilds the three file tables from the full scan, then reports only the
    /// failure paths not seen before.
    /// </summary>
    public void OnUpdate(IReadOnlyCollection<ObservedCustomItem> observedCustomItems,
      IReadOnlyCollection<CustomItemObservationFailureItem> observationFailureItems)
    {
      // The tables are cleared rather than merged, so a file removed from disk disappears from
      // every table.
      this._pathToFileCustomItemModels.Clear();
      this._customItemIdToFileCustomItemModelLists.Clear();
      this._transferableGroupTypeToFileCustomItemModelLists.Clear();
      foreach (var observedCustomItem in observedCustomItems)
      {
        var model = new FileCustomItemModel(observedCustomItem);
        this._pathToFileCustomItemModels[observedCustomItem.CustomItemPath] = model;

        // The id pairs the root group's resource name and revision, the same pair that
        // SearchFileCustomItem and the stash index use.
        var customItemId = new CustomItemId(observedCustomItem.CustomItemMetaData.rootTransferableGroupResourceName,
          observedCustomItem.CustomItemMetaData.rootTransferableGroupRevision);
        if (!this._customItemIdToFileCustomItemModelLists.TryGetValue(customItemId, out var fileCustomItemModels))
        {
          fileCustomItemModels = new List<FileCustomItemModel>();
          this._customItemIdToFileCustomItemModelLists[customItemId] = fileCustomItemModels;
        }
        fileCustomItemModels.Add(model);

        var transferableGroupType = observedCustomItem.CustomItemMetaData.rootTransferableGroupTypeId;
        if (!this._transferableGroupTypeToFileCustomItemModelLists.TryGetValue(transferableGroupType, out var fileCustomItemModels2))
        {
          fileCustomItemModels2 = new List<FileCustomItemModel>();
          this._transferableGroupTypeToFileCustomItemModelLists[transferableGroupType] = fileCustomItemModels2;
        }
        fileCustomItemModels2.Add(model);
      }

      // Compute new failure items to check.
      var newObservationFailureItems = new List<CustomItemObservationFailureItem>();
      foreach (var observationFailedItem in observationFailureItems)
      {
        // Only paths never seen failing are passed to listeners; a path that failed on an earlier
        // scan stays silent even when it fails again.
        if (!this._pathToObservationFailureItems.ContainsKey(observationFailedItem.CustomItemPath))
        {
          newObservationFailureItems.Add(observationFailedItem);
        }

        // Overwrite failure items without checking contents to update revision.
        this._pathToObservationFailureItems[observationFailedItem.CustomItemPath] = observationFailedItem;
      }

      NotifyUpdateFiles(newObservationFailureItems);
    }

    #endregion

    /// <summary>
    /// Rebuilds the id index from the stash. When called from Save, the notification is postponed
    /// through the flag, so listeners get OnUpdateStashed right after the OnUpdateFiles of the
    /// rescan Save queued; other callers notify at once.
    /// </summary>
    private void UpdateStashedCustomItemTables(bool notifyOnUpdateFiles)
    {
      this._customItemIdToStashedCustomItemModels.Clear();
      foreach(var model in this._transferableGroupTypeToStashedCustomItemModels.Values)
      {
        // Two stashed models with the same resource name and revision but different types leave
        // only the last one enumerated in this index.
        var customItemId = new CustomItemId(model.ResourceName, model.Revision);
        this._customItemIdToStashedCustomItemModels[customItemId] = model;
      }

      if (notifyOnUpdateFiles)
      {
        _shouldNotifyUpdateStashedOnUpdateFiles = true;
        return;
      }

      NotifyUpdateStashed();
    }

    private void NotifyUpdateFiles(List<CustomItemObservationFailureItem> newObservationFailureItems)
    {
      // Files are announced before the stash, so listeners reacting to OnUpdateStashed see the
      // rebuilt file tables.
      _listeners.ForEachSafe(listener => listener.OnUpdateFiles(this, newObservationFailureItems));
      if (_shouldNotifyUpdateStashedOnUpdateFiles)
      {
        // The flag is cleared before listeners run, so a save made from inside a listener sets it
        // again for the next rescan.
        _shouldNotifyUpdateStashedOnUpdateFiles = false;

        _listeners.ForEachSafe(listener => listener.OnUpdateStashed(this));
      }
    }

    private void NotifyUpdateStashed()
    {
      _listeners.ForEachSafe(listener => listener.OnUpdateStashed(this));
    }

    private string CreateNewCustomItemFilePath(string transferableGroupType)
    {
      // Uses local time to the millisecond, so the name has the form
      // year-month-day-hour-minute-second-millisecond followed by the extension, inside the type's
      // directory.
      return this.GetCustomItemFilePath(transferableGroupType, DateTime.Now);
    }

    private string GetCustomItemFilePath(string transferableGroupType, DateTime dateTime)
    {
      // Fixed-width numeric fields make these names sort by time when listed alphabetically.
      var fileName = $"{dateTime:yyyy-MM-dd-HH-mm-ss-fff}.{CustomItemExtension}";
      return PortablePath.Combine(GetTransferableGroupTypeDirPath(transferableGroupType), fileName);
    }

    /// <summary>
    /// Shorten the transferable group type path to allow aloft path length
    /// </summary>
    private string GetTransferableGroupTypeDirPath(string transferableGroupType)
    {
      // A matching type becomes its prefix joined to everything after the level segment; the
      // greedy capture keeps further dots, so TransferableGroupType.B12.Level3.Hair.Front becomes
      // B12-Hair.Front.
      var match = _transferableGroupTypeToDirNamePattern.Match(transferableGroupType);
      if (match.Success)
      {
        // Combine prefix (capital letter + 2 digits) and the rest
        // e.g., "A01" + "-" + "Name" -> "A01-Name"
        var shortName = $"{match.Groups[1].Value}-{match.Groups[2].Value}";
        return EnsureInsideBasePath(PortablePath.Combine(_basePath, shortName), transferableGroupType);
      }

      // Fallback: if pattern doesn't match, use original and log warning
      UnityEngine.Debug.LogWarning($"Failed to match transferable group type pattern: {transferableGroupType}");
      // An unmatched type is used verbatim as the folder name, which is why the result still goes
      // through the base path check.
      return EnsureInsideBasePath(PortablePath.Combine(_basePath, transferableGroupType), transferableGroupType);
    }

    private string EnsureInsideBasePath(string dirPath, string transferableGroupType)
    {
      // The base gets exactly one trailing separator, so a sibling folder such as custom_items2
      // fails the prefix test, and a type that resolves to the base folder itself, such as ".",
      // fails because that full path lacks the separator. A path leaving the base through ".."
      // segments raises ArgumentException; the ordinal comparison is case-sensitive.
      var baseFullPath = Path.GetFullPath(_basePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
      var dirFullPath = Path.GetFullPath(dirPath);
      if (!dirFullPath.StartsWith(baseFullPath, StringComparison.Ordinal))
      {
        throw new ArgumentException($"Invalid transferable group type for directory name: {transferableGroupType}");
      }
      return dirPath;
    }

    protected override IDisposeData MoveToDisposeData()
    {
      // Unsubscribes first, so no OnUpdate reaches the registry during or after disposal, then
      // hands the observer to DisposeData, which disposes it.
      this._fileSystemObserver.Body.Unsubscribe(this);

      return new DisposeData(this._fileSystemObserver.MoveOut());
    }

    private sealed class DisposeData : IDisposeData
    {
      private readonly CustomItemRegistryFileSystemObserver _fileSystemObserver;

      public DisposeData(CustomItemRegistryFileSystemObserver fileSystemObserver)
      {
        _fileSystemObserver = fileSystemObserver;
      }

      public void DoDispose()
      {
        _fileSystemObserver.Dispose();
      }
    }
    
    /// <summary>
    /// Loads and decodes a container, including its content, on a thread-pool thread, mapping each
    /// group type to its translated category name through the callback.
    /// </summary>
    public Task<V1CustomItemContents<VRoidCustomItemFileMetaData>> LoadCustomItemContentFromPath(string customItemPath)
    {
      return Task.Run(() =>
        ContainerUtil.LoadCustomItem<VRoidCustomItemFileMetaData>(customItemPath, Settings.GetDefault(), loadContent:true , groupType => TransferableGroupToAnyMap.GetTranslatedCategoryName(groupType, true)));
    }
  }
}
