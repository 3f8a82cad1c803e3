/*
 * Loads the face definitions JSON from the zipped VRoid file and migrates its bone transform state
 * using the meta JSON. When the entry is absent, it returns an empty definition.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using Json = CyveZo.Common.Json;

namespace CyveZo.Common.VRoidFileModelData.Beta
{
    internal static class BetaFaceJsonObject
    {
        internal const string JsonFullName = "face_editor/face_defs.json";

        internal static Json.JsonObject Load(ZipArchive zipArchive, Json.JsonObject metaJsonObject)
        {
            if (BetaVRoidFile.TryGetJson(zipArchive, JsonFullName, out var faceDefsJson))
            {
                var faceDefsJsonObject = new Json.JsonObject(faceDefsJson);
                // The return value of Migrate is not used, so its effect comes through the loaded
                // object, which is returned afterwards. Callers must already hold the meta object
                // to pass in.
                BetaBoneTransformState.Migrate(faceDefsJsonObject, metaJsonObject);
                return faceDefsJsonObject;
            }

            // The fallback skips migration and holds two empty arrays, so DnaNames and DnaValues
            // stay paired at length zero.
            return new Json.JsonObject(new Dictionary<string, object>
            {
                { "DnaNames", Array.Empty<string>() },
                { "DnaValues", Array.Empty<float>() },
            });
        }
    }
}
