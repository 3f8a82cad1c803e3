/*
 * Declares DuplicateDeep, which takes source and destination Common and Blob objects and returns a
 * string. Having no access modifier, the interface is internal.
 */
using CyveZo.Common.Types;

namespace CyveZo.Common.SpecificTypes
{
    interface ICommonObject
    {
        string DuplicateDeep(Common sourceCommon, Common destinationCommon, Blob sourceBlob, Blob destinationBlob);
    }
}
