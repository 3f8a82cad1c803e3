/*
 * Has the same iterate, count and scaffold operations as IDirectoryDef, under its own type.
 */
namespace CyveZo.TransferableGenerator.Batch
{
    public interface IFileDef
    {
        void Iterate(Context context, BatchContext batchContext, ActionDelegate actionDelegate);
        int Count(BatchContext batchContext);
        void Scaffold(BatchContext batchContext);
    }
}
