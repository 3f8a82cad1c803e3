/*
 * Exercises two parts of the transferable tool: reading a serial number from a resource name, and
 * migrating a beta setup folder through the tool's UI. The migration test builds a small beta tree
 * and points the tool at a destination that already holds a stale file. It runs the migration
 * first with a relative path, which must be refused, then with the absolute source path. Finally
 * it checks every renamed, dropped and generated file.
 */
using System.IO;
using System.Linq;
using MilaBex.Tools.Transferable;
using UnityEngine;
using Xunit;

/// <summary>The tool's setup migration, run from its migration panel, and the serial numbers its fitting lists show.</summary>
[Collection("ModelGraph")]
public class TransferableToolTests
{
    /// <summary>
    /// The serial number is the segment before the file name, for example "012". A name with a
    /// single segment gives "***", and so does "/file", whose second-to-last segment is empty.
    /// </summary>
    [Theory]
    [InlineData("Clothing/Tops/012/TransferableGroupType.N00.Level1.Tops.transferablegroup", "012")]
    [InlineData("file", "***")]
    [InlineData("/file", "***")]
    public void SerialNoIsTheSecondToLastSegment(string resourceName, string serialNo)
    {
        Assert.Equal(serialNo, ResourceNameUtil.GetSerialNoFromResourceName(resourceName));
    }

    [Fact]
    public void BetaSetupMigratesToTheN00Layout()
    {
        var root = Frames.TempDirectory();
        var source = Path.Combine(root, "beta");
        var destination = Path.Combine(root, "v1");
        // Creates the parent folders first, so any nested path can be written. The default text
        // matters only where the test reads a file back.
        void Write(string relativePath, string text = "x")
        {
            var path = Path.Combine(source, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }
        // Face and body images with their _nml normal maps; the migration renames them to
        // texture.png and normal_map.png under Skin/Face and Skin/Body.
        Write("Skin/F00/001/face.png", "face");
        Write("Skin/F00/001/face_nml.png", "face normal");
        Write("Skin/F00/001/body.png", "body");
        Write("Skin/F00/001/body_nml.png", "body normal");
        // An M00 folder, a .meta file and a reproduction_info.json, none of which may reach the
        // destination.
        Write("Skin/M00/001/face.png");
        Write("Skin/F00.meta");
        Write("Skin/F00/001/reproduction_info.json");
        // Folder 001 has only socks.png, which must become body_overlay.png. Folder 002 already
        // has a body_overlay.png plus an extra other.png that must be dropped.
        Write("Overlay/Socks/F00/001/socks.png", "socks");
        Write("Overlay/Socks/F00/002/body_overlay.png", "kept");
        Write("Overlay/Socks/F00/002/other.png");
        Write("Face/Tooth/F00/001/tooth.png");
        Directory.CreateDirectory(destination);
        // A stale file in the destination: a refused run must leave it in place, and a successful
        // run must clear it.
        File.WriteAllText(Path.Combine(destination, "stale.txt"), "old");

        // The settings panel's source field names the folder that the migration writes; the migration tab's field
        // names the beta folder, which must be an absolute path, and its run button runs it.
        TransferableToolJobTests.StartTool();
        TransferableToolJobTests.TypePaths(destination, Path.Combine(root, "generated"));
        // Opens the migration panel through the UIRoot button that shows this label.
        Frames.Click(TransferableToolJobTests.Showing("UIRoot", "設定フォルダセットアップ"));
        var panel = GameObject.Find("MigrationPanelTransform");
        string Migrate(string path)
        {
            // The panel's first input field takes the beta folder path. Clicking focuses it, and
            // DeactivateInputField ends the edit once the text is set.
            var field = panel.GetComponentInChildren<UnityEngine.UI.InputField>();
            Frames.Click(field.gameObject);
            field.text = path;
            field.DeactivateInputField();
            // The run button, and the status shown below it.
            var run = panel.GetComponentsInChildren<UnityEngine.UI.Button>()[1].transform;
            Frames.Click(run.gameObject);
            var holders = panel.transform.Cast<Transform>().ToList();
            // The status text is the panel child right after the run button. The button must
            // therefore be a direct child of the panel for IndexOf to find it.
            return holders[holders.IndexOf(run) + 1].GetComponent<UnityEngine.UI.Text>().text;
        }
        // A relative path is refused with the absolute-path message, and the destination is left
        // as it was.
        Assert.Equal("パスは絶対パス ( / や, C:\\ で始まっているもの) にしてください", Migrate("beta"));
        Assert.Equal("old", File.ReadAllText(Path.Combine(destination, "stale.txt")));
        // With the absolute source path the run reports its success status.
        Assert.Equal("完了しました", Migrate(source));

        string Read(string relativePath) => File.ReadAllText(Path.Combine(destination, relativePath));
        Assert.Equal("face", Read("Skin/Face/N00/001/texture.png"));
        Assert.Equal("face normal", Read("Skin/Face/N00/001/normal_map.png"));
        Assert.False(File.Exists(Path.Combine(destination, "Skin/Face/N00/001/body.png")));
        Assert.Equal("body", Read("Skin/Body/N00/001/texture.png"));
        Assert.Equal("body normal", Read("Skin/Body/N00/001/normal_map.png"));
        // Only F00 content is migrated; M00, every .meta file and every reproduction_info.json are
        // dropped.
        Assert.False(Directory.Exists(Path.Combine(destination, "Skin/M00")));
        Assert.Empty(Directory.GetFiles(destination, "*.meta", SearchOption.AllDirectories));
        Assert.Empty(Directory.GetFiles(destination, "reproduction_info.json", SearchOption.AllDirectories));
        Assert.Equal("socks", Read("Clothing/Socks/N00/001/body_overlay.png"));
        // Folder 002 keeps its own body_overlay.png and nothing else.
        Assert.Equal(new[] { "body_overlay.png" }, Directory.GetFiles(Path.Combine(destination, "Clothing/Socks/N00/002")).Select(Path.GetFileName));
        Assert.Equal("kept", Read("Clothing/Socks/N00/002/body_overlay.png"));
        Assert.False(Directory.Exists(Path.Combine(destination, "Face/Tooth")));
        Assert.False(File.Exists(Path.Combine(destination, "stale.txt")));
        // The migration writes a reproduction key table with an empty bundle list.
        Assert.Equal("{\"bundles\":[]}", Read("vroid_reproduction_key_table.json"));
        // The source tree is copied, not moved.
        Assert.True(File.Exists(Path.Combine(source, "Skin/F00/001/face.png")));

        Directory.Delete(root, true);
    }
}
