/*
 * Creates a texture asynchronously, and raises NeedsUpdateMarked when marked as needing an update.
 */
using System.Threading.Tasks;
using UnityEngine;

namespace MilaBex.UI.TextureSource
{
    public interface ITextureSource
    {
        delegate void NeedsUpdateMarkedHandler();

        event NeedsUpdateMarkedHandler NeedsUpdateMarked;

        Task<Texture> Create();
    }
}
