/*
 * Two grouplet kinds, unpaired as 0 and paired as 1. Their values are implicit, so member order
 * fixes them.
 */
namespace CyveZo.Common.SpecificTypes
{
    public enum BrushHairGroupletType
    {
        UnpairedGrouplet,
        PairedGrouplet,
    }
}
