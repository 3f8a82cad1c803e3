/*
 * Contract for building one composed thumbnail texture from group info, a list of transferables
 * and a context.
 */
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common.TransferableTypes;
using CyveZo.Editing;

namespace MilaBex.Studio.Thumbnail
{
    public interface IThumbnailProvider
    {
        Texture2D GetComposedThumbnailTexture(TransferableGroupInfo transferableGroupInfo, List<Transferable> transferables, Context context);
    }
}
