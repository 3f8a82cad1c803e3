/*
 * Keeps a most-recent-first list of model file paths, saved as JSON under Unity's persistent data
 * folder and capped at MaxHistoryCount entries. Each static mutator builds a fresh instance, edits
 * its list and writes it back. The constructor loads the saved list and drops paths whose files no
 * longer exist. Every change therefore rewrites the whole file, and it also prunes files that have
 * vanished since the last save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;

namespace MilaBex.Studio.StartScreen
{
	public class ModelFileAccessHistory
	{
		public const int MaxHistoryCount = 20;
		
		private static string SaveJsonPath {
			get { return System.IO.Path.Combine (Application.persistentDataPath, "file_access_history.json"); }
		}
		public IReadOnlyCollection<string> Paths {
			// Returns a copy, so callers cannot change the stored list through it.
			get { return paths.ToArray(); }
		}
		
		[Serializable]
		class SaveJson
		{
			public List<string> Paths;
		}
		private List<string> paths = new List<string>();
		
		public ModelFileAccessHistory()
		{
			var saveJson = ReadSaveJson();
			if (saveJson?.Paths != null)
			{
				paths = CreateExistsPaths(saveJson.Paths);
			}
		}

		public static void StartAccessingSecurityScopedResources()
		{
		}

		public static string SamplePath
		{
			get { return System.IO.Path.Combine(Application.streamingAssetsPath, "MilaBex", "Samples"); }
		}

		public static string BetaPath
		{
			get
			{
				var betaDocumentsPath = System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
				if (string.IsNullOrEmpty(betaDocumentsPath))
				{
					Debug.LogError("Failed to get the betaDocumentsPath");
					return "";
				}
				return System.IO.Path.Combine(betaDocumentsPath, "milabex", "avatars");
			}
		}

		/// <summary>
		/// Returns null, which leaves the history empty, when the file cannot be read or when
		/// JsonUtility rejects the text with an ArgumentException. An IOException, such as a
		/// missing file, passes silently; other errors are logged.
		/// </summary>
		private static SaveJson ReadSaveJson()
		{
			string jsonText;
			try
			{
				jsonText = File.ReadAllText(SaveJsonPath);
			} 
			catch (System.IO.IOException)
			{
				return null;
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				return null;
			}

			try{
				return JsonUtility.FromJson<SaveJson>(jsonText);
			}
			catch (ArgumentException)
			{
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			return null;
		}
		
		public static void Add(string path)
		{
			// Files directly inside the sample folder are not recorded, but files in its
			// subfolders are. Both sides use '/' as the separator, so paths with mixed slashes
			// still match.
			if (Path.GetDirectoryName(path).Replace("\\", "/") == SamplePath.Replace("\\", "/"))
            {
				return;
            }
			var history = new ModelFileAccessHistory();
			InsertAsLatest(history.paths, path);
			RemoveOldHistory(history.paths);
			history.Save();
		}

		public static void Insert(int index , string path)
		{
			var history = new ModelFileAccessHistory();
			// Duplicates are not removed here, and index must lie between 0 and Count.
			history.paths.Insert(index, path);
			RemoveOldHistory(history.paths);
			history.Save();
		}

		public static void ChangePath(string oldPath, string newPath)
		{
			var history = new ModelFileAccessHistory();
			// Only the first match is replaced. When there is no match, nothing is saved.
			var index = history.paths.FindIndex(s => s.Equals(oldPath));

			if (index > -1)
			{
				history.paths[index] = newPath;
			}
			else
			{
				Debug.LogErrorFormat("{0} does not exist", oldPath);
				return;
			}
			history.Save();
		}

		public static void Remove(string path)
		{
			var history = new ModelFileAccessHistory();
			while (history.paths.Contains(path))
			{
				history.paths.Remove(path);
			}
			history.Save();
		}
		
		private void Save()
		{
			var saveJson = new SaveJson
			{
				Paths = paths,
			};

			var text = JsonUtility.ToJson(saveJson);
			File.WriteAllText(SaveJsonPath, text);
		}

		/// <summary>
		/// Removes every copy of the path before putting it in front. Example: [a, b, c] with b
		/// gives [b, a, c].
		/// </summary>
		private static void InsertAsLatest(List<string> paths, string path)
		{
			while (paths.Contains(path)) { paths.Remove(path); }
			paths.Insert(0, path);
		}

		/// <summary>
		/// Keeps the first MaxHistoryCount entries, which are the newest. Example: a list of 21
		/// entries loses its last one.
		/// </summary>
		private static void RemoveOldHistory(List<string> paths)
		{
			if (paths.Count > MaxHistoryCount)
			{
				paths.RemoveRange(MaxHistoryCount, paths.Count - MaxHistoryCount);
			}
		}

		private List<string> CreateExistsPaths(List<string> paths)
		{
			return paths.Where(File.Exists).ToList();
		}
	}
}
