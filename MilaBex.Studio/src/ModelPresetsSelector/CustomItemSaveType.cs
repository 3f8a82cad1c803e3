/*
 * Enums for the requested save kind, the outcome of a save, and the error category of a custom
 * item.
 */
namespace MilaBex.Studio.ModelPresetsSelector
{
    public enum CustomItemSaveType
    {
        NewItem,
        /// <summary>
        /// Alias: CreateNew has the same value as NewItem, so the two compare equal.
        /// </summary>
        CreateNew = NewItem,
        Overwrite,
        NoSave,
    }

    public enum CustomItemSaveResult
    {
        NoSave,
        NewItem,
        Overwrite,
        TriedOverwriteButNewlyCreated,
    }

    public enum CustomItemErrorType
    {
        Incompatible,
        Other,
    }
}
