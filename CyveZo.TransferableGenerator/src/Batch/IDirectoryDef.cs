/*
 * Per-folder batch operations: run an action on each matching item, count the items, and create
 * the folder.
 */
namespace CyveZo.TransferableGenerator.Batch
{
    public interface IDirectoryDef
    {
        void Iterate(Context context, BatchContext batchContext, ActionDelegate actionDelegate);
        int Count(BatchContext batchContext);
        void Scaffold(BatchContext batchContext);
    }
}
