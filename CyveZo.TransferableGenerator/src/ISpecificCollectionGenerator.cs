/*
 * Builds a SpecificCollection from a transferable context and one typed source data item.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.TransferableGenerator
{
    public interface ISpecificCollectionGenerator<SourceData>
        where SourceData : ISourceData
    {
        SpecificCollection Generate(
            TransferableContext transferableContext,
            SourceData sourceData);
    }
}
