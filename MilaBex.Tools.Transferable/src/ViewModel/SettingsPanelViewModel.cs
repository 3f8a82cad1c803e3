/*
 * Opens each configured directory from Main.Settings in the system file browser on request and
 * reports the outcome in the bound SettingsStatus text.
 */
using System;
using MilaBex.UI;

namespace MilaBex.Tools.Transferable.ViewModel
{
    public sealed class SettingsPanelViewModel : PanelViewModelBase
    {
        private string _settingsStatus = "";

        public string SettingsStatus
        {
            get => _settingsStatus;

            set
            {
                _settingsStatus = value;
                OnPropertyChanged(nameof(SettingsStatus));
            }
        }

        public SettingsPanelViewModel(BindableResources resources, MainViewModel main) : base(resources, main, "設定")
        {
        }

        public void OpenSharedDataDirectory()
        {
            OpenSettingsPath(Main.Settings.SharedDataDirectoryPath);
        }

        public void OpenTransferableSourceDirectory()
        {
            OpenSettingsPath(Main.Settings.TransferableSourceDirectoryPath);
        }

        public void OpenDestinationDirectory()
        {
            OpenSettingsPath(Main.Settings.DestinationDirectoryPath);
        }

        /// <summary>
        /// Paths are read from Main.Settings at call time, so the next open uses a changed setting;
        /// any exception becomes the failure message without its details.
        /// </summary>
        private void OpenSettingsPath(string path)
        {
            try
            {
                FileBrowserAppUtil.Open(path);
                SettingsStatus = $"{path} を開きました";
            }
            catch (Exception)
            {
                SettingsStatus = $"{path} を開けませんでした";
            }
        }
    }
}
