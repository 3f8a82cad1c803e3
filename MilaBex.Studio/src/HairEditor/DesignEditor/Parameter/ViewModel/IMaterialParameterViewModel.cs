namespace MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel
{
    /// <summary>The material parameters a hair material node shows: own or overriding.</summary>
    public interface IMaterialParameterViewModel
    {
        GlobalBus GlobalBus { get; }

        void CreateNewSharedHairMaterial();

        void DuplicateSharedHairMaterial();
    }
}
