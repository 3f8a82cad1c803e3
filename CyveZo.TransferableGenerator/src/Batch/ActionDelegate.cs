/*
 * The callback that batch folder definitions run once for each item they load.
 */
namespace CyveZo.TransferableGenerator.Batch
{
    public delegate void ActionDelegate(Context context, IInputData inputData, string baseName, string vendorBaseNamePrefix);
}
