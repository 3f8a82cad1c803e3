/*
 * Drives a two-button warning dialog about unsaved work. RequestAction takes a message key and a
 * callback, shows the localized text, stores the callback and opens the dialog. At Start, one
 * button is styled and labeled as the quit action and runs the stored callback; the other is
 * labeled No and closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;


namespace VRoidStudio.GUI.AvatarEditor.UnsavedDialog
{
	/// <summary>
	/// 未保存警告ダイアログを制御するクラス
	/// </summary>
	class UnsavedDialogController : DialogController
	{
		// クイット確認ボタンのカラー
		private readonly Color QuitButtonBgColor = new Color(255.0f / 255.0f, 43.0f / 255.0f, 0.0f / 255.0f);
		/// <summary>
		/// Also reused below as the selected-state color.
		/// </summary>
		private readonly Color QuitButtonHighlightedBgColor = new Color(1.0f, 0.745f, 0.694f);
		private readonly Color QuitButtonPressedBgColor = new Color(1.0f, 0.298f, 0.153f);
		private readonly Color QuitButtonFgColor = new Color(0.992f, 0.925f, 0.91f);

		// クイットボタンの左右位置
		private enum ButtonSide
		{
			Rhs,
			Lhs,
		};

		/// <summary>
		/// 「はい」ボタンをクリックしたとき
		/// </summary>
		public delegate void OnClickYesButtonHandler();

		// 「クライアントで実行すべきコード」挿入用
		private event OnClickYesButtonHandler ExecutiveMethod;

		/// <summary>
		/// Reads activeSelf, so it reports the dialog object's own flag even when a parent is
		/// inactive.
		/// </summary>
		public bool Opened
		{
			get
			{
				return this.gameObject.activeSelf;
			}
		}

		//--------------------------------------------------
		// イベントメソッド

		[SerializeField]
		Button rhsButton;

		[SerializeField]
		Button lhsButton;

		[SerializeField]
		Text dialogText;

		[SerializeField]
		Text rhsLabel;

		[SerializeField]
		Text lhsLabel;

		/// <summary>
		/// Lhs makes the left button the quit action and the right one No.
		/// </summary>
		void Start()
		{
			//========== 各ボタンのプロパティ設定 ==========
			this.SetQuitButtonSide(ButtonSide.Lhs);
		}

		private void OnClickQuitButton()
		{
			// Does nothing if RequestAction has not supplied a callback yet.
			this.ExecutiveMethod?.Invoke();
		}

		private void OnClickNoButton()
		{
			CloseDialog();
		}

		/// <summary>
		/// このダイアログに実行権をリクエストする
		/// </summary>
		/// <param name="executiveMethod">実行を要求するメソッド</param>
		public void RequestAction(OnClickYesButtonHandler executiveMethod, string dialogText)
		{
			// dialogText is a message key, looked up in the current message map rather than shown
			// as is.
			this.dialogText.text = MilaBex.UI.MessagesMap.Current[dialogText];
			// Plain assignment replaces any earlier callback, so only the latest request runs on
			// quit.
			this.ExecutiveMethod = executiveMethod;
			OpenDialog();
		}

		//--------------------------------------------------
		// 制御メソッド

		/// <summary>
		/// クイットボタンを左右どちらの位置に表示するかを設定する
		/// </summary>
		private void SetQuitButtonSide(ButtonSide quitButtonSide)
		{
			// For Lhs, the target is the left button and label and the other is the right pair;
			// Rhs swaps them.
			Button targetButton = (quitButtonSide == ButtonSide.Rhs) ? this.rhsButton : this.lhsButton;
			Text targetLabel = (quitButtonSide == ButtonSide.Rhs) ? this.rhsLabel : this.lhsLabel;
			Button anotherButton = (quitButtonSide == ButtonSide.Rhs) ? this.lhsButton : this.rhsButton;
			Text anotherLabel = (quitButtonSide == ButtonSide.Rhs) ? this.lhsLabel : this.rhsLabel;

			if (targetButton != null)
			{
				var buttonColor = targetButton.colors;
				buttonColor.normalColor = this.QuitButtonBgColor;
				buttonColor.highlightedColor = this.QuitButtonHighlightedBgColor;
				buttonColor.pressedColor = this.QuitButtonPressedBgColor;
                buttonColor.selectedColor = this.QuitButtonHighlightedBgColor;
				targetButton.colors = buttonColor;

				targetButton.onClick.AddListener(OnClickQuitButton);
			}

			if (targetLabel != null)
			{
				targetLabel.text = MilaBex.UI.MessagesMap.Current["UnsavedDialogController.QuitLabel"];
				targetLabel.color = this.QuitButtonFgColor;
			}

			if (anotherButton != null)
			{
				anotherButton?.onClick.AddListener(OnClickNoButton);
			}

			if (anotherLabel != null)
			{
				anotherLabel.text = MilaBex.UI.MessagesMap.Current["Common.No"];
			}
		}
	}
}
