namespace MilaBex.Studio.AccessoryEditor
{
    // Translate comes first: an accessory's mode starts at the default value, and a new accessory
    // starts in Translate mode (see AddSelectedTemplate).
    public enum GizmoMode
    {
        Translate,
        Rotate,
        Scale,
        None,
    }
}
