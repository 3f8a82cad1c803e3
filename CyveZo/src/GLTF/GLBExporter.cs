/*
 * Declares a public exporter class for the glTF namespace with no members.
 */
namespace CyveZo.GLTF {
    public class GLBExporter {
    }
}
