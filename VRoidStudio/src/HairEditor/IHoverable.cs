namespace VRoidStudio.HairEditor
{
    /// <summary>
    /// A handle in the 3D view that shows when the pointer is over it.
    /// </summary>
    internal interface IHoverable
    {
        void HoverInHandler();
        void HoverOutHandler();
    }
}
