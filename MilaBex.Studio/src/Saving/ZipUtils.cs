/*
 * Packs a directory tree into a new zip file. Entry names are relative to the input directory and
 * use '/' separators, and images and textures.sqlite3 are stored without compression.
 */
using System.IO.Compression;
using System.Linq;
using System.IO;
using System;

namespace MilaBex.Studio.Saving {
	public static class ZipUtils
	{

		public static void CompressFolder(string outputFilePath, string inputDirPath)
		{
			using (var archive = ZipFile.Open(outputFilePath, ZipArchiveMode.Create))
			{
				// Skips the input path plus one separator. For example, /a/b has length 4, so
				// /a/b/x.png becomes x.png. An existing trailing separator is already counted in
				// the length.
				var folderOffset = inputDirPath.Length + (inputDirPath.Length > 0 && inputDirPath.Last() != Path.DirectorySeparatorChar ? 1 : 0);
				CompressFolderAux(inputDirPath, archive, folderOffset);
			}
		}

		private static void CompressFolderAux(string path, ZipArchive archive, int folderOffset)
		{
			var files = Directory.GetFiles(path);

			foreach (string filePath in files)
			{
				string entryName = filePath.Substring(folderOffset).Replace(Path.DirectorySeparatorChar, '/');
				// The suffix match is case-insensitive, so .PNG also counts as already compressed.
				bool alreadyCompressed = new []{".jpg", ".png", "textures.sqlite3"}.Any(suffix => entryName.ToLower().EndsWith(suffix));
				archive.CreateEntryFromFile(filePath, entryName, alreadyCompressed ? CompressionLevel.NoCompression : CompressionLevel.Fastest);
			}

			var dirs = Directory.GetDirectories(path);

			foreach (string dirPath in dirs)
			{
				CompressFolderAux(dirPath, archive, folderOffset);
			}
		}

	}
}
