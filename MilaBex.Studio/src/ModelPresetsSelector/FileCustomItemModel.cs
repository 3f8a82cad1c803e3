/*
 * Wraps one item found by the file system scan for display and loading. Its properties read
 * straight from the observed metadata and path, its thumbnail is read from the file when
 * requested, and LoadCustomItemContents reads the full contents on a thread pool thread.
 */
using System.Threading.Tasks;
using MilaBex.Studio.Saving;
using MilaBex.UI.TextureSource;
using CyveZo.Common.Container;
using CyveZo.Common.Types;

namespace MilaBex.Studio.ModelPresetsSelector
{
	public sealed class FileCustomItemModel : BaseCustomItemModel
	{
		private readonly ObservedCustomItem _observedCustomItem;
		public string TransferableGroupId           => _observedCustomItem.CustomItemMetaData.rootTransferableGroupId;
		public string TransferableGroupTypeId       => _observedCustomItem.CustomItemMetaData.rootTransferableGroupTypeId;
		public string DisplayName                   => _observedCustomItem.CustomItemMetaData.displayName;
		public string TransferableGroupResourceName => _observedCustomItem.CustomItemMetaData.rootTransferableGroupResourceName;
		public string TransferableGroupRevision     => _observedCustomItem.CustomItemMetaData.rootTransferableGroupRevision;
		public string FilePath                      => _observedCustomItem.CustomItemPath;
		public CustomItemId CustomItemId            => new CustomItemId(TransferableGroupResourceName, TransferableGroupRevision);
		/// <summary>
		/// An item whose last write time could not be read sorts as DateTime.MinValue, so it ranks
		/// as the oldest.
		/// </summary>
		public System.DateTime TimestampForSorting  => _observedCustomItem.LastWriteTime ?? System.DateTime.MinValue;

		public FileCustomItemModel(ObservedCustomItem observedCustomItem) : base(new FileCustomItemThumbnailTextureSource(observedCustomItem.CustomItemPath))
		{
			_observedCustomItem = observedCustomItem;
		}

		/// <summary>
		/// Unlike the scan, this loads with content, and it reads the file again on each call. A
		/// file that fails to load yields a faulted task instead of a thrown exception.
		/// </summary>
		public Task<V1CustomItemContents<VRoidCustomItemFileMetaData>> LoadCustomItemContents()
		{
			return Task.Run(() => ContainerUtil.LoadCustomItem<VRoidCustomItemFileMetaData>
				(
					path: _observedCustomItem.CustomItemPath,
					settings: Settings.GetDefault(),
					loadContent: true,
					getDefaultDisplayName: groupType => TransferableGroupToAnyMap.GetTranslatedCategoryName(groupType, true)
				)
			);
		}
	}

	public sealed class FileCustomItemThumbnailTextureSource : ITextureSource
	{
		private readonly string _path;

		public FileCustomItemThumbnailTextureSource(string path)
		{
			_path = path;
		}

		public event ITextureSource.NeedsUpdateMarkedHandler NeedsUpdateMarked;

		public async Task<UnityEngine.Texture> Create()
		{
			// The file is read off the calling thread. Without a stored thumbnail, a new 512×512
			// RGBA32 texture without mipmaps is returned in its place.
			CyveZo.Common.Container.EncodedThumbnail thumbnail = await Task.Run(() => ContainerUtil.LoadEncodedThumbnail(_path));
			if (thumbnail == null)
			{
				return new UnityEngine.Texture2D(512, 512, UnityEngine.TextureFormat.RGBA32, false, false);
			}

			return thumbnail.LoadToTexture2D();
		}
	}
}
