/*
 * Collects error and exception log messages from any thread, drops known harmless patterns, and
 * keeps the rest in a shared queue capped at 99 that BugReportDialog drains and shows. Each kept
 * error sets IsHasError and turns ErrorMenuBackground red with change notifications. Opening the
 * dialog sets the background back to clear through BugReportDialog.OnConfirmedError.
 */
using VRoidStudio.Application;
using UnityEngine;
using System.Threading;
using VRoidStudio;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace VRoidStudio.Debugger
{
	class ErrorsNotification : BindableBase
	{
		/// <summary>
		/// Also serves as BugReportDialog's row cap, so the queue and the row list hold at most the
		/// same count.
		/// </summary>
		public static readonly int errorMaxCount = 99;
		public static Queue<string> errorQueue = new Queue<string>();
		/// <summary>
		/// Captures a stack line's first run of non-space characters;
		/// "UnityEngine.UI.InputField.Backspace () (at ...)" yields
		/// "UnityEngine.UI.InputField.Backspace".
		/// </summary>
		static readonly Regex methodNamePattern = new Regex(@"^(\S+)");

		public ErrorsNotification()
		{
			// Construct this on the main thread. The handler below may run on any thread and posts
			// HandleLog to the context captured here, so notifications fire there. Handlers are
			// never removed, so each further instance queues every error again.
			var mainContext = SynchronizationContext.Current;

			UnityEngine.Application.logMessageReceivedThreaded += (logString, stackTrace, type) => {
				mainContext.Post(data => HandleLog(logString, stackTrace, type), null);
			};

			BugReportDialog.OnConfirmedError += () => {
				ErrorMenuBackground = Color.clear;
			};
		}

		private Color errorMenuBackground;
		public Color ErrorMenuBackground
		{
			get
			{
				return errorMenuBackground;
			}

			private set
			{
				errorMenuBackground = value;
				OnPropertyChanged("ErrorMenuBackground");
			}
		}

		private bool isHasError = false;
		public bool IsHasError
		{
			get
			{
				return isHasError;
			}
			set
			{
				isHasError = value;
				OnPropertyChanged("IsHasError");
			}
		}

		/// <summary>
		/// Reads the static queue, so the count falls once BugReportDialog drains it.
		/// </summary>
		public int ErrorsCount
		{
			get
			{
				return errorQueue.Count;
			}
		}

		private void HandleLog(string logString, string stackTrace, LogType type)
		{
			/// Exceptionの場合はLogTypeはなぜかErrorになっているっぽい
			if (type == LogType.Exception || type == LogType.Error)
			{
				// Only logs that pass the filter raise the flag, turn the menu red, and are queued
				// as message, newline and stack trace.
				if (FilterErrorLog(logString, stackTrace))
				{
					IsHasError = true;
					ErrorMenuBackground = Color.red;
					AddErrorLog(logString + "\n" + stackTrace);
				}
			}
		}

		void AddErrorLog(string error)
		{
			// Trims before adding, so the queue stays at most errorMaxCount: with 99 queued, one
			// is dropped and the new one makes 99 again.
			while (errorQueue.Count >= errorMaxCount)
			{
				errorQueue.Dequeue();
			}
			errorQueue.Enqueue(error);
			OnPropertyChanged("ErrorsCount");
		}

		static bool FilterErrorLog(string logString, string stackTrace)
		{
			// Splits on CRLF, CR or LF and keeps empty lines, so indexes count frames from the
			// top; each check below needs its methods as consecutive top frames.
			var stackTraceLines = stackTrace.Split(new string[] { "\r\n", "\r", "\n" }, System.StringSplitOptions.None);

			///InputFieldで文字を消すと%だけで表わされるスクリーンショットパスが出る不具合の予防
			if (logString.StartsWith("ArgumentOutOfRangeException")
				&& MatchStackTraceLine(stackTraceLines, 0, "System.String.Remove")
				&& MatchStackTraceLine(stackTraceLines, 1, "UnityEngine.UI.InputField.Backspace")
				&& MatchStackTraceLine(stackTraceLines, 2, "UnityEngine.UI.InputField.KeyPressed"))
			{
				return false;
			}
			if (logString.StartsWith("ArgumentOutOfRangeException")
				&& MatchStackTraceLine(stackTraceLines, 0, "System.String.Substring")
				&& MatchStackTraceLine(stackTraceLines, 1, "UnityEngine.UI.InputField.Delete")
				&& MatchStackTraceLine(stackTraceLines, 2, "UnityEngine.UI.InputField.Insert")
				&& MatchStackTraceLine(stackTraceLines, 3, "UnityEngine.UI.InputField.Append")
				&& MatchStackTraceLine(stackTraceLines, 4, "UnityEngine.UI.InputField.KeyPressed"))
			{
				return false;
			}

			if (logString == "InvalidOperationException: 直前のタスクが実行中です"
				&& MatchStackTraceLine(stackTraceLines, 0, "VRoidStudio.Application.History.HistoryManager.AddHistory")
				&& MatchStackTraceLine(stackTraceLines, 1, "VRoidStudio.Application.History.Task.AddToHistoryManager")
				&& MatchStackTraceLine(stackTraceLines, 2, "VRoidStudio.GUI.AvatarEditor.TextureEditor.SketchUniversalUndoRedoTask.Issue"))
			{
				//ここを掘ってもよくならない。UI Inputfieldの似た現象がでて、おそらくソフトキーボードを引っ込める間で通常データに戻る前に再度Upadateが走ってしまう
				return false;
			}

			if (logString.StartsWith("<RI.Hid> Failed to create device file:"))
			{
				//外部アタッチのドライバ不足による問題。エラーで発生した段階で本来処理は中断されていて致命的ではない。状態がわからぬままROMるのを予防でき、上記の不正なレポート削減効果をねらう
				return false;
			}

			if (logString.StartsWith("StandaloneWindowTitleChangeException"))
			{
				//ウインドウ名継続の処理の話なのでVRoidStudio本体に影響はなくエラー処理への移行も別途例外制御される
				return false;
			}

			//バグレポートに記載すべきログだと判断した場合
			return true;
		}

		private static bool MatchStackTraceLine(string[] stackTraceLines, int lineIndex, string methodName)
		{
			// A trace shorter than the index, a line with no non-space text, or a different name
			// all fail; names must match exactly, not by prefix.
			if (stackTraceLines.Length <= lineIndex)
			{
				return false;
			}
			var stackTraceLine = stackTraceLines[lineIndex];
			var match = methodNamePattern.Match(stackTraceLine);
			if (!match.Success)
			{
				return false;
			}
			if (match.Groups[1].Value != methodName)
			{
				return false;
			}

			return true;
		}
	}
}
