/*
 * Three stages of a restorable object: freed, restoring, restored.
 */
namespace CyveZo.Restorable
{
    public enum RestorationState
    {
        Freed,
        Restoring,
        Restored,
    }
}
