/*
 * Reads a binary glTF (GLB) stream. It checks the 12-byte header first, then reads length-prefixed
 * chunks until the stream ends. Each chunk is sent by type code, and a JSON chunk is decoded as
 * UTF-8 and handed to GLTFRootParseUtil. The header must be read before the chunks, because
 * ParseChunks assumes the reader already sits at the first chunk.
 */
using System;
using System.IO;
using System.Text;
namespace CyveZo.GLTF.Utils {
    public static class GLBParseUtil {
        public static void Parse(BinaryReader binaryReader) {
            ParseHeader(binaryReader);
            ParseChunks(binaryReader);
        }

        private static void ParseHeader(BinaryReader binaryReader) {
            // Packs the ASCII letters glTF little-endian, matching how ReadUInt32 returns the
            // first four bytes.
            const uint expectedMagic = (uint)'g' | ((uint)'l' << 8) | ((uint)'T' << 16) | ((uint)'F' << 24);
            const uint expectedVersion = 2;
            
            // ヘッダ部
            uint magic = binaryReader.ReadUInt32();
            if (magic != expectedMagic) throw new Exception("Magic mismatch");
            
            uint version = binaryReader.ReadUInt32();
            if (version != expectedVersion) throw new Exception("GLB version is not 2");

            uint length = binaryReader.ReadUInt32();
            // The declared total length must equal the whole stream length. Reading Length needs a
            // seekable stream, and any extra or missing bytes make the header fail.
            if (length != binaryReader.BaseStream.Length) throw new Exception("File Length in header mismatch");
        }

        private static void ParseChunks(BinaryReader binaryReader) {
            // Each pass consumes one chunk header plus its data, so the loop stops once the last
            // chunk ends exactly at the stream end.
            while (binaryReader.BaseStream.Position != binaryReader.BaseStream.Length) {
                ParseChunk(binaryReader);
            }
        }
        
        private static void ParseChunk(BinaryReader binaryReader) {
            // Type codes from the GLB format for the JSON and BIN chunks. Any other chunk type is
            // read and then ignored.
            const uint expectedChunkTypeJson = 0x4E4F534A;
            const uint expectedChunkTypeBin = 0x004E4942;

            uint chunkLength = binaryReader.ReadUInt32();
            uint chunkType = binaryReader.ReadUInt32();
            // The data is read before the switch, so the reader moves past unknown chunks too.
            byte[] chunkData = binaryReader.ReadBytes((int)chunkLength);
            switch (chunkType) {
                // JSON
                case expectedChunkTypeJson: ParseJsonChunk(chunkData); break;
                // BIN
                case expectedChunkTypeBin: ParseBinChunk(chunkData); break;
            }
        }

        private static void ParseJsonChunk(byte[] chunkData) {
            var jsonString = Encoding.UTF8.GetString(chunkData);
            GLTFRootParseUtil.Parse(jsonString);
        }
        
        private static void ParseBinChunk(byte[] chunkData) {
        }
    }
}
