/*
 * Converts an inactive layer tree node into an active one. It copies the id and type, clones the
 * parameter set, and converts whichever of the group or raster layer the type selects. Together
 * with ActiveLayerGroup.CreateWithInactive, this recursion walks the whole inactive hierarchy.
 * Disposal follows the group's pattern: move the owned group and raster layer into DisposeData and
 * clear the fields. The node is then disposed immediately, or from the finalizer via a post to
 * MainThread.
 */
using System;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class ActiveLayerTree : LayerTree<ActiveLayerTree, ActiveLayerGroup, ActiveRasterLayer>, IDisposable
    {
        public ActiveLayerTree()
        {
        }

        public static ActiveLayerTree CreateWithInactive(InactiveLayerTree inactive)
        {
            var result = new ActiveLayerTree();
            result.NodeId = inactive.NodeId;
            result.LayerTreeType = inactive.LayerTreeType;
            // The active tree gets its own ParameterSet through CloneSpecificDeep instead of
            // sharing the inactive tree's object.
            result.ParameterSet = inactive.ParameterSet.CloneSpecificDeep();
            // Only the field matching the type is set and the other stays null, which is why
            // DoDispose uses null-conditional calls.
            switch (inactive.LayerTreeType)
            {
                case LayerTreeType.LayerGroup:
                    result._layerGroup = ActiveLayerGroup.CreateWithInactive(inactive.LayerGroup);
                    break;
                case LayerTreeType.RasterLayer:
                    result._rasterLayer = ActiveRasterLayer.CreateWithInactive(inactive.RasterLayer);
                    break;
                default:
                    // Nothing disposable has been created yet when this throws, so the half-built
                    // result is simply dropped.
                    throw new InvalidOperationException($"Unknown {nameof(LayerTreeType)}: {inactive.LayerTreeType}");
            }

            return result;
        }

        public void Dispose()
        {
            if (isDisposed)
            {
                return;
            }

            var disposeData = MoveToDisposeData();
            isDisposed = true;

            GC.SuppressFinalize(this);
            DoDispose(disposeData);
        }

        ~ActiveLayerTree()
        {
            if (isDisposed)
            {
                return;
            }

            // Same move-then-flag order as Dispose, so the fields are already null by the time the
            // posted release runs.
            var disposeData = MoveToDisposeData();
            isDisposed = true;

            MainThread.PostWithLoggingException(DoDispose, disposeData,
                new InvalidOperationException($"{this.GetType()} is not properly disposed"));
        }

        private volatile bool isDisposed;

        private sealed class DisposeData
        {
            public readonly ActiveLayerGroup layerGroup;
            public readonly ActiveRasterLayer rasterLayer;

            public DisposeData(ActiveLayerGroup layerGroup, ActiveRasterLayer rasterLayer)
            {
                this.layerGroup = layerGroup;
                this.rasterLayer = rasterLayer;
            }
        }

        private DisposeData MoveToDisposeData()
        {
            // Captures both fields even though only one is expected to be set; the null one is
            // skipped in DoDispose.
            var disposeData = new DisposeData(_layerGroup, _rasterLayer);
            _layerGroup = null;
            _rasterLayer = null;

            return disposeData;
        }

        /// <summary>
        /// Matches the MainThread callback signature, hence the object parameter and the cast.
        /// </summary>
        private static void DoDispose(object o)
        {
            var disposeData = (DisposeData) o;

            // A nested group disposes its own child trees in turn, so disposing the root releases
            // the whole hierarchy.
            disposeData.layerGroup?.Dispose();
            disposeData.rasterLayer?.Dispose();
        }
    }
}
