/*
 * Reads a scene JSON object's nodes array and unboxes each entry as an int node index.
 */
using System.Collections.Generic;
namespace CyveZo.GLTF.Utils {
    public static class GLTFSceneParseUtil {
        public static void Parse(object sceneObject) {
            // The direct casts throw InvalidCastException if the scene is not a dictionary or
            // nodes is not an object array.
            object nodesObject = ((Dictionary<string,object>)sceneObject)["nodes"];
            ParseNodes(nodesObject);
        }
        
        private static void ParseNodes(object nodesObject) {
            foreach (object nodeIndexObject in (object[]) nodesObject) {
                // Unboxing needs an exact boxed int; any other boxed numeric type throws
                // InvalidCastException.
                var nodeIndexInt = (int) nodeIndexObject;
            }
        }
    }
}
