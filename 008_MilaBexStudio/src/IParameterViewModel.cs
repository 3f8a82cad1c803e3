namespace MilaBex.Studio
{
    public interface IParameterViewModel
    {
        bool IsValid { get; }
        void UpdateValue();
    }
}
