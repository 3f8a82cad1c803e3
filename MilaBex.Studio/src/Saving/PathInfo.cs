/*
 * Builds the file and directory paths used for saving an avatar, and creates those directories
 * when needed. Paths hang off three roots: Unity's persistentDataPath for per-process working
 * data, an application directory that defaults under temporaryCachePath and can be replaced, and
 * streamingAssetsPath for sample avatars. SetupNew, SetupPlain or SetupSample must run before the
 * avatar-dependent properties are read, because those properties throw while the avatar id is
 * null. Per-process names end in "_" plus the process id, so SavingManager.CleanupTempDirectories
 * can tell which leftovers belong to processes that have exited.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace MilaBex.Studio.Saving
{
	/// <summary>
	/// This class manages avatar file save directory paths and meta.json (metadata) path.
	/// </summary>
	public class PathInfo
	{
		public const string vroidDirName = "vroid";
		public const string avatarDirName = "avatars";
		public const string tempAvatarDirName = "edit_avatars";
		public const string autoCleanupTempDirName = "auto_cleanup";
		public const string avatarFileExtension = "vroid";

		private const string saveTempAvatarBaseFileName = "save_temp." + avatarFileExtension;

		public const string metaFileName = "meta.json";

		public const string preferencesDirName = "preferences";
		public const string applicationPreferencesFileName = "application.xml";

		public const string vroidHubDirName = "vroid_hub";
		public const string vroidHubRelationFileName = "vroid_hub_relation.json";
		public const string vroidHubAccountFilePostfix = "_account";

		private const string hairPresetBaseDirName = "hair_presets";
		private const string customItemBaseDirName = "custom_items";

		private bool isTemporaryAvatarId;
		private bool isSampleAvatarId;
		private string avatarId;
		private string avatarLoadFilePath;
		private string applicationDirectoryPath;
		public bool IsTemporaryAvatarId => isTemporaryAvatarId;
		public bool IsSampleAvatarId => isSampleAvatarId;
		public string AvatarId => avatarId;

		public string TempDirectoryBasePath => UnityEngine.Application.persistentDataPath;
		public string TempAvatarDirectoryBasePath => Path.Combine(TempDirectoryBasePath, PathInfo.tempAvatarDirName);
		public string TempAvatarDirectoryPath => GetTempAvatarDirectoryPath(avatarId);
		public string AutoCleanupTempDirectoryPath => Path.Combine(TempDirectoryBasePath, PathInfo.autoCleanupTempDirName);
		public string VRoidHubDirectoryPath => Path.Combine(TempDirectoryBasePath, PathInfo.vroidHubDirName);
		public string MetaFilePath => Path.Combine(TempAvatarDirectoryPath, metaFileName);
		public string ApplicationDirectoryPath => applicationDirectoryPath;
		public string AvatarDirectoryPath => Path.Combine(ApplicationDirectoryPath, PathInfo.avatarDirName);
		public string AvatarFileName => GetAvatarFileName(avatarId);
		public string AvatarLoadFilePath => avatarLoadFilePath;
		public string AvatarSaveFilePath => GetAvatarFilePath(avatarId);
		/// <summary>
		/// The process-id suffix, as in save_temp.vroid_4321, is what the cleanup regex matches to
		/// decide whether the file is left over.
		/// </summary>
		public string TempSaveAvatarFilePath => Path.Combine(AutoCleanupTempDirectoryPath, PathInfo.saveTempAvatarBaseFileName + "_" + Process.GetCurrentProcess().Id);
		public string SampleAvatarDirectoryPath => Path.Combine(UnityEngine.Application.streamingAssetsPath, "VRoidStudio", "Samples");
		public string VRoidHubRelationFilePath => Path.Combine(VRoidHubDirectoryPath, vroidHubRelationFileName);

		/// <summary>
		/// VRoid Hub のアカウントファイルのパスを取得します.
		/// </summary>
		public string VRoidHubAccountFilePath => Path.Combine(VRoidHubDirectoryPath, VRoidStudio.Env.EnviromentConfig.EnviromentName + vroidHubAccountFilePostfix);

		public string HairPresetBaseDirectoryPath => Path.Combine(TempDirectoryBasePath, hairPresetBaseDirName);
		public string CustomItemBaseDirectoryPath => Path.Combine(TempDirectoryBasePath, customItemBaseDirName);

		/// <summary>
		/// Source of the 8-hex-digit names produced by GetTempFilePath.
		/// </summary>
		private System.Random random = new System.Random();

		public PathInfo()
		{
			// This is the default root until SetApplicationDirectoryPath replaces it. The
			// constructor itself creates no directories.
			var baseDirectory = Path.Combine(UnityEngine.Application.temporaryCachePath, "BetaDocuments");
			applicationDirectoryPath = Path.Combine(baseDirectory, vroidDirName);
		}

		public void SetApplicationDirectoryPath(string applicationDirectoryPath)
		{
			this.applicationDirectoryPath = applicationDirectoryPath;
			// Directories are created only after the new root is stored, because
			// AvatarDirectoryPath and the preference paths are derived from it.
			EnsureWorkingDirectories();
		}

		public string PreferencesDirectoryPath => Path.Combine(ApplicationDirectoryPath, preferencesDirName);
		public string ApplicationPreferencesFilePath => Path.Combine(PreferencesDirectoryPath, applicationPreferencesFileName);

		public string GetAvatarFileName(string avatarId)
		{
			// A null id means no Setup method has run yet.
			if (avatarId == null)
				throw new Exception("Avatar id is not set yet");
			// For example, id 1A2B3C4D gives 1A2B3C4D.vroid.
			return string.Format("{0}.{1}", avatarId, PathInfo.avatarFileExtension);
		}

		public string GetAvatarFilePath(string avatarId)
		{
			var fileName = GetAvatarFileName(avatarId);
			return Path.Combine(AvatarDirectoryPath, fileName);
		}

		public string GetSampleAvatarFilePath(string sampleId)
		{
			var fileName = GetAvatarFileName(sampleId);
			return Path.Combine(SampleAvatarDirectoryPath, fileName);
		}

		public string GetTempAvatarDirectoryPath(string avatarId)
		{
			if (avatarId == null)
				throw new Exception("Avatar id is not set yet");
			// For example, id 1A2B3C4D in process 4321 gives edit_avatars/1A2B3C4D_4321, so two
			// running instances editing the same avatar get separate directories.
			return Path.Combine(TempAvatarDirectoryBasePath, avatarId + "_" + Process.GetCurrentProcess().Id);
		}

		public bool CheckAvatarLoadFileExists()
		{
			// A new avatar from SetupNew has no load path, and that counts as no file.
			if (AvatarLoadFilePath == null)
				return false;
			return File.Exists(AvatarLoadFilePath);
		}

		public bool CheckAvatarSaveFileExists(string avatarId)
		{
			return File.Exists(GetAvatarFilePath(avatarId));
		}

		public void SetupNew()
		{
			SetupAux(null, null);
		}

		public void SetupPlain(string avatarId)
		{
			SetupAux(avatarId, GetAvatarFilePath(avatarId));
		}

		public void SetupSample(string avatarId, string sampleId)
		{
			// The flag is set after SetupAux because SetupAux clears it on both branches. The
			// sample id becomes the avatar id.
			SetupAux(sampleId, GetSampleAvatarFilePath(sampleId));
			isSampleAvatarId = true;
		}

		private void SetupAux(string avatarId, string avatarLoadFilePath)
		{
			if (avatarId == null)
			{
				// isSampleAvatarId is cleared on this branch too, so a sample flag from an
				// earlier setup does not carry over to a new avatar.
				isTemporaryAvatarId = true;
				isSampleAvatarId = false;
				// The generated id is checked against files in AvatarDirectoryPath, so a new
				// avatar does not take the name of an existing saved .vroid file.
				this.avatarId = GetTempAvatarId();
			}
			else
			{
				isTemporaryAvatarId = false;
				isSampleAvatarId = false;
				this.avatarId = avatarId;
			}
			this.avatarLoadFilePath = avatarLoadFilePath;
			// This must come after the id assignment, because TempAvatarDirectoryPath is built
			// from the id.
			EnsureAvatarWorkingDirectories();
		}

		public void EnsureWorkingDirectories()
		{
			// Each call does nothing when the directory already exists, so this method can run
			// again, as it does from SetApplicationDirectoryPath.
			EnsureDirectory(AutoCleanupTempDirectoryPath);
			EnsureDirectory(TempAvatarDirectoryBasePath);
			EnsureDirectory(ApplicationDirectoryPath);
			EnsureDirectory(AvatarDirectoryPath);
			EnsureDirectory(HairPresetBaseDirectoryPath);
			EnsureDirectory(CustomItemBaseDirectoryPath);

			UnityEngine.Debug.LogFormat("AutoCleanupTempDirectoryPath: {0}", AutoCleanupTempDirectoryPath);
			UnityEngine.Debug.LogFormat("TempAvatarDirectoryBasePath: {0}", TempAvatarDirectoryBasePath);
			UnityEngine.Debug.LogFormat("ApplicationDirectoryPath: {0}", ApplicationDirectoryPath);
			UnityEngine.Debug.LogFormat("AvatarDirectoryPath: {0}", AvatarDirectoryPath);
		}

		public string GetAutoCleanupTempFilePath()
		{
			string ignore;
			// The appended process id lets CleanupTempDirectories remove the file after this
			// process exits, giving a name such as 1A2B3C4D_4321.
			return GetTempFilePath(AutoCleanupTempDirectoryPath, null, out ignore) + "_" + Process.GetCurrentProcess().Id;
		}

		private string GetTempAvatarId()
		{
			string ignore;
			GetTempFilePath(AvatarDirectoryPath, PathInfo.avatarFileExtension, out ignore);
			// Strips the extension and its dot from the generated name: 1A2B3C4D.vroid minus 6
			// characters leaves 1A2B3C4D. The returned full path is discarded.
			return ignore.Substring(0, ignore.Length - (PathInfo.avatarFileExtension.Length + 1));
		}

		/// <summary>
		/// Draws random names until one does not exist in basePath. Random.Next is non-negative, so
		/// X8 always yields exactly 8 hex digits. fileName receives the bare name and the return
		/// value is the full path.
		/// </summary>
		public string GetTempFilePath(string basePath, string extension, out string fileName)
		{
			string temp;
			string targetFile;
			do
			{
				// Null and empty both mean no extension, giving names like 1A2B3C4D.
				if (extension == null || extension == "")
				{
					temp = string.Format("{0:X8}", random.Next());
				}
				else
				{
					temp = string.Format("{0:X8}.{1}", random.Next(), extension);
				}
				targetFile = Path.Combine(basePath, temp);
			}
			while (File.Exists(targetFile));
			fileName = temp;
			return targetFile;
		}

		private void EnsureAvatarWorkingDirectories()
		{
			EnsureDirectory(AutoCleanupTempDirectoryPath);
			EnsureDirectory(TempAvatarDirectoryBasePath);
			// Unlike EnsureWorkingDirectories, this also creates the per-avatar directory, which
			// needs the avatar id to be set.
			EnsureDirectory(TempAvatarDirectoryPath);
			EnsureDirectory(ApplicationDirectoryPath);
			EnsureDirectory(AvatarDirectoryPath);
		}

		private void EnsureDirectory(string path)
		{
			if (!Directory.Exists(path))
				Directory.CreateDirectory(path);
		}
	}

}
