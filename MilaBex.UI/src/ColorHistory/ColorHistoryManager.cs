using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace MilaBex.UI.ColorHistory
{
    /// <summary>
    /// Lazily created singleton that keeps the user's colour palette and loads and saves it as XML
    /// beside the editor preferences.
    /// </summary>
    public sealed class ColorHistoryManager
    {
        private const string DirName = "preferences";
        private const string FileName = "colorhistory.xml";

        private static ColorHistoryManager s_instance;
        public static ColorHistoryManager Instance => s_instance ?? (s_instance = new ColorHistoryManager());

        public UserColorHistory ColorHistory { get; private set; } = new UserColorHistory();

        private ColorHistoryManager()
        {
        }

        private static string GetPath() => Path.Combine(UnityEngine.Application.persistentDataPath, DirName, FileName);

        /// <summary>
        /// Loads the saved palette; a missing or unreadable file leaves an empty palette.
        /// </summary>
        public void Initialize()
        {
            try
            {
                using (var sr = new StreamReader(GetPath()))
                {
                    ColorHistory = (UserColorHistory) new XmlSerializer(typeof(UserColorHistory)).Deserialize(sr) ?? new UserColorHistory();
                }
            }
            catch (Exception ex)
            {
                UnityEngine.Debug.LogFormat("[ColorHistory] Loading failed. Fallback to empty.\n{0}", ex);
                ColorHistory = new UserColorHistory();
            }
        }

        /// <summary>
        /// Overwrites the file in UTF-8; a failure is logged only.
        /// </summary>
        public void Save()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(GetPath()));
                using (var sw = new StreamWriter(GetPath(), false, Encoding.UTF8))
                {
                    new XmlSerializer(typeof(UserColorHistory)).Serialize(sw, ColorHistory);
                }
            }
            catch (Exception ex)
            {
                UnityEngine.Debug.LogFormat("[ColorHistory] Save failed.\n{0}", ex);
            }
        }
    }
}
