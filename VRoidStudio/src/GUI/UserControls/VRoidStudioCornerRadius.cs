namespace VRoidStudio.GUI.UserControls
{
    /// <summary>
    /// The studio's rounded-corner graphic: the UI library's CornerRadius, whose four radii the
    /// CornerRadius markup sets.
    /// </summary>
    public sealed class VRoidStudioCornerRadius : MilaBex.UI.Component.CornerRadius
    {
    }
}
