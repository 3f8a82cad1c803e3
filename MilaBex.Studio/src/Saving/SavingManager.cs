/*
 * Holds the single PathInfo and the current avatar metadata for the process, and removes working
 * files and directories left by processes that have exited. The instance is created lazily on
 * first access to Instance. Its constructor builds PathInfo, creates the base working directories
 * and sets default metadata with the Female category.
 */
using UnityEngine;
using System;
using System.IO;
using MilaBex.UI;
using System.Linq;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Collections.Immutable;
using UnityEngine.SceneManagement;
using VRoidStudio;
using CyveZo.Common;
using System.IO.Compression;
using System.Security.Cryptography;

namespace MilaBex.Studio.Saving
{
	public class SavingManager
	{

		#region Singleton

		private static object instanceLock = new object();
		private static SavingManager instance;
		public static SavingManager Instance
		{
			get
			{
				// The lock makes a first access from several threads create only one instance.
				lock (instanceLock)
				{
					if (instance == null)
					{
						instance = new SavingManager();
					}
					return instance;
				}
			}
		}

		#endregion

		public PathInfo PathInfo { get; private set; }
		public VRoidFileMetaData VRoidFileMetaData { get; private set; }

		private SavingManager()
		{
			Init();
			SetupAux(AvatarCategory.Female);
		}

		private void Init()
		{
			PathInfo = new PathInfo();
			// Only the base directories exist at this point. The per-avatar ones wait for a
			// PathInfo Setup call.
			PathInfo.EnsureWorkingDirectories();
		}

		private void SetupAux(AvatarCategory avatarCategory)
		{
			VRoidFileMetaData = new VRoidFileMetaData(AppVersion.Create(0, 99, 99), AppVersion.Create(0, 99, 99), "Giselle", avatarCategory.ToString(), "F00");
		}

		public enum AvatarCategory
		{
			Male,
			Female
		}

        public const string bodyRimLightIdBase = "/Matcaps/Matcap_Rim";

        /// <summary>
		/// Remove the temporary directories not used by any process to save avatars and avatar packages.
		/// </summary>
		public void CleanupTempDirectories()
		{
			try
			{
				// Captures the trailing process id, for example 4321 from save_temp.vroid_4321 or
				// from 1A2B3C4D_4321.
				var regexPid = new Regex("_([0-9]+)$");
				// Clean up for auto saving.
				var files = Directory.GetFiles(PathInfo.AutoCleanupTempDirectoryPath);
				foreach (var file in files)
				{
					int pid;
					var match = regexPid.Match(file);
					// An entry is deleted only when its name ends in a process id that no running
					// process has. Names without that suffix are kept.
					if (match.Groups.Count == 2 && Int32.TryParse(match.Groups[1].Value, out pid) && Process.GetProcesses().All(process => process.Id != pid))
					{
						try
						{
							// A failure on one entry is swallowed, so the loop goes on with the
							// rest. The outer catches cover the case where listing the directory
							// itself fails.
							File.Delete(file);
						}
						catch (UnauthorizedAccessException)
						{
						}
						catch (IOException)
						{
						}
					}
				}

				// Clean up for saving avatars.
				var dirs = Directory.GetDirectories(PathInfo.TempAvatarDirectoryBasePath);
				foreach (var dir in dirs)
				{
					int pid;
					var match = regexPid.Match(dir);
					if (match.Groups.Count == 2 && Int32.TryParse(match.Groups[1].Value, out pid) && Process.GetProcesses().All(process => process.Id != pid))
					{
						try
						{
							// The delete is recursive because each avatar working directory holds
							// files such as meta.json.
							Directory.Delete(dir, true);
						}
						catch (UnauthorizedAccessException)
						{
						}
						catch (IOException)
						{
						}
					}
				}
			}
			catch (UnauthorizedAccessException)
			{
			}
			catch (IOException)
			{
			}
		}
	}

}
