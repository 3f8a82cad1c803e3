using System;

namespace CyveZo.Restorable
{
    /// <summary>
    /// An object whose heavy resources can be freed and later restored from the asset storage.
    /// </summary>
    public interface IRestorable : IDisposable
    {
        RestorationState RestorationState { get; }

        void FreeResources(RestorationInfo info);

        void RestoreResourcesAsync(RestorationInfo info);

        void RestoreResourcesSync(RestorationInfo info);

        void Cleanup(RestorationInfo info);
    }
}
