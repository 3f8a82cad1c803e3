namespace CyveZo.TransferableGenerator
{
    /// <summary>
    /// Settings that a converter reads from its own args class when it turns input data into source data.
    /// </summary>
    public interface IInputDataConvertArgs
    {
    }
}
