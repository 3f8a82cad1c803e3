/*
 * Generates a transferable group of a stated type from input data and conversion arguments.
 */
namespace CyveZo.TransferableGenerator.Definition
{
    public interface ITransferableGroupDef
    {
        string TransferableGroupType { get; }
        string Generate(BundleContext bundleContext, IInputData inputData, IInputDataConvertArgs inputDataConvertArgs);
    }
}
