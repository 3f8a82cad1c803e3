/*
 * Tracks whether the avatar has unsaved changes and refreshes the window title when that flag
 * changes. It also intercepts quitting the application so that the unsaved dialog is shown first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using VRoidStudio.GUI.AvatarEditor.UnsavedDialog;

namespace VRoidStudio
{
	internal class UnsavedManager : MonoBehaviour
	{

		private GameObject unsavedDialog;

		private static bool unsaved;
		public static bool Unsaved
		{
			get { return unsaved; }

			set
			{
				// Only an actual change refreshes the title.
				if (unsaved != value)
				{
					unsaved = value;
					VRoidStudio.Application.WindowTitle.UpdateAvatarEditorTitle();
				}
			}
		}

		private void Awake()
		{
			unsavedDialog = FindUnsavedDialog();
			UnityEngine.Application.wantsToQuit += () => {
				var dialogController = unsavedDialog.GetComponent<UnsavedDialogController>();
				// Returning false cancels the quit. The dialog's action calls Quit again, which
				// passes here once Opened is true or Unsaved is false.
				if ((Unsaved && !dialogController.Opened)) {
					dialogController.RequestAction(() => UnityEngine.Application.Quit (), "UnsavedDialogController.QuitText");
					return false;
				} else
					return true;
			};
		}

		private GameObject FindUnsavedDialog()
		{
			// The dialog is found under a GameObject named UnsavedDialog by a fixed child path, so
			// Awake needs both to exist in the scene.
			return GameObject.Find("UnsavedDialog").transform.Find("DialogCanvas/UnsavedDialog").gameObject;
		}

	}
};
