/*
 * Parses the glTF JSON text into a dictionary and checks the top-level fields in a fixed order. It
 * checks the optional scene index, then the required scenes array, then the required nodes array.
 * A field with the wrong shape throws an Exception naming the field.
 */
using System;
using System.Collections.Generic;
using CyveZo.Common.Json;
namespace CyveZo.GLTF.Utils {
    public static class GLTFRootParseUtil {
        public static void Parse(string jsonString) {
            Dictionary<string, object> gltfJson = JSONParser.FromJson<Dictionary<string, object>>(jsonString);
            // A null result is rejected before any field lookup, so the later indexers always have
            // a dictionary.
            if (gltfJson == null) throw new Exception("glTF JSON is not an object");
            
            ParseGLTFRoot(gltfJson);
        }
        
        private static void ParseGLTFRoot(Dictionary<string, object> gltfJson) {
            // scene is optional, but when present it must have been parsed as a boxed int.
            if (gltfJson.TryGetValue("scene", out var sceneJson)) {
                if (!(sceneJson is int sceneIndex)) throw new Exception("scene must be an int");
            }
            
            // The indexer throws KeyNotFoundException when scenes is missing. The same holds for
            // nodes below.
            var scenesJson = gltfJson["scenes"];
            if (!(scenesJson is object[] scenesArray)) throw new Exception("scenes must be an array");
            ParseScenes(scenesArray);
            
            var nodesJson = gltfJson["nodes"];
            if (!(nodesJson is object[] nodesArray)) throw new Exception("nodes must be an array");
            ParseNodes(nodesArray);
        }
        
        private static void ParseScenes(object[] scenes) {
        }
        
        private static void ParseNodes(object[] nodes) {
        }
    }
}
