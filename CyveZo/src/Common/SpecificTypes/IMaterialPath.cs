namespace CyveZo.Common.SpecificTypes
{
    /// <summary>
    /// A key that locates a material, either in a transferable or shared among hair groups.
    /// </summary>
    public interface IMaterialPath
    {
    }
}
