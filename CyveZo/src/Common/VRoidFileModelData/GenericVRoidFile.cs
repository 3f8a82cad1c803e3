using System;
using CyveZo.Common.VRoidFileModelData.Beta;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Common.VRoidFileModelData
{
    /// <summary>
    /// Represents the unioned type of VRoidFile for all supported schema version.
    /// Do a switch on Type and use the matching property.
    /// </summary>
    public sealed class GenericVRoidFile
    {
        public GenericVRoidFileType Type { get; }

        private readonly BetaVRoidFile _beta;
        public BetaVRoidFile Beta
        {
            get
            {
                // Reading the property that does not match Type throws, so callers must switch on
                // Type first.
                if (Type != GenericVRoidFileType.Beta)
                {
                    throw new InvalidOperationException();
                }

                // CreateBeta accepts null, so a Beta-typed file can still throw here.
                if (_beta == null)
                {
                    throw new InvalidOperationException();
                }

                return _beta;
            }
        }

        private readonly Model _v1;
        public Model V1
        {
            get
            {
                if (Type != GenericVRoidFileType.V1)
                {
                    throw new InvalidOperationException();
                }

                if (_v1 == null)
                {
                    throw new InvalidOperationException();
                }

                return _v1;
            }
        }

        private GenericVRoidFile(GenericVRoidFileType type, BetaVRoidFile beta, Model v1)
        {
            Type = type;
            _beta = beta;
            _v1 = v1;
        }

        public static GenericVRoidFile CreateBeta(BetaVRoidFile beta)
        {
            return new GenericVRoidFile(GenericVRoidFileType.Beta, beta, null);
        }

        public static GenericVRoidFile CreateV1(Model v1)
        {
            return new GenericVRoidFile(GenericVRoidFileType.V1, null, v1);
        }
        // Do not implement casting to Model, so that the callsite has to use V1 properties
    }
}
