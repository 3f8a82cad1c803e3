namespace CyveZo.Common.VRoidFileModelData
{
    /// <summary>
    /// Which schema a GenericVRoidFile was read from.
    /// </summary>
    public enum GenericVRoidFileType
    {
        Beta,
        V1,
    }
}
