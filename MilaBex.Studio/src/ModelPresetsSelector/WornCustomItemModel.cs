/*
 * Custom item model for a group worn in the engine, whose thumbnail is regenerated from the
 * current scene. It registers for history-status updates when constructed. On each update it
 * checks whether its group is still valid: if not, it unregisters; otherwise it schedules a
 * debounced refresh that only marks the texture source as needing an update.
 */
using UnityEngine;
using MilaBex.Studio.Engine;
using CyveZo.Common.Container;
using CyveZo.Editing;
using CyveZo.Editing.Query;
using MilaBex.Studio.Thumbnail;
using MilaBex.UI.TextureSource;
using System;
using MilaBex.UI.Util;

namespace MilaBex.Studio.ModelPresetsSelector
{
    public sealed class WornCustomItemModel : BaseCustomItemModel, IHistoryStatusUpdatedEventListener
    {
        private readonly Model _engine;
        private readonly string _transferableGroupId;
        private readonly Action _debouncedUpdateThumbnail;

        public WornCustomItemModel(Model engine, string transferableGroupId,
            IThumbnailProvider thumbnailProvider) :
            base(new WornCustomItemThumbnailTextureSource(engine, transferableGroupId, thumbnailProvider))
        {
            _engine = engine;
            _transferableGroupId = transferableGroupId;
            // The debounced action holds only a weak reference, so a pending callback does not
            // keep this model alive; once the model has been collected, the callback does nothing.
            _debouncedUpdateThumbnail = CreateDebouncedUpdateTargetViewport(new WeakReference<WornCustomItemModel>(this));
            _engine.AddHistoryStatusUpdatedEventListener(this);
        }
        
        public void OnHistoryStatusUpdated()
        {
            // Once the group is invalid the listener removes itself, so later history changes no
            // longer reach this model.
            if (!_engine.Context.ExecuteSyncQuery(new GetIsTransferableGroupValidQuery(_transferableGroupId)))
            {
                _engine.RemoveHistoryStatusUpdatedEventListener(this);
                return;
            }

            _debouncedUpdateThumbnail();
        }

        private static Action CreateDebouncedUpdateTargetViewport(WeakReference<WornCustomItemModel> weakSelf)
        {
            // サムネイルの為のGISを負荷を軽減を目的としてDebounceするようにしている
            // 時間は1回で止まっていたのをそれらしい値にしたもので、
            // 数秒操作すると数秒更新が入らなくなるので、
            // Debounceを入れずボーンを動かしても2秒ぶんほど更新が入らない
            // 10-20sにすると更新が更に入らなくなるのでその半分
            return DebounceUtil.CreateDebounced(() =>
            {
                if (weakSelf.TryGetTarget(out var targetModel))
                {
                    targetModel.UpdateTargetViewportBody();
                }
            }, 2);
        }

        /// <summary>
        /// Only raises the texture source's update signal; the thumbnail is rendered later, when
        /// the source's Create is called. If the base class holds another source type, the cast
        /// gives null and nothing happens.
        /// </summary>
        private void UpdateTargetViewportBody()
        {
            (ThumbnailTextureSource as WornCustomItemThumbnailTextureSource)?.MarkNeedsUpdate();
        }
    }
}
