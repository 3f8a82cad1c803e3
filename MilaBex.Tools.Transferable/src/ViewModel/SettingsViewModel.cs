/*
 * Holds the three directory paths the tool uses and stores them in a text file under Unity's
 * persistent data path. Defaults are built in the directory two levels above Application.dataPath,
 * and a saved file overrides them at construction. Each path setter writes all three paths back at
 * once; IsGenerating is never saved.
 */
using System.IO;
using UnityEngine;
using MilaBex.UI;

namespace MilaBex.Tools.Transferable.ViewModel
{
    public sealed class SettingsViewModel : ViewModelBase
    {
        private string _sharedDataDirectoryPath;

        public string SharedDataDirectoryPath
        {
            get => _sharedDataDirectoryPath;

            set
            {
                _sharedDataDirectoryPath = value;
                OnPropertyChanged(nameof(SharedDataDirectoryPath));
                Save();
            }
        }

        private string _transferableSourceDirectoryPath;

        public string TransferableSourceDirectoryPath
        {
            get => _transferableSourceDirectoryPath;

            set
            {
                _transferableSourceDirectoryPath = value;
                OnPropertyChanged(nameof(TransferableSourceDirectoryPath));
                Save();
            }
        }

        private string _destinationDirectoryPath;

        public string DestinationDirectoryPath
        {
            get => _destinationDirectoryPath;

            set
            {
                _destinationDirectoryPath = value;
                OnPropertyChanged(nameof(DestinationDirectoryPath));
                Save();
            }
        }

        private bool _isGenerating;

        public bool IsGenerating
        {
            get => _isGenerating;

            set
            {
                _isGenerating = value;
                OnPropertyChanged(nameof(IsGenerating));
            }
        }

        /// <summary>
        /// Two GetDirectoryName calls go up two levels: a dataPath of "/work/Tool/Assets" gives
        /// "/work".
        /// </summary>
        public string GetRootPath()
        {
            return Path.GetDirectoryName(Path.GetDirectoryName(Application.dataPath));
        }

        public SettingsViewModel(BindableResources resources) : base(resources)
        {
            var rootPath = GetRootPath();

            _sharedDataDirectoryPath = Path.Combine(rootPath, "SharedData");
            _transferableSourceDirectoryPath = Path.Combine(rootPath, "TransferableSource");
            _destinationDirectoryPath = Path.Combine(rootPath, "GeneratedData");
            // Load runs after the defaults are set, so a missing file or one of another shape
            // keeps them. It writes fields, not properties, so loading raises no change events and
            // does not save.
            Load();
        }

        private static string SettingsFilePath => Path.Combine(Application.persistentDataPath, "transferable_tool_settings.txt");

        /// <summary>
        /// One path a line, in the order Save writes them; a file of another shape is ignored.
        /// </summary>
        private void Load()
        {
            if (!File.Exists(SettingsFilePath))
            {
                return;
            }

            var lines = File.ReadAllLines(SettingsFilePath);
            if (lines.Length != 3)
            {
                return;
            }

            _sharedDataDirectoryPath = lines[0];
            _transferableSourceDirectoryPath = lines[1];
            _destinationDirectoryPath = lines[2];
        }

        private void Save()
        {
            // Writes the paths in the order Load reads them; since every path setter calls this,
            // each change rewrites the whole file.
            File.WriteAllLines(SettingsFilePath, new[] { _sharedDataDirectoryPath, _transferableSourceDirectoryPath, _destinationDirectoryPath });
        }
    }
}
