/*
 * Wraps a stream in a BinaryReader and runs the GLB parser over it.
 */
using System.IO;
using CyveZo.GLTF.Utils;
namespace CyveZo.GLTF {
    public class GLBImporter {
        public void Import(Stream stream) {
            // Parse
            using (var binaryReader = new BinaryReader(stream)) {
                GLBParseUtil.Parse(binaryReader);
            }
        }
    }
}
