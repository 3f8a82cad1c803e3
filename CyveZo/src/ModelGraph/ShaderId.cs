/*
 * String-wrapped id naming the shader a Material uses.
 */
using CyveZo.Common;

namespace CyveZo.ModelGraph
{
    public sealed class ShaderId : PrimitiveWrapper<string>
    {
        private ShaderId()
        {

        }

        public ShaderId(string val) : base(val)
        {
        }
    }
}
