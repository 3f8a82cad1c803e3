namespace CyveZo.ModelGraph
{
    /// <summary>
    /// The id of an object that a plugin instance produces; the scheduler follows these ids from
    /// plugin inputs back to their producers.
    /// </summary>
    public interface IProceduralObjectId
    {
    }
}
