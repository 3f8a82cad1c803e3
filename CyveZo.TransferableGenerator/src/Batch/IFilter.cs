/*
 * Decides inclusion; DirectoryDefBase passes each item's relative path to Match.
 */
namespace CyveZo.TransferableGenerator.Batch
{
    public interface IFilter
    {
        bool Match(string baseName);
    }
}
