namespace MilaBex.Studio
{
    public interface IParameterViewModel
    {
        /// <summary>A slider found again by type on every read stays valid.</summary>
        bool IsValid => true;
        void UpdateValue();
    }
}
