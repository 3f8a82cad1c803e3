namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    /// <summary>
    /// The photo booth's edit modes; one EditModeListItem per mode.
    /// </summary>
    internal enum EditMode
    {
        Expression,
        Pose,
        Background,
        Light,
        Wind,
        PostEffect,
        CaptureSize,
        Export,
        Upload,
        Print3D,
    }

    /// <summary>
    /// Indexed by PhotoBoothViewModel.PoseModeIndex, in the order of PoseModeList.
    /// </summary>
    public enum PoseMode
    {
        FemaleAnimation,
        MaleAnimation,
        ManualPose,
    }

    /// <summary>
    /// The photo booth view's pointer tools.
    /// </summary>
    internal enum PhotoBoothTools
    {
        Move,
    }
}
