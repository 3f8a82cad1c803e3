/*
 * Drives the hair design editor screen. It takes the shared hair editor from the edit root screen,
 * builds a design editor view model around it, and turns key presses into tool changes and item
 * operations on that design editor. Activation and deactivation are forwarded to the design
 * editor's enter and leave hooks. Exit may run the custom item save dialog before popping the
 * screen.
 */
using MilaBex.Studio.AccessoryEditor;
using static MilaBex.Studio.AccessoryEditor.GizmoModeShortcutHelper;
using MilaBex.Studio.EditRootScreen.SaveAsCustomItemDialog.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.Studio.Saving;
using MilaBex.UI;
using MilaBex.UI.Messages;
using MilaBex.UI.Shortcut;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing.History.Command;

namespace MilaBex.Studio.HairDesignEditorScreen
{
	public sealed class ViewModel : ScreenWithCurrentFileViewModelBase, IGizmoModeShortcutChangeable
	{
		/// <summary>
		/// When this is null there is no custom item save step, and Exit only pops the screen and
		/// calls onExit.
		/// </summary>
		private readonly MultiCustomItemSavingModel _multiCustomItemSaving;
		public override ShortcutHandler ShortcutHandler { get; }

		public HairEditor.DesignEditor.ViewModel DesignEditor { get; }

		public HairEditor.ViewModel HairEditor { get; }

		/// <summary>
		/// Becomes true after the base activation runs and false after the base deactivation runs.
		/// </summary>
		public bool IsActive { get; private set; } = false;

		public ViewModel(
			BindableResources resources,
			CurrentFileViewModel currentFileViewModel,
			GlobalBus globalBus,
			EditRootScreen.ViewModel editRootScreen,
			HairEditor.Model model,
			MultiCustomItemSavingModel multiCustomItemSavingModel) : base(resources, currentFileViewModel, globalBus)
		{
			_multiCustomItemSaving = multiCustomItemSavingModel;
			HairEditor = editRootScreen.HairEditor;
			// The design editor gets the current file's engine model and engine view model along
			// with the shared hair editor, so its tools act on the open file.
			DesignEditor = new HairEditor.DesignEditor.ViewModel(resources, currentFileViewModel, globalBus, model,
				currentFileViewModel.model.engine, currentFileViewModel.Engine, HairEditor);
			// The shared hair editor sees the same design editor as this screen.
			HairEditor.DesignEditor = DesignEditor;

			// The base edit mode shortcuts and the gizmo mode keys come first; the gizmo keys come
			// back through SetGizmoMode. Single keys with no modifier are added on top: H, B, T
			// and C pick the hand, brush, retouch and control point tools, and Delete and S act on
			// the selected item. Holding Shift drives the temporary retouch state.
			ShortcutHandler = new ShortcutHandler(CreateBaseShortcutHandlerEditMode())
				.Bind(CreateGizmoModeShortcutHandler(this))
				.Bind(new HotKeyDown(ModifierPattern.NoModifier, UnityEngine.KeyCode.H), SelectHandTool)
				.Bind(new HotKeyDown(ModifierPattern.NoModifier, UnityEngine.KeyCode.B), SelectBrushTool)
				.Bind(new HotKeyDown(ModifierPattern.NoModifier, UnityEngine.KeyCode.T), SelectRetouchTool)
				.Bind(new HotKeyDown(ModifierPattern.NoModifier, UnityEngine.KeyCode.C), SelectControlPointTool)
				.Bind(new HotKeyDown(ModifierPattern.NoModifier, UnityEngine.KeyCode.Delete), DeleteSelectedItem)
				.Bind(new HotKeyDown(ModifierPattern.NoModifier, UnityEngine.KeyCode.S), SmoothSelectedItem)
				.BindState(new HotKey(ModifierPattern.ShiftLoose, UnityEngine.KeyCode.LeftShift), SetRetouchToolTemporarilyEnabled);
		}

		public override void Dispose()
		{
		}

		public override async void Exit(bool popScreen = true, System.Action onExit = null)
		{
			// 新規保存確認ダイアログ
			if (_multiCustomItemSaving != null)
			{
				// A null result ends Exit right here, so the screen is not popped and onExit is
				// never invoked.
				var saveCustomItems = await SaveAsCustomItemDialogViewModel.ConfirmSaveCustomItem(
					Resources,
					CurrentFile.Engine.Context,
					GlobalBus,
					_multiCustomItemSaving,
					Messages.Current.V1.Studio.EditRootScreen.SaveAsCustomItemDialog.TitleQuitHairDesignEditor);
				if (saveCustomItems == null) return;

				// The chosen items are saved with metadata taken from the current file and a
				// thumbnail provider from the bus. The save results feed the newly-saved notice
				// below.
				var saveResults = _multiCustomItemSaving.Save(
					saveCustomItems,
					VRoidCustomItemFileMetaData.CreateWithVRoidFileMetaData(CurrentFile.model.engine.VRoidFileMetaData),
					GlobalBus.CreateThumbnailProvider());
				// 新規保存があったら通知
				await EditRootScreen.NewlySavedCustomItemDialog.NewlySavedCustomItemDialogUtil.NotifyNewlySaved(
					Resources,
					GlobalBus,
					saveResults);
			}

			if (popScreen)
			{
				PopScreen();
			}
			onExit?.Invoke();
		}

		public override void OnScreenActivate()
		{
			base.OnScreenActivate();
			IsActive = true;
			DesignEditor.OnEnterFeature();
		}

		public override void OnScreenDeactivate()
		{
			// The design editor leaves its feature before the base deactivation runs, which is the
			// reverse of the activation order.
			DesignEditor.OnLeaveFeature();
			base.OnScreenDeactivate();
			IsActive = false;
		}

		public void SetGizmoMode(GizmoMode gizmoMode)
		{
			DesignEditor.SetGizmoMode(gizmoMode);
		}


		/// <summary>
		/// Receives whether Shift is held. It only has an effect while the brush tool is current,
		/// so pressing Shift with any other tool changes nothing.
		/// </summary>
		private void SetRetouchToolTemporarilyEnabled(bool value)
		{
			if (DesignEditor.CurrentTool == Tool.Brush)
			{
				DesignEditor.RetouchToolTemporarilyEnabled = value;
			}
		}

		private void SelectHandTool()
		{
			DesignEditor.CurrentTool = Tool.Hand;
		}

		private void SelectBrushTool()
		{
			DesignEditor.CurrentTool = Tool.Brush;
		}

		private void SelectRetouchTool()
		{
			DesignEditor.CurrentTool = Tool.Retouch;
		}

		private void SelectControlPointTool()
		{
			DesignEditor.CurrentTool = Tool.ControlPoint;
		}

		private void DeleteSelectedItem()
		{
			DesignEditor.DeleteSelectedItem();
		}

		private void SmoothSelectedItem()
		{
			DesignEditor.SmoothSelectedItem();
		}
	}
}
