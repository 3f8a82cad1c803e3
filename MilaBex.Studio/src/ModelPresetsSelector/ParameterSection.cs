/*
 * Immutable group of parameter models belonging to one transferable group type, built only through
 * the two Create overloads.
 */
using System.Collections.Generic;
using System.Linq;

namespace MilaBex.Studio.ModelPresetsSelector
{
    public sealed class ParameterSection
    {
        public readonly string transferableGroupType;

        public readonly ParameterModel[] parameterModels;

        private ParameterSection(string transferableGroupType, IEnumerable<ParameterModel> parameterModels)
        {
            this.transferableGroupType = transferableGroupType;
            // ToArray copies the sequence, so later changes to the caller's collection or params
            // array do not reach the section. A null sequence throws here.
            this.parameterModels = parameterModels.ToArray();
        }

        public static ParameterSection Create(string transferableGroupType,
            IEnumerable<ParameterModel> parameterModels)
        {
            return new ParameterSection(transferableGroupType, parameterModels);
        }

        public static ParameterSection Create(string transferableGroupType,
            params ParameterModel[] parameterModels)
        {
            return new ParameterSection(transferableGroupType, parameterModels);
        }
    }
}
