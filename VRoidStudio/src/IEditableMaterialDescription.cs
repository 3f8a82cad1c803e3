namespace VRoidStudio
{
    /// <summary>
    /// A material that a workspace offers for editing, under the name shown for it.
    /// </summary>
    internal interface IEditableMaterialDescription
    {
        string DisplayName { get; }
    }
}
