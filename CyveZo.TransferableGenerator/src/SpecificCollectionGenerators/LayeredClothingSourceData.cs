/*
 * Owns the source data for one layered clothing item: three lists of clothing, template overlay
 * and alpha mask entries, each pairing a SourceData with a name. The constructor copies each
 * sequence into an array held in an UnmanagedReferenceMember, and the read-only properties expose
 * those arrays. MoveToDisposeData, the DisposableBase override, moves the three arrays out into a
 * DisposeData object. Its DoDispose then disposes every contained SourceData.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common;

namespace CyveZo.TransferableGenerator.SpecificCollectionGenerators
{
    public sealed class LayeredClothingSourceData : DisposableBase, ISourceData
    {
        /// <summary>
        /// Generic over the source data type, so one wrapper serves all three lists while keeping
        /// each list's element type exact.
        /// </summary>
        public sealed class TransferableInfo<SourceDataType> 
            where SourceDataType : ISourceData
        {
            public SourceDataType SourceData { get; }

            /// <summary>
            /// 生成時のリソース名の代理物の名前として使われます。
            /// それ以上の些細な意味はありません。
            /// </summary>
            /// <param name="sourceData"></param>
            /// <param name="givenTransferableResourceName"></param>
            public TransferableInfo(SourceDataType sourceData, string givenTransferableResourceName)
            {
                SourceData = sourceData;
                GivenTransferableResourceName = givenTransferableResourceName;
            }

            /// <summary>
            /// 生成時のリソース名の代理物の名前として使われます。
            /// それ以上の些細な意味はありません。
            /// </summary>
            public string GivenTransferableResourceName { get; }
        }

        /// <summary>
        /// Each array is wrapped in an UnmanagedReferenceMember, and MoveOut is called on each at
        /// disposal to hand the array over to DisposeData.
        /// </summary>
        private readonly UnmanagedReferenceMember<TransferableInfo<Clothing.SourceData>[]> _clothings;
        private readonly UnmanagedReferenceMember<TransferableInfo<TemplateOverlay.SourceData>[]> _overlays;
        private readonly UnmanagedReferenceMember<TransferableInfo<AlphaMask.SourceData>[]> _alphaMasks;

        public IReadOnlyCollection<TransferableInfo<Clothing.SourceData>> Clothings => _clothings.Body;
        public IReadOnlyCollection<TransferableInfo<TemplateOverlay.SourceData>> Overlays => _overlays.Body;
        public IReadOnlyCollection<TransferableInfo<AlphaMask.SourceData>> AlphaMasks => _alphaMasks.Body;

        public LayeredClothingSourceData(
            IEnumerable<TransferableInfo<Clothing.SourceData>> clothings,
            IEnumerable<TransferableInfo<TemplateOverlay.SourceData>> overlays,
            IEnumerable<TransferableInfo<AlphaMask.SourceData>> alphaMasks)
        {
            // ToArray copies each sequence at construction and keeps the caller's order. Later
            // changes to the caller's collections therefore do not change what this object exposes
            // or disposes. A null sequence makes ToArray throw ArgumentNullException.
            _clothings = new UnmanagedReferenceMember<TransferableInfo<Clothing.SourceData>[]>(clothings.ToArray());
            _overlays =
                new UnmanagedReferenceMember<TransferableInfo<TemplateOverlay.SourceData>[]>(overlays.ToArray());
            _alphaMasks = new UnmanagedReferenceMember<TransferableInfo<AlphaMask.SourceData>[]>(alphaMasks.ToArray());
        }

        protected override IDisposeData MoveToDisposeData()
        {
            // The argument order matches DisposeData's parameters: clothings, then overlays, then
            // alpha masks.
            return new DisposeData(_clothings.MoveOut(), _overlays.MoveOut(), _alphaMasks.MoveOut());
        }

        private sealed class DisposeData : IDisposeData
        {
            private readonly TransferableInfo<Clothing.SourceData>[] _clothings;
            private readonly TransferableInfo<TemplateOverlay.SourceData>[] _overlays;
            private readonly TransferableInfo<AlphaMask.SourceData>[] _alphaMasks;

            public DisposeData(
                IEnumerable<TransferableInfo<Clothing.SourceData>> clothings,
                IEnumerable<TransferableInfo<TemplateOverlay.SourceData>> overlays,
                IEnumerable<TransferableInfo<AlphaMask.SourceData>> alphaMasks)
            {
                _clothings = clothings.ToArray();
                _overlays = overlays.ToArray();
                _alphaMasks = alphaMasks.ToArray();
            }

            /// <summary>
            /// Disposes the clothings first, then the overlays, then the alpha masks, each in array
            /// order. A Dispose that throws ends the method, so any later entries are not disposed.
            /// </summary>
            public void DoDispose()
            {
                foreach (var clothing in _clothings)
                {
                    clothing.SourceData.Dispose();
                }

                foreach (var overlay in _overlays)
                {
                    overlay.SourceData.Dispose();
                }

                foreach (var alphaMask in _alphaMasks)
                {
                    alphaMask.SourceData.Dispose();
                }
            }
        }
    }
}
