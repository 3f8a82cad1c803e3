/*
 * Keeps one process-wide EditorOption, loads it from an XML file under persistentDataPath, and
 * pushes its theme and language into the UI. Initialize calls Load, which tries the current file,
 * then a beta-format file in the user's Documents folder, and then defaults. The result becomes
 * the Preference; its theme is turned into a color scheme and its language into a message language
 * code. Save writes the whole EditorOption back to the same path, creating the directory first.
 * Until Initialize runs, EditorOption holds defaults, so a Save before it writes default values.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Text;

namespace MilaBex.UI.EditorOption
{
    public class EditorOptionManager
    {
        /// <summary>
        /// Path parts: the current file is persistentDataPath/preferences/editoroption.xml, and the
        /// beta file is Documents/BetaApplicationFileName/preferences/application.xml.
        /// </summary>
        private const string BetaEditorOptionPreferenceFileName = "application.xml";
        private const string EditorOptionPreferenceFileName = "editoroption.xml";
        private const string EditorOptionPreferenceDirName = "preferences";
        private const string BetaApplicationFileName = "vroid";
        
        /// <summary>
        /// Starts as a fresh EditorOption, so the getter has an object to return before Initialize
        /// assigns a loaded one.
        /// </summary>
        private EditorOption _editorOption { get; set; } = new EditorOption();

        public EditorOption EditorOption
        {
            get { return _editorOption; }
            set { _editorOption = value; }
        }

        private static EditorOptionManager s_instance;
        /// <summary>
        /// The instance is created lazily on first access; the private constructor makes this the
        /// only way to obtain one.
        /// </summary>
        public static EditorOptionManager Instance
        {
            get
            {
                if (s_instance == null)
                    s_instance = new EditorOptionManager();
                return s_instance;
            }
        }

        private EditorOptionManager()
        {
        }

        /// <summary>
        /// Whatever Load yields is assigned as the Preference of a fresh EditorOption, replacing
        /// any earlier one. The values are then applied: the theme's color scheme goes into
        /// resources.ColorSet and the language code goes into Messages.
        /// </summary>
        public void Initialize(BindableResources resources)
        {
            Preference preference;
            if (Load(out preference))
            {
                _editorOption = new EditorOption();
            }
            else
            {
                _editorOption = new EditorOption();
            }

            _editorOption.Preference = preference;

            var themeMode = _editorOption.Preference.themeMode;
            var languageMode = _editorOption.Preference.languageMode;
            var previewQuality = _editorOption.Preference.previewQuality;
            
            //反映
            //テーマ
            var modeToColorScheme = new ThemeModeToColorScheme();
            // The ThemeModeToColorScheme indexer maps the saved mode to a color scheme, which
            // replaces the scheme on resources.ColorSet.
            var colorScheme = modeToColorScheme[themeMode];
            resources.ColorSet.Scheme = colorScheme;

            //言語設定
            var languageModeMap = new LanguageModeMap();
            // LanguageModeMap turns the mode into a code, e.g. LanguageMode.En gives "en"; a mode
            // missing from its table gives "ja".
            MilaBex.UI.Messages.Messages.CurrentCrowdinLanguageCode = languageModeMap[languageMode];
        }

        /// <summary>
        /// Tries the sources in order: the current file, then the beta file if one exists, then
        /// defaults. Any exception from the current file triggers the fallback. When a beta file
        /// exists, true is returned whether or not it parsed, because a beta parse failure falls
        /// back to defaults.
        /// </summary>
        private static bool Load(out Preference preference)
        {
            try
            {
                UnityEngine.Debug.Log("[EditorOption] Loading file.");
                preference = LoadFromFile();
            }
            catch (Exception ex)
            {
                // The beta file is consulted only after the current file failed to load, so once a
                // current file has been saved the beta file is ignored.
                string filePathOfBeta;
                if (CheckBetaFileIsExist(out filePathOfBeta))
                {
                    try
                    {
                        preference = LoadFromBetaFile(filePathOfBeta);
                        UnityEngine.Debug.Log("[EditorOption] Loading Beta Preference file.");
                    }
                    catch (Exception ex2)
                    {
                        UnityEngine.Debug.LogFormat(
                            "[EditorOption] Loading failed. Fallback to the default.\n{0}", ex2);
                        preference = LoadFromDefault();
                    }

                    return true;
                }

                UnityEngine.Debug.LogFormat("[EditorOption] Loading failed. Fallback to the default.\n{0}", ex);
                preference = LoadFromDefault();
            }

            // The default and beta paths always build a new Preference, so a null here can come
            // only from LoadFromFile.
            if (preference == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Overwrites the current preference file with the whole EditorOption as UTF-8 XML. If the
        /// directory can't be created, it returns without writing. Serialization or I/O errors are
        /// logged and not rethrown, so callers get no signal of failure.
        /// </summary>
        public void Save()
        {
            if (!CheckSaveDirectory())
            {
                return;
            }

            string filePath = GetPreferencePath();
            try
            {
                // append: false replaces any existing content instead of adding a second document
                // after it.
                using (var sw = new StreamWriter(filePath, false, Encoding.UTF8))
                {
                    var ser = new XmlSerializer(typeof(EditorOption));
                    ser.Serialize(sw, _editorOption);
                }

                UnityEngine.Debug.Log("[EditorOption] Save file.");
            }
            catch (Exception ex)
            {
                UnityEngine.Debug.LogFormat("[EditorOption] Save failed.\n{0}", ex);
            }
        }


        /// <summary>
        /// Deserializes the full EditorOption and keeps only its Preference. A missing file or
        /// malformed XML throws, and Load catches that.
        /// </summary>
        private static Preference LoadFromFile()
        {
            var preference = new Preference();
            using (var sr = new StreamReader(GetPreferencePath()))
            {
                var ser = new XmlSerializer(typeof(EditorOption));
                var editorOption = (EditorOption) ser.Deserialize(sr);
                preference = editorOption.Preference;
            }
            return preference;
        }

        private static Preference LoadFromDefault()
        {
            return new Preference();
        }

        /// <summary>
        /// Delegates to ConvertEditorOptionFromBeta; its exceptions propagate to Load, which falls
        /// back to defaults.
        /// </summary>
        private static Preference LoadFromBetaFile(string betaFilePath)
        {
            var preference = new Preference();
            return ConvertEditorOptionFromBeta(betaFilePath);
        }

        private static string GetPreferencePath()
        {
            return Path.Combine(UnityEngine.Application.persistentDataPath, EditorOptionPreferenceDirName, EditorOptionPreferenceFileName);
        }

        /// <summary>
        /// Creates persistentDataPath/preferences if it is absent. Returns false, after logging an
        /// error, only when that throws.
        /// </summary>
        private static bool CheckSaveDirectory()
        {
            try
            {
                var dirPath = Path.Combine(UnityEngine.Application.persistentDataPath,
                    EditorOptionPreferenceDirName);
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }
            }
            catch (Exception ex)
            {
                UnityEngine.Debug.LogErrorFormat("[EditorOption] Create Directory failed.\n{0}", ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the beta path from the user's Documents folder and reports whether a file exists
        /// there. On any failure betaFilePath is left empty and false is returned.
        /// </summary>
        private static bool CheckBetaFileIsExist(out string betaFilePath)
        {
            betaFilePath = "";
            try
            {
                betaFilePath = Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
                // GetFolderPath gives an empty string when the folder is unavailable; that counts
                // as no beta file.
                if (string.IsNullOrEmpty(betaFilePath))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                UnityEngine.Debug.LogErrorFormat("[EditorOption] Beta Preference Loading failed..\n{0}", ex.Message);
                return false;
            }


            betaFilePath = Path.Combine(betaFilePath, BetaApplicationFileName, EditorOptionPreferenceDirName, BetaEditorOptionPreferenceFileName);

            if (!File.Exists(betaFilePath) )
            {
                betaFilePath = "";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the beta XML and maps it into a new Preference. The language text gets its first
        /// letter upper-cased to match the enum name, e.g. "ja" becomes "Ja". The preview-quality
        /// text must already match a PreviewQuality name exactly, because this Enum.Parse overload
        /// is case-sensitive. An empty language string or an unmatched name throws, and Load turns
        /// that into defaults.
        /// </summary>
        private static Preference ConvertEditorOptionFromBeta(string betaFilePath)
        {
            var ser = new XmlSerializer(typeof(BetaApplicationPreferences));
            // FileMode.Open throws if the file is gone by the time it is opened after the
            // existence check; Load catches that too.
            using (var fs = new FileStream(betaFilePath, System.IO.FileMode.Open))
            {
                var betaApplicationPreference = (BetaApplicationPreferences) ser.Deserialize(fs);

                var betaLanguageText = betaApplicationPreference.Localization.Language;
                var betaPreviewQualityText = betaApplicationPreference.Graphics.PreviewQualityText;

                var newLanguage = (LanguageMode) Enum.Parse(typeof(LanguageMode), char.ToUpper(betaLanguageText[0]).ToString() + betaLanguageText.Substring(1));
                var newPreviewQuality =
                    (PreviewQuality) Enum.Parse(typeof(PreviewQuality), betaPreviewQualityText);
                // BetaApplicationPreferences has no theme field, so converted settings always
                // start in Light.
                var newThemeMode = ThemeMode.Light;

                return new Preference()
                {
                    languageMode = newLanguage,
                    previewQuality = newPreviewQuality,
                    themeMode = newThemeMode
                };
            }
        }
    }
}
