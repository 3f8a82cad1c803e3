/*
 * Backs a setup panel with two actions, each reporting progress through a bound status string. The
 * beta-to-v1 migration checks the entered path, runs the beta setup migration from it into the
 * configured transferable source directory, then scaffolds that directory. Scaffolding can also be
 * run alone. Exceptions from either action are caught, shown in the status text and logged to the
 * Unity console.
 */
using System;
using System.IO;
using MilaBex.UI;
using CyveZo.TransferableGenerator.Batch;

namespace MilaBex.Tools.Transferable.ViewModel
{
    public sealed class MigrationPanelViewModel : PanelViewModelBase
    {
        private string _betaTransferableSourcePath = "";

        public string BetaTransferableSourcePath
        {
            get => _betaTransferableSourcePath;

            set
            {
                _betaTransferableSourcePath = value;
                OnPropertyChanged(nameof(BetaTransferableSourcePath));
            }
        }

        private string _betaToV1MigrationStatus = "";

        public string BetaToV1MigrationStatus
        {
            get => _betaToV1MigrationStatus;

            set
            {
                _betaToV1MigrationStatus = value;
                OnPropertyChanged(nameof(BetaToV1MigrationStatus));
            }
        }

        private string _scaffoldingStatus = "";

        public string ScaffoldingStatus
        {
            get => _scaffoldingStatus;

            set
            {
                _scaffoldingStatus = value;
                OnPropertyChanged(nameof(ScaffoldingStatus));
            }
        }

        public MigrationPanelViewModel(BindableResources resources, MainViewModel main) : base(resources, main, "設定フォルダセットアップ")
        {
        }

        /// <summary>
        /// Reports success or failure in the migration status; the failure message gives no
        /// exception details.
        /// </summary>
        public void OpenBetaTransferableSourceDirectory()
        {
            try
            {
                FileBrowserAppUtil.Open(BetaTransferableSourcePath);
                BetaToV1MigrationStatus = $"{BetaTransferableSourcePath} を開きました";
            }
            catch (Exception)
            {
                BetaToV1MigrationStatus = $"{BetaTransferableSourcePath} を開けませんでした";
            }
        }

        public void ExecuteBetaToV1Migration()
        {
            // Checks run in order blank, not rooted, missing: e.g. "foo/bar" passes the first
            // check and stops at the rooted check.
            if (string.IsNullOrWhiteSpace(BetaTransferableSourcePath))
            {
                BetaToV1MigrationStatus = "パスが入力されていません";
                return;
            }

            if (!Path.IsPathRooted(BetaTransferableSourcePath))
            {
                BetaToV1MigrationStatus = "パスは絶対パス ( / や, C:\\ で始まっているもの) にしてください";
                return;
            }

            if (!Directory.Exists(BetaTransferableSourcePath))
            {
                BetaToV1MigrationStatus = "指定されたパスにフォルダが存在しません";
                return;
            }

            try
            {
                // Set before the work starts; an exception from either step replaces it with the
                // error message.
                BetaToV1MigrationStatus = "実行中";

                BetaTransferableSetupMigrationUtil.Run(
                    BetaTransferableSourcePath,
                    Main.Settings.TransferableSourceDirectoryPath
                );

                // Runs only after the migration returns, because an exception from the migration
                // skips straight to the catch.
                BatchConversionUtil.Scaffold(
                    Main.Settings.TransferableSourceDirectoryPath,
                    "caldatra/VRoid"
                );

                BetaToV1MigrationStatus = "完了しました";
            }
            catch (Exception e)
            {
                BetaToV1MigrationStatus = "エラーが発生しました: " + e.Message;
                UnityEngine.Debug.LogException(e);
            }
        }

        /// <summary>
        /// Scaffolds the source directory without migrating, with the same status and error
        /// handling as the migration.
        /// </summary>
        public void ExecuteScaffolding()
        {
            try
            {
                ScaffoldingStatus = "実行中";

                BatchConversionUtil.Scaffold(
                    Main.Settings.TransferableSourceDirectoryPath,
                    "caldatra/VRoid"
                );

                ScaffoldingStatus = "完了しました";
            }
            catch (Exception e)
            {
                ScaffoldingStatus = "エラーが発生しました: " + e.Message;
                UnityEngine.Debug.LogException(e);
            }
        }
    }
}
