/*
 * String-wrapped id that keys materials in MaterialCollection.
 */
using CyveZo.Common;

namespace CyveZo.ModelGraph
{
    public sealed class MaterialId : PrimitiveWrapper<string>
    {
        private MaterialId()
        {

        }

        public MaterialId(string val) : base(val)
        {
        }
    }
}
