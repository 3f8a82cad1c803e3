namespace MilaBex.Studio.StartScreen.View
{
    /// <summary>An entry of the start screen's model list: a model or the create-new button.</summary>
    public interface IModelSelectItemViewModel
    {
    }
}
