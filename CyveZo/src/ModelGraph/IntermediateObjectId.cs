/*
 * String-wrapped id for intermediate objects that also serves as an IProceduralObjectId.
 */
using CyveZo.Common;

namespace CyveZo.ModelGraph
{
    public sealed class IntermediateObjectId : PrimitiveWrapper<string>, IProceduralObjectId
    {
        private IntermediateObjectId()
        {

        }

        public IntermediateObjectId(string val) : base(val)
        {
        }
    }
}
