namespace MilaBex.Studio.AccessoryEditor
{
    public enum GizmoMode
    {
        None,
        Translate,
        Rotate,
        Scale,
    }
}
