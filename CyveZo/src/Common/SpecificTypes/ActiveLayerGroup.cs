/*
 * Builds an active layer group from an inactive one by converting each inactive child into an
 * active tree, and owns those children until disposal. Dispose and the finalizer share one path:
 * move the children into a DisposeData snapshot, null out Children, set isDisposed, then dispose
 * each child. Dispose releases the children at once. The finalizer instead posts the release to
 * MainThread, passing an InvalidOperationException along with it. Once isDisposed is set, later
 * calls return without effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class ActiveLayerGroup : LayerGroup<ActiveLayerTree, ActiveLayerGroup, ActiveRasterLayer>, IDisposable
    {
        public ActiveLayerGroup()
        {
        }

        public static ActiveLayerGroup CreateWithInactive(InactiveLayerGroup inactive)
        {
            var result = new ActiveLayerGroup();
            // Each inactive child is converted recursively through
            // ActiveLayerTree.CreateWithInactive, and the new children keep the inactive group's
            // order.
            result.Children.AddRange(inactive.Children
                .Select(inactiveChild => ActiveLayerTree.CreateWithInactive(inactiveChild))
            );
            return result;
        }

        public void Dispose()
        {
            if (isDisposed)
            {
                return;
            }

            // The snapshot is taken before the flag is set, and Children is cleared by it, so
            // after disposal the group reports no children instead of ones that are being
            // disposed.
            var disposeData = MoveToDisposeData();
            isDisposed = true;

            // The children are released here, so the finalizer is not needed and must not post a
            // second release.
            GC.SuppressFinalize(this);
            DoDispose(disposeData);
        }

        ~ActiveLayerGroup()
        {
            if (isDisposed)
            {
                return;
            }

            var disposeData = MoveToDisposeData();
            isDisposed = true;

            // A finalizer runs on the finalizer thread, so it only hands the release of the
            // children to MainThread instead of disposing them here.
            MainThread.PostWithLoggingException(DoDispose, disposeData,
                new InvalidOperationException($"{this.GetType()} is not propery disposed"));
        }

        private volatile bool isDisposed;

        private sealed class DisposeData
        {
            public readonly ActiveLayerTree[] children;

            public DisposeData(IEnumerable<ActiveLayerTree> children)
            {
                // ToArray copies the children, so setting Children to null afterwards does not
                // empty this snapshot.
                this.children = children.ToArray();
            }
        }

        private DisposeData MoveToDisposeData()
        {
            var disposeData = new DisposeData(Children);
            Children = null;

            return disposeData;
        }

        /// <summary>
        /// Takes object so it can serve both as a direct call and as the MainThread callback.
        /// </summary>
        private static void DoDispose(object o)
        {
            var disposeData = (DisposeData) o;
            foreach (var child in disposeData.children)
            {
                child.Dispose();
            }
        }
    }
}
