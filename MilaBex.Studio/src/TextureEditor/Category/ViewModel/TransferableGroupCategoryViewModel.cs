/*
 * Holds an icon display name and a fixed list of transferable group types for one texture-editor
 * category.
 */
using System.Linq;
using MilaBex.UI;
using System.Collections.Generic;

namespace MilaBex.Studio.TextureEditor.Category.ViewModel
{
    public sealed class TransferableGroupCategoryViewModel : ViewModelBase, ICategoryViewModel
    {
        private readonly string[] _transferableGroupTypes;
        public string IconDisplayName { get; }
        public IReadOnlyCollection<string> TransferableGroupTypes => _transferableGroupTypes;

        public TransferableGroupCategoryViewModel(BindableResources resources, string iconDisplayName, IEnumerable<string> transferableGroupTypes)
            : base(resources)
        {
            IconDisplayName = iconDisplayName;
            // ToArray takes a snapshot, so later changes to the caller's sequence are not seen
            // here.
            _transferableGroupTypes = transferableGroupTypes.ToArray();
        }
    }
}
