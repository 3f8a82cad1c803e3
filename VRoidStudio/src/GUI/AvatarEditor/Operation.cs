namespace VRoidStudio.GUI.AvatarEditor
{
    /// <summary>
    /// What a pointer drag in a camera view is doing.
    /// </summary>
    internal enum Operation
    {
        None,
        Rotation,
        Pan,
        Drag,
    }
}
