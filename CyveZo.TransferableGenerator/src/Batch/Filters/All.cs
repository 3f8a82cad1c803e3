/*
 * A filter that accepts every name; Scaffold uses it.
 */
namespace CyveZo.TransferableGenerator.Batch.Filters
{
    public class All : IFilter
    {
        public bool Match(string baseName)
        {
            return true;
        }
    }
}
