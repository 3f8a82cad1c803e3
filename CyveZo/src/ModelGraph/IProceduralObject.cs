namespace CyveZo.ModelGraph
{
    /// <summary>
    /// An object whose content is the output of one plugin instance.
    /// </summary>
    public interface IProceduralObject
    {
        IProceduralObjectId ProceduralObjectId { get; }
        PluginInstanceId PluginInstanceId { get; }
    }
}
