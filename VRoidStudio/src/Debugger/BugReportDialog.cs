/*
 * Runs the bug-report dialog. On start it wires its four buttons, fills fields with the app
 * version and device details, and localizes each label through MessagesMap.Current. Opening the
 * dialog drains ErrorsNotification's shared queue into a capped list of log rows and raises
 * OnConfirmedError, which clears the notifier's red marker. Rows can then be copied to the
 * clipboard, or the log file can be shown in Explorer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MilaBex.UI;

namespace VRoidStudio.Debugger
{
	class BugReportDialog : MonoBehaviour
	{
		[SerializeField] GameObject errorLogTextPrefab;
		[SerializeField] ScrollRect errorLogScrollRect;
		[SerializeField] GameObject bugReportDialogObject;
		[SerializeField] Button reportIssueButton;
		[SerializeField] Button closeButton;
		[SerializeField] Button openlogfileButton;
		[SerializeField] Button CopyAllTextButton;
		[SerializeField] InputField applicationVersionInputField;
		[SerializeField] InputField deviceModelInputField;
		[SerializeField] InputField operatingSystemInputField;
		[SerializeField] InputField deviceDetailInputField;
		[SerializeField] Text deviceDetaiText;

		public Text ErrorInfomationLabel;
		public Text VersionLabel;
		public Text OSVersionLabel;
		public Text ModelNameLabel;
		public Text DetailLabel;
		public Text ErrorLogLabel;
		public Text OpenLogFileLabel;
		public Text CopyAllTextLabel;
		public Text ReportIssueLabel;
		public Text CloseLabel;
		public Text DescriptionLabel;

		public static event Action OnConfirmedError;

		void Start()
		{
			reportIssueButton.onClick.AddListener(OnReportIssueButton);
			closeButton.onClick.AddListener(OnCloseButton);
			openlogfileButton.onClick.AddListener(OnOpenlogfile);
			CopyAllTextButton.onClick.AddListener(OnCopyAllText);

			applicationVersionInputField.text = UnityEngine.Application.version;
			deviceModelInputField.text = SystemInfo.deviceModel;
			operatingSystemInputField.text = SystemInfo.operatingSystem;
			// Builds three lines such as "CPU:<processor>\nGPU:<graphics>\nMemory:16384", where
			// memory is Unity's figure in megabytes, then mirrors them into the plain Text.
			deviceDetailInputField.text = "CPU:" + SystemInfo.processorType + "\n";
			deviceDetailInputField.text += "GPU:" + SystemInfo.graphicsDeviceName + "\n";
			deviceDetailInputField.text += "Memory:" + SystemInfo.systemMemorySize ;
			deviceDetaiText.text = deviceDetailInputField.text;

			ErrorInfomationLabel.text = MessagesMap.Current["BugReportDialog.ErrorInfomation"];
			VersionLabel.text = MessagesMap.Current["BugReportDialog.Version"];
			OSVersionLabel.text = MessagesMap.Current["BugReportDialog.OS"];
			ModelNameLabel.text = MessagesMap.Current["BugReportDialog.ModelName"];
			DetailLabel.text = MessagesMap.Current["BugReportDialog.Detail"];
			ErrorLogLabel.text = MessagesMap.Current["BugReportDialog.ErrorLog"];
			OpenLogFileLabel.text = MessagesMap.Current["BugReportDialog.OpenLogFile"];
			CopyAllTextLabel.text = MessagesMap.Current["BugReportDialog.CopyAllText"];
			ReportIssueLabel.text = MessagesMap.Current["BugReportDialog.ReportIssue"];
			CloseLabel.text = MessagesMap.Current["BugReportDialog.Close"];
			DescriptionLabel.text = MessagesMap.Current["BugReportDialog.Description"];

			// Matches the early return in OnOpenlogfile, so the button is not offered when there
			// is no log path.
			if(string.IsNullOrEmpty(UnityEngine.Application.consoleLogPath)) {
				openlogfileButton.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Log rows in display order, oldest first; the list grows until it holds errorMaxCount
		/// rows and after that only recycles them.
		/// </summary>
		private List<InputField> errorLogTexts = new List<InputField>();
		void UpdateErrorLogField()
		{
			// Every pending error is dequeued, so the shared queue ends up empty and the texts
			// live only in these rows. Below the cap, a row is instantiated whose first child
			// holds the InputField, and its root is named by its 1-based count. At the cap, the
			// oldest row moves to the end and to the last sibling slot. For example, with 99 rows
			// and two new errors, rows 1 and 2 are reused at the bottom.
			while(ErrorsNotification.errorQueue.Count > 0) {
				if (ErrorsNotification.errorMaxCount > errorLogTexts.Count) {
					errorLogTexts.Add(Instantiate(errorLogTextPrefab).transform.GetChild(0).GetComponent<InputField>());
					errorLogTexts[errorLogTexts.Count - 1].transform.parent.SetParent(errorLogScrollRect.content,false);
					errorLogTexts[errorLogTexts.Count - 1].transform.parent.name = errorLogTexts.Count.ToString();
				} else {
					var inputField = errorLogTexts[0];
					errorLogTexts.RemoveAt(0);
					errorLogTexts.Add(inputField);
					inputField.transform.parent.SetSiblingIndex(ErrorsNotification.errorMaxCount - 1);
				}
				errorLogTexts[errorLogTexts.Count - 1].text = ErrorsNotification.errorQueue.Dequeue();
			}
			// Zero is the bottom of a vertical ScrollRect, so the newest entry is in view.
			errorLogScrollRect.verticalNormalizedPosition = 0.0f;
		}

		void OnOpenlogfile()
		{
			var logPath = UnityEngine.Application.consoleLogPath;
			if (string.IsNullOrEmpty(logPath))
			{
				return;
			}
			// Explorer's /select switch opens the folder with the file highlighted and expects
			// backslashes, hence the replace.
			System.Diagnostics.Process.Start("explorer.exe", "/select," + logPath.Replace("/", "\\"));
		}


		void OnReportIssueButton()
		{
			UnityEngine.Application.OpenURL("https://support.example/requests/new");
		}

		void OnCloseButton()
		{
			bugReportDialogObject.SetActive(false);
		}

		public void OpenDialog()
		{
			bugReportDialogObject.SetActive(true);
			UpdateErrorLogField();

			OnConfirmedError();
		}

		public void OnCopyAllText()
		{
			// Clears the clipboard first, then appends each row's text oldest first, with nothing
			// placed between entries.
			GUIUtility.systemCopyBuffer = "";
			foreach (var t in errorLogTexts)
			{
				GUIUtility.systemCopyBuffer += t.text;
			}
		}
	}
}
