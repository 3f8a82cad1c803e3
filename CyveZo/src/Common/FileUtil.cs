using System;
using System.IO;

namespace CyveZo.Common
{
	public static class FileUtil
	{
		/// <summary>
		/// dirpath2 の親階層に dirpath1 が含まれているか
		///
		/// 例
		/// isParent("/a/b/c", "/a/b/c/d") => true;
		/// isParent("/a/b/c", "/a/b/cd") => false;
		/// </summary>
		public static bool IsParent(string dirPath1, string dirPath2) {
			var dirInfo1 = new DirectoryInfo(dirPath1);
			var parent = new DirectoryInfo(dirPath2);
			while(parent.Parent != null) {
				if (parent.Parent.FullName == dirInfo1.FullName) {
					return true;
				}
				parent = parent.Parent;
			}
			return false;
		}

		/// <summary>
		/// Delete all the content of the path.
		/// </summary>
		/// <param name="path"></param>
		public static void ClearDirectoryContent(string path) {
			var di = new DirectoryInfo(path);
			foreach (var file in di.GetFiles()) {
				file.Delete();
			}
			foreach (var dir in di.GetDirectories()) {
				dir.Delete(true);
			}
		}

		/// <summary>
		/// Copies a full directory.
		/// </summary>
		/// <param name="sourceDirName"> The directory to copy </param>
		/// <param name="destDirName"> The destination directory.</param>
		/// <param name="copySubDirs"> If true, subdirectories will also be copied</param>
		public static void CopyDirectory(string sourceDirName, string destDirName, bool copySubDirs) {
			// Refuses to copy a directory into its own subtree, which would otherwise recurse
			// without end.
			if (IsParent(sourceDirName,destDirName)) {
				throw new ArgumentException("Source: " + sourceDirName + " contains destination: " + destDirName);
			}

			// Get the subdirectories for the specified directory.
			var dir = new DirectoryInfo(sourceDirName);

			if (!dir.Exists) {
				throw new DirectoryNotFoundException(
					"Source directory does not exist or could not be found: "
					+ sourceDirName);
			}

			// Subdirectories are listed before anything is created, so a destination created
			// inside the source is not copied again.
			var dirs = dir.GetDirectories();

			// If the destination directory doesn't exist, create it. 
			Directory.CreateDirectory(destDirName);

			// Get the files in the directory and copy them to the new location.
			var files = dir.GetFiles();
			foreach (var file in files) {
				var temppath = Path.Combine(destDirName, file.Name);
				// overwrite is false, so an existing file at the destination raises IOException.
				file.CopyTo(temppath, false);
			}

			// If copying subdirectories, copy them and their contents to new location. 
			if (copySubDirs) {
				foreach (var subdir in dirs) {
					var temppath = Path.Combine(destDirName, subdir.Name);
					CopyDirectory(subdir.FullName, temppath, copySubDirs);
				}
			}
		}

		/// <summary>
		/// Copies a directory content to an another directory.
		/// </summary>
		/// <param name="sourcePath"> The source path </param>
		/// <param name="destinationPath"> The destination path</param>
		public static void CopyDirectoryContent(string sourcePath, string destinationPath) {
			var directory = new DirectoryInfo(sourcePath);
			foreach (var file in directory.GetFiles()) {
				// The destination directory must already exist, and existing files there raise
				// IOException.
				File.Copy(PortablePath.Combine(sourcePath, file.Name), PortablePath.Combine(destinationPath, file.Name));
			}
			foreach (var subDir in directory.GetDirectories()) {
				CopyDirectory(subDir.FullName, PortablePath.Combine(destinationPath, subDir.Name), true);
			}
		}

		// Remove from root directory (ignore sub directories).
		public static void DeleteFilesWithPatternTopDirectoryOnly(string destinationPath, string pattern) {
			var filepaths = Directory.GetFiles(destinationPath, pattern, System.IO.SearchOption.TopDirectoryOnly);
			foreach (var filepath in filepaths) {
				File.Delete(filepath);
			}
		}

		// Recursive (from target directory)
		public static void DeleteFilesWithPatternRecursive(string destinationPath, string pattern) {
			var filepaths = Directory.GetFiles(destinationPath, pattern, System.IO.SearchOption.AllDirectories);
			foreach (var filepath in filepaths) {
				File.Delete(filepath);
			}
		}

		// Change filename in all sub directories.
		public static void RenameFilesWithPatternRecursive(string destinationPath, string pattern, string newName) {
			var filepaths = Directory.GetFiles(destinationPath, pattern, System.IO.SearchOption.AllDirectories);
			foreach (var filepath in filepaths) {
				var directoryPath = Path.GetDirectoryName(filepath);
				if (directoryPath == null) {
					throw new InvalidOperationException("DirectoryPath for " + filepath + " is null");
				}

				var newFilePath = Path.Combine(directoryPath, newName);
				// All matches in one directory are renamed to the same name, so a second match
				// there raises IOException.
				File.Move(filepath, newFilePath);
			}
		}

		// Delete all directories matching pattern
		public static void RemoveDirectoriesWithPatternRecursive(string destinationPath, string pattern) {
			var directoryPaths = Directory.GetDirectories(destinationPath, pattern, System.IO.SearchOption.AllDirectories);
			foreach (var path in directoryPaths) {
				if (Directory.Exists(path)) {
					Directory.Delete(path, true);
				}
			}
		}

		public static void RenameDirectoriesWithPatternRecursive(string destinationPath, string pattern, string newName) {
			// Matches are listed before any move, so they are renamed deepest first to keep the
			// listed paths of their parents valid.
			var directoryPaths = Directory.GetDirectories(destinationPath, pattern, System.IO.SearchOption.AllDirectories);
			Array.Sort(directoryPaths, (a, b) => b.Length.CompareTo(a.Length));
			foreach (var directoryPath in directoryPaths) {
				var parentPath = Path.GetDirectoryName(directoryPath);
				if (parentPath == null) {
					continue;
				}

				var newPath = PortablePath.Combine(parentPath, newName);
				Directory.Move(directoryPath, newPath);
			}
		}

		public static void CopyFileToDirectory(string sourceFilePath, string destinationDirectoryPath, string additionalExtension = null, bool overwrite = false) {
			var fileName = Path.GetFileName(sourceFilePath);
			var copyToFilePath = PortablePath.Combine(
				destinationDirectoryPath,
				string.IsNullOrEmpty(additionalExtension) ? fileName : fileName + "." + additionalExtension);
			try {
				File.Copy(sourceFilePath, copyToFilePath, overwrite);
			}
			catch (DirectoryNotFoundException e) {
				throw e;
			}
		}

		/// <summary>
		/// The reference path needs a trailing separator to count as a directory. Without it the
		/// last segment is treated as a file and dropped from the base.
		/// </summary>
		public static string MakePathRelative(string absolutePath, string referencePath) {
			var absoluteUri = new Uri(absolutePath);
			var reference = new Uri(referencePath);
			var relativeUri = reference.MakeRelativeUri(absoluteUri);

			return Uri.UnescapeDataString(relativeUri.ToString()).Replace('/', Path.DirectorySeparatorChar);
		}
	}
}
