/*
 * Runs the batch conversion of transferable sources into the destination directory for the
 * selected generation category and shows progress in a log list. StartGeneration counts the items
 * first, then awaits the batch run with a cancellation token. The batch calls back OnSuccessForOne
 * or OnFailureForOne for each item, and each call advances the index shown in
 * GenerationStatusText. StopGeneration or the application quitting cancels the token, and the run
 * ends as Cancelled, Completed or Error. IsGenerating is also copied into
 * Main.Settings.IsGenerating.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using MilaBex.UI;
using CyveZo.Common;
using CyveZo.TransferableGenerator.Batch;

namespace MilaBex.Tools.Transferable.ViewModel
{
    public sealed class GenerationPanelViewModel : PanelViewModelBase, IBatchReportReceiver
    {
        /// <summary>
        /// NotStarted is the default value of the status field, so a new panel shows the stopped
        /// text.
        /// </summary>
        private enum GenerationStatus
        {
            NotStarted, Running, Cancelled, Completed, Error
        }

        /// <summary>
        /// Together with the token source this blocks a second start, including after a stop while
        /// the first run is still unwinding.
        /// </summary>
        private bool _isGenerating;

        private GenerationCategory _selectedGenerationCategory = GenerationCategory.s_categories.First();

        public GenerationCategory SelectedGenerationCategory
        {
            get => _selectedGenerationCategory;

            set
            {
                _selectedGenerationCategory = value;
                OnPropertyChanged(nameof(SelectedGenerationCategory));
            }
        }

        public bool IsGenerating
        {
            get => _isGenerating;

            set
            {
                _isGenerating = value;
                // Mirrored into the shared settings so the flag is visible outside this panel.
                Main.Settings.IsGenerating = value;
                OnPropertyChanged(nameof(IsGenerating));
            }
        }

        private readonly ObservableCollection<LogItemViewModel> _logItems;

        public ReadOnlyObservableCollection<LogItemViewModel> LogItems { get; }

        /// <summary>
        /// Set from the view; LogGeneric uses it to keep the log pinned to the bottom when it
        /// already was.
        /// </summary>
        private ScrollRect _logScrollRect;

        public ScrollRect LogScrollRect
        {
            get => _logScrollRect;

            set
            {
                _logScrollRect = value;
                OnPropertyChanged(nameof(LogScrollRect));
            }
        }

        /// <summary>
        /// Not null only between the start of the batch run and its end or a stop; StopGeneration
        /// and OnQuit clear it at once.
        /// </summary>
        private CancellationTokenSource _generationCancellationTokenSource;

        private GenerationStatus _status;

        /// <summary>
        /// These private setters raise a change only for GenerationStatusText, the one bound value
        /// that shows them.
        /// </summary>
        private GenerationStatus Status
        {
            get => _status;

            set
            {
                _status = value;
                OnPropertyChanged(nameof(GenerationStatusText));
            }
        }

        /// <summary>
        /// Stays -1 until Count returns for the first run.
        /// </summary>
        private int _generationTotalCount = -1;

        private int GenerationTotalCount
        {
            get => _generationTotalCount;

            set
            {
                _generationTotalCount = value;
                OnPropertyChanged(nameof(GenerationStatusText));
            }
        }

        private int _generationIndex;

        private int GenerationIndex
        {
            get => _generationIndex;

            set
            {
                _generationIndex = value;
                OnPropertyChanged(nameof(GenerationStatusText));
            }
        }

        /// <summary>
        /// Running shows index over total, e.g. index 3 of 10 gives "実行中 3 / 10"; Error and any
        /// unknown status share the error text.
        /// </summary>
        public string GenerationStatusText
        {
            get
            {
                switch (Status)
                {
                    case GenerationStatus.NotStarted:
                        return "停止中";

                    case GenerationStatus.Running:
                        return $"実行中 {GenerationIndex} / {GenerationTotalCount}";

                    case GenerationStatus.Cancelled:
                        return "中断されました";

                    case GenerationStatus.Completed:
                        return "完了しました";

                    default:
                    case GenerationStatus.Error:
                        return "エラー";
                }
            }
        }

        public GenerationPanelViewModel(BindableResources resources, MainViewModel main) : base(resources, main, "譲渡要素生成")
        {
            // The log starts with two entries, one in the error color and one in the message
            // color, which ClearLog removes when a run starts.
            var logItems = new ObservableCollection<LogItemViewModel>();
            logItems.Add(new LogItemViewModel(resources, Colors.Assertive, "これはエラーです、クリックするとエンジニアに伝えるための情報をクリップボードにコピーできます", "エラー詳細エラー詳細エラー詳細"));
            logItems.Add(new LogItemViewModel(resources, Colors.TextMediumEmphasis, "これはメッセージです、クリックするとエンジニアに伝えるための情報をクリップボードにコピーできます", "メッセージ詳細メッセージ詳細メッセージ詳細"));
            _logItems = logItems;
            LogItems = new ReadOnlyObservableCollection<LogItemViewModel>(_logItems);
        }

        /// <summary>
        /// async void: exceptions are caught here because nothing awaits this method; a token
        /// source that is not null, or IsGenerating still set while a stopped run unwinds, means a
        /// run is already in progress.
        /// </summary>
        public async void StartGeneration()
        {
            if (_generationCancellationTokenSource != null || _isGenerating)
            {
                LogMessage("すでに生成を開始しています");
                return;
            }

            // A null category stops here without any log entry.
            if (_selectedGenerationCategory == null)
            {
                return;
            }

            try
            {
                // Attached inside the try so that the finally block always detaches it, whichever
                // way the run ends.
                Application.quitting += OnQuit;
                IsGenerating = true;

                // Uses the same source, destination and filter as Run below. If counting throws,
                // the catch reports Error and the finally resets IsGenerating.
                GenerationTotalCount = BatchConversionUtil.Count(
                    Main.Settings.TransferableSourceDirectoryPath,
                    Main.Settings.DestinationDirectoryPath,
                    "caldatra/VRoid",
                    this,
                    _selectedGenerationCategory.GenerationFilter
                );

                Status = GenerationStatus.Running;
                GenerationIndex = 0;
                // The log is cleared on each run, so the start message becomes its first entry.
                ClearLog();
                LogMessage("変換を開始しました");
                // Created only after counting, so StopGeneration during the count finds no token
                // source and does nothing.
                _generationCancellationTokenSource = new CancellationTokenSource();
                var cancellationToken = _generationCancellationTokenSource.Token;

                // Also receives the category's ClearAllTransferables flag, which Count does not
                // take.
                await BatchConversionUtil.Run(
                    Main.Settings.TransferableSourceDirectoryPath,
                    Main.Settings.DestinationDirectoryPath,
                    "caldatra/VRoid",
                    this,
                    cancellationToken,
                    _selectedGenerationCategory.GenerationFilter,
                    _selectedGenerationCategory.ClearAllTransferables
                );

                Status = GenerationStatus.Completed;
                LogMessage("変換が完了しました");
            }
            catch (System.Exception e)
            {
                // Cancellation through the token ends here as Cancelled; any other exception is
                // shown in the log and also passed to MainThread.LogException.
                if (e is System.OperationCanceledException)
                {
                    LogMessage("変換を中断しました");
                    Status = GenerationStatus.Cancelled;
                }
                else
                {
                    LogError("変換時にエラーが発生しました", e);
                    Status = GenerationStatus.Error;
                    MainThread.LogException(e);
                }
            }
            finally
            {
                // Always runs: detaches the quit handler, drops the token source and clears
                // IsGenerating, which allows the next start.
                Application.quitting -= OnQuit;
                _generationCancellationTokenSource = null;
                IsGenerating = false;
            }
        }

        /// <summary>
        /// Cancels a run still in progress when the application quits.
        /// </summary>
        private void OnQuit()
        {
            _generationCancellationTokenSource?.Cancel();
            _generationCancellationTokenSource = null;
        }

        public void StopGeneration()
        {
            _generationCancellationTokenSource?.Cancel();
            _generationCancellationTokenSource = null;
        }

        public void OnSuccessForOne(string displayName)
        {
            // Success and failure both advance the index, so it reaches the total once every
            // counted item has reported.
            ++GenerationIndex;
            LogMessage($"{displayName} の変換に成功しました");
        }

        public void OnFailureForOne(string displayName, System.Exception e)
        {
            ++GenerationIndex;
            LogError($"{displayName} の変換に失敗しました", e);
        }

        private void ClearLog()
        {
            _logItems.Clear();
        }

        private void LogMessage(string message)
        {
            // For plain messages the summary and detail are the same timestamped text.
            var summary = "[" + System.DateTime.Now.ToLongTimeString() + "] " + message;
            LogGeneric(Colors.TextMediumEmphasis, summary, summary);
        }

        private void LogError(string message, System.Exception e)
        {
            var now = System.DateTime.Now;
            var summary = "[" + now.ToLongTimeString() + "] " + message;
            // The detail adds the exception's full ToString after a newline, while the summary
            // shows only the timestamped message.
            var detail = $"[{now.ToLongTimeString()}] {message}\n{e}";
            LogGeneric(Colors.Assertive, summary, detail);
        }

        private void LogGeneric(Color color, string summary, string detail)
        {
            // Checked before the item is added: a vertical normalized position near 0 means the
            // view was scrolled to the bottom, so it is moved back to the bottom after the log
            // grows.
            var needsResetPosition = LogScrollRect != null && LogScrollRect.normalizedPosition.y < Mathf.Epsilon;
            _logItems.Add(new LogItemViewModel(Resources, color, summary, detail));

            if (needsResetPosition)
            {
                // Deferred through MainThread.Post rather than set at once; the ScrollRect is
                // checked again because it may be cleared before the posted action runs.
                MainThread.Post(() =>
                {
                    if (LogScrollRect != null)
                    {
                        LogScrollRect.normalizedPosition = Vector2.zero;
                    }
                });
            }
        }
    }
}
