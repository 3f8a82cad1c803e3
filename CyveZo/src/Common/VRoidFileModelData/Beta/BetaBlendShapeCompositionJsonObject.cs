/*
 * Reads the face editor's blend shape composition JSON from a model zip archive and wraps it in a
 * JsonObject.
 */
using CyveZo.Common.Json;

namespace CyveZo.Common.VRoidFileModelData.Beta
{
    internal static class BetaBlendShapeCompositionJsonObject
    {
        internal const string JsonFullName = "face_editor/blend_shape_composition_defs.json";
        internal static JsonObject Load(System.IO.Compression.ZipArchive zipArchive)
        {
            if (BetaVRoidFile.TryGetJson(
                zipArchive,
                JsonFullName,
                out var json)) {
                return new JsonObject(json);
            }

            // A missing entry yields a JsonObject wrapping null rather than an exception.
            return new JsonObject(null);
        }
    }
}
