/*
 * Copies a setup directory from sourcePath into a freshly cleared destinationPath and reshapes the
 * copy in place. It strips .meta files, reproduction_info.json and M00 directories, and renames
 * F00 directories to N00. It then splits Skin/N00 into a Face copy and a Body copy that each keep
 * texture.png and normal_map.png, and moves Overlay/Socks/N00 to Clothing/Socks/N00 with one
 * body_overlay.png per sock directory. Finally it deletes Face/Tooth if present and writes an
 * empty key table. The order matters: later steps build paths containing N00, so they depend on
 * the rename having run first.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using CyveZo.Common;

namespace MilaBex.Tools.Transferable
{
    public static class BetaTransferableSetupMigrationUtil
    {
        public static void Run(
            string sourcePath,
            string destinationPath)
        {
            Debug.Log($"Start N00 migration destinationPath: {destinationPath}");
            // The directory is created before its content is cleared and the source is copied in,
            // so a destination that does not exist yet is still accepted.
            Directory.CreateDirectory(destinationPath);
            FileUtil.ClearDirectoryContent(destinationPath);
            FileUtil.CopyDirectoryContent(sourcePath, destinationPath);

            // These cleanup steps run on the whole copied tree before any restructuring, so every
            // later step sees N00 directories and no .meta files.
            FileUtil.DeleteFilesWithPatternRecursive(destinationPath, "*.meta");
            FileUtil.DeleteFilesWithPatternRecursive(destinationPath, "reproduction_info.json");
            FileUtil.RemoveDirectoriesWithPatternRecursive(destinationPath, "M00");
            FileUtil.RenameDirectoriesWithPatternRecursive(destinationPath, "F00", "N00");

            // Face
            Directory.CreateDirectory(PortablePath.Combine(destinationPath, "Skin", "Face"));
            // Face gets a full copy of Skin/N00, overwriting existing files, and then drops the
            // body textures. For example, face.png becomes texture.png and face_nml.png becomes
            // normal_map.png.
            FileUtil.CopyDirectory(
                PortablePath.Combine(destinationPath, "Skin", "N00"),
                PortablePath.Combine(destinationPath, "Skin", "Face", "N00"),
                true);
            FileUtil.DeleteFilesWithPatternRecursive(
                PortablePath.Combine(destinationPath, "Skin", "Face"),
                "body.png");
            FileUtil.DeleteFilesWithPatternRecursive(
                PortablePath.Combine(destinationPath, "Skin", "Face"),
                "body_nml.png");
            FileUtil.RenameFilesWithPatternRecursive(
                PortablePath.Combine(destinationPath, "Skin", "Face"),
                "face.png",
                "texture.png");
            FileUtil.RenameFilesWithPatternRecursive(
                PortablePath.Combine(destinationPath, "Skin", "Face"),
                "face_nml.png",
                "normal_map.png");

            // Body
            Directory.CreateDirectory(PortablePath.Combine(destinationPath, "Skin", "Body"));
            // Skin/N00 is still intact here because the Face step only touched files under
            // Skin/Face, so Body starts from the same full copy and keeps only body.png and
            // body_nml.png under the generic names.
            FileUtil.CopyDirectory(
                PortablePath.Combine(destinationPath, "Skin", "N00"),
                PortablePath.Combine(destinationPath, "Skin", "Body", "N00"),
                true);
            FileUtil.DeleteFilesWithPatternRecursive(
                PortablePath.Combine(destinationPath, "Skin", "Body"),
                "face.png");
            FileUtil.DeleteFilesWithPatternRecursive(
                PortablePath.Combine(destinationPath, "Skin", "Body"),
                "face_nml.png");
            FileUtil.RenameFilesWithPatternRecursive(
                PortablePath.Combine(destinationPath, "Skin", "Body"),
                "body.png",
                "texture.png");
            FileUtil.RenameFilesWithPatternRecursive(
                PortablePath.Combine(destinationPath, "Skin", "Body"),
                "body_nml.png",
                "normal_map.png");

            // Skin/N00 is removed only after both copies exist. Deleting or moving it earlier
            // would leave the Body step with nothing to copy.
            Directory.Delete(PortablePath.Combine(destinationPath, "Skin", "N00"), true);

            // Socks
            Directory.CreateDirectory(PortablePath.Combine(destinationPath, "Clothing", "Socks"));
            // Directory.Move needs the parent Clothing/Socks to exist, which is why it is created
            // just above. It throws if Overlay/Socks/N00 is missing or if the target already
            // exists.
            Directory.Move(
                PortablePath.Combine(destinationPath, "Overlay", "Socks", "N00"),
                PortablePath.Combine(destinationPath, "Clothing", "Socks", "N00"));
            // Removes the Overlay/Socks directory left behind by the move, together with anything
            // else still under it.
            Directory.Delete(PortablePath.Combine(destinationPath, "Overlay", "Socks"), true);

            // Each sock directory is reduced to a single body_overlay.png so that every sock uses
            // one fixed file name.
            foreach (var sockDirectory in Directory.GetDirectories(PortablePath.Combine(destinationPath, "Clothing", "Socks", "N00")))
            {
                var pngFilePaths = Directory.GetFiles(sockDirectory, "*.png");
                // A directory without any .png is left as it is.
                if (pngFilePaths.Length == 0)
                    continue;
                
                if (pngFilePaths.Length >= 2)
                    Debug.LogWarning($"Multiple files detected. One is preserved, the others are discarded");

                // An existing body_overlay.png wins. For example, with a.png and body_overlay.png
                // present, a.png is deleted and body_overlay.png is untouched.
                if (pngFilePaths.Any(pngFilePath => Path.GetFileName(pngFilePath) == "body_overlay.png"))
                {
                    foreach (var pngFilePath in pngFilePaths)
                       if(Path.GetFileName(pngFilePath) != "body_overlay.png")
                           File.Delete(pngFilePath);
                }
                else
                {
                    // With no body_overlay.png, the first entry returned by GetFiles is renamed
                    // and the rest are deleted. For example, x.png and y.png give body_overlay.png
                    // (from x.png), and y.png is deleted. GetFiles does not guarantee an order, so
                    // which file survives can vary.
                    var sourcePngFilePath = pngFilePaths[0];
                    var destinationPngFilePath = PortablePath.Combine(sockDirectory, "body_overlay.png");
                    File.Move(sourcePngFilePath, destinationPngFilePath);
                    var otherPngFilePaths = pngFilePaths.Skip(1);
                    foreach (var otherPngFilePath in otherPngFilePaths)
                    {
                        File.Delete(otherPngFilePath);
                    }
                }
            }

            // Note
            // TransferableSetupDirectory の修正箇所はここから下にかいていく

            // 移行元のバージョンによって Face/Tooth の有無が異なる
            //  - 1.0b8向け: Face/Tooth がそのまますすむ
            //  - >1.0b8向け: 存在しない
            try
            {
                // Directory.Delete throws when Face/Tooth does not exist. The catch below swallows
                // that, and any other exception from the delete, and only logs.
                Directory.Delete(PortablePath.Combine(destinationPath, "Face", "Tooth"), true);
            }
            catch
            {
                Debug.Log($"Tooth not found. skipping");
            }
            
            // Writes a key table with an empty bundles array, replacing any file of that name
            // copied from the source.
            File.WriteAllText(
                PortablePath.Combine(destinationPath, "vroid_reproduction_key_table.json"),
                "{\"bundles\":[]}");

            Debug.Log($"N00 migration done");
        }
    }
}
