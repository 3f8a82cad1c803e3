/*
 * Abstract base for custom-item models that add an item themselves; it keeps the transferable
 * group type id given at construction, and subclasses implement the asynchronous add step.
 */
using System;
using System.Threading.Tasks;
using MilaBex.Studio.View;
using CyveZo.Editing;

namespace MilaBex.Studio.ModelPresetsSelector
{
    public abstract class AddCustomItemModelBase : ICustomItemModel
    {
        protected AddCustomItemModelBase(string transferableGroupTypeId)
        {
            TransferableGroupType = transferableGroupTypeId;
        }

        public string TransferableGroupType { get; }

        internal abstract Task AddCustomItem(GlobalBus globalBus, Context context, PresetCategoryModel presetCategoryModel, Action saveCustomItemDelegate);
    }
}
