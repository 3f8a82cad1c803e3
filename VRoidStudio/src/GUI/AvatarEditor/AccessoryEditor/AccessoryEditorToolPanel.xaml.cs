/*
 * Lists accessory instances, opens a right-click context menu of rename, lock, hide, duplicate and
 * remove actions, and shows a popup template selector for adding accessories. A right-click or
 * icon click stores the clicked row's position among its siblings in _selectedIndex. Each action
 * copies that index into the view model's SelectedIndex, runs the matching view-model command,
 * closes the context menu, and for lock, hide and duplicate restores the earlier selection. The
 * context menu and the selector screen each push a layer on Popup when shown and pop it when
 * closed, so shows and closes must pair.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Mux.Markup;
using Mux.Markup.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MilaBex.Studio.AccessoryEditor;
using MilaBex.Studio.AccessoryEditor.InstanceItem.ViewModel;
using MilaBex.Studio.EditRootScreen;
using MilaBex.Studio.View;
using MilaBex.UI;
using MilaBex.UI.Messages;
using MilaBex.UI.View;
using Color = UnityEngine.Color;
using ViewModel = MilaBex.Studio.AccessoryEditor.ViewModel;
using RootViewModel = MilaBex.Studio.EditRootScreen.ViewModel;
using Transform = UnityEngine.Transform;

namespace VRoidStudio.GUI.AvatarEditor.AccessoryEditor
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public sealed partial class AccessoryEditorToolPanel : TranslatableRectTransform, IContextMenuOpenable
	{
		/// <summary>
		/// Two-way bindable property defaulting to LeftUp, exposed through FixedDirection.
		/// </summary>
		public static readonly BindableProperty FixedDirectionProperty = BindableProperty.Create(
			"FixedDirection",
			typeof(IContextMenuOpenable.OpenDirection),
			typeof(AccessoryEditorToolPanel),
			IContextMenuOpenable.OpenDirection.LeftUp,
			BindingMode.TwoWay
		);

		/// <summary>
		/// Defaults to null, but OpenContextMenu, CloseContextMenu, SetupScreen and
		/// OnClickScreenOutside all dereference Popup, so it must be bound before any menu or
		/// screen is shown.
		/// </summary>
		public static readonly BindableProperty PopupProperty = BindableProperty.Create(
			"Popup",
			typeof(IPopupProvider),
			typeof(AccessoryEditorToolPanel),
			null,
			BindingMode.OneWay
		);

		/// <summary>
		/// Sibling position of the last right-clicked or icon-clicked row, or -1 when the clicked
		/// transform was not found among its parent's children.
		/// </summary>
		private int _selectedIndex;

		/// <summary>
		/// Non-null only while the selector popup is shown; SetupScreen uses it to avoid opening a
		/// second screen.
		/// </summary>
		private PopupAccessorySelectorScreen _screen;

		/// <summary>
		/// Raises change notifications for every localized string property so bindings re-read them
		/// from Messages.Current after the language changes.
		/// </summary>
		protected override void TextPropertyChange()
		{
			this.OnPropertyChanged("AddAccessory");
			this.OnPropertyChanged("AddAccessoryButton");
			this.OnPropertyChanged("AccessoryList");
			this.OnPropertyChanged("NoAccessories");
		}

		public string AddAccessory =>
			Messages.Current.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorToolPanel.AddAccessory;

		public string AddAccessoryButton =>
			Messages.Current.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorToolPanel.AddAccessoryButton;

		public string AccessoryList =>
			Messages.Current.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorToolPanel.AccessoryList;

		public string NoAccessories =>
			Messages.Current.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorToolPanel.NoAccessories;

		public Action<BaseEventData> OnPointerClickEvent { get; }

		public ObservableCollection<ContextMenuItemDataObject> ContextMenuItemDataSources { get; set; } =
			new ObservableCollection<ContextMenuItemDataObject>();

		public ContextMenuOpenEvent OnOpenContextMenu { get; } = new ContextMenuOpenEvent();

		public AccessoryEditorToolPanel()
		{
			InitializeComponent();
			
			// Assigned here because the property is get-only.
			OnPointerClickEvent = OnClickContextMenuOpen;
		}

		protected override void AwakeInMainThread()
		{
			base.AwakeInMainThread();
		}

		/// <summary>
		/// Rebuilt on every open so the enabled states match the row in _selectedIndex; the order
		/// of the Add calls is the order of the menu entries. Duplicate is disabled when
		/// IsMaxRightClickedInstance returns true, and remove is enabled only when
		/// IsInstanceEditableByClickIndex allows it.
		/// </summary>
		private void SetupContextMenuItemDataSources()
		{
			ContextMenuItemDataSources.Clear();

			var rename = new ContextMenuItemDataObject
			{
				Text = Messages.Current.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorToolPanel.Rename,
			};
			rename.OnClick += OnClickRename;
			ContextMenuItemDataSources.Add(rename);

			var changeEditability = new ContextMenuItemDataObject
			{
				Text = Messages.Current.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorToolPanel.Lock,
			};
			changeEditability.OnClick += OnClickEditability;
			ContextMenuItemDataSources.Add(changeEditability);

			var changeVisibility = new ContextMenuItemDataObject
			{
				Text = Messages.Current.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorToolPanel.Hide,
			};
			changeVisibility.OnClick += OnClickVisibility;
			ContextMenuItemDataSources.Add(changeVisibility);

			var duplicate = new ContextMenuItemDataObject
			{
				Text = Messages.Current.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorToolPanel.Duplicate,
			};
			duplicate.OnClick += OnClickDuplicate;
			duplicate.Interactable =
				((RootViewModel)BindingContext).AccessoryEditor.IsMaxRightClickedInstance(_selectedIndex) == false;
			ContextMenuItemDataSources.Add(duplicate);

			var remove = new ContextMenuItemDataObject
			{
				Text = Messages.Current.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorToolPanel.Remove,
				IsRed = true,
			};
			remove.OnClick += OnClickRemove;
			remove.Interactable =
				((RootViewModel)BindingContext).AccessoryEditor.IsInstanceEditableByClickIndex(_selectedIndex);
			ContextMenuItemDataSources.Add(remove);

			OnPropertyChanged("ContextMenuItemDataSources");
		}

		public event UnityAction<Vector2> OnOpenContextMenuEvent
		{
			// Send dispatches the listener change to the main thread synchronously, so subscribing
			// from another thread still updates the UnityEvent on the main thread.
			add => Mux.Forms.mainThread.Send(_ => { OnOpenContextMenu.AddListener(value); }, null);
			remove => Mux.Forms.mainThread.Send(_ => { OnOpenContextMenu.RemoveListener(value); }, null);
		}

		public void OpenContextMenu(Vector2 screenPosition)
		{
			// An open menu is left as is, so a second right-click does not push another popup
			// layer.
			if (_contextMenuTransform.IsVisible)
			{
				return;
			}

			SetupContextMenuItemDataSources();

			_contextMenuTransform.IsVisible = true;
			// PushLayer supplies the sorting order and registers OnClickContextMenuOutside as the
			// handler for clicks outside the menu.
			_contextMenuTransform.SortingOrder = Popup.PushLayer(OnClickContextMenuOutside);
			OnOpenContextMenu?.Invoke(screenPosition);
		}

		public void CloseContextMenu()
		{
			// Pops a layer whether or not one is open; the action handlers check IsVisible before
			// calling.
			Popup.PopLayer();
			_contextMenuTransform.IsVisible = false;

			ClearSelectedTemplate();
		}

		private void OnClickContextMenuOutside()
		{
			CloseContextMenu();
		}

		private void OnClickContextMenuOpen(BaseEventData data)
		{
			var pointer = (PointerEventData)data;
			if (pointer.button == PointerEventData.InputButton.Right)
			{
				SetIndexWhenRightClick(pointer);

				var mousePosition = Input.mousePosition;
				// Input.mousePosition counts y from the bottom of the screen, so a click at y = 40
				// opens the menu at y = 150, leaving room below it.
				var height = Mathf.Max(mousePosition.y, 150);
				mousePosition.Set(mousePosition.x, height, mousePosition.z);
				OpenContextMenu(mousePosition);
			}
		}

		/// <summary>
		/// Compares instance IDs against each child of the parent and returns the first match's
		/// position, or -1 if none matches; transform.parent must not be null.
		/// </summary>
		private int GetIndex(Transform transform)
		{
			var clickedId = transform.GetInstanceID();
			var index = -1;
			for (int i = 0; i < transform.parent.childCount; i++)
			{
				var id = transform.parent.GetChild(i).GetInstanceID();
				if (clickedId == id)
				{
					index = i;
					break;
				}
			}

			return index;
		}

		private void SetIndexWhenRightClick(PointerEventData pointer)
		{
			// First throws InvalidOperationException if the clicked object has no
			// VRoidStudioPointerEventEmitter component.
			var instanceItem = pointer.pointerClick
				.GetComponents<Component>()
				.First(x => x is VRoidStudioPointerEventEmitter)
				.transform;
			_selectedIndex = GetIndex(instanceItem);
		}

		private void SetIndexWhenIconClick(PointerEventData pointer)
		{
			// An icon click takes the row from the nearest Toggle at or above the clicked object.
			var instanceItem = pointer.pointerClick.GetComponentInParent<UnityEngine.UI.Toggle>().transform;
			_selectedIndex = GetIndex(instanceItem);
		}

		/// <summary>
		/// Returns the earlier SelectedIndex so callers can put it back through DeselectIndex.
		/// </summary>
		private int SelectIndex()
		{
			ViewModel accessoryEditor = ((RootViewModel)BindingContext).AccessoryEditor;
			var oldIndex = accessoryEditor.SelectedIndex;
			accessoryEditor.SelectedIndex = _selectedIndex;
			return oldIndex;
		}

		private void DeselectIndex(int oldIndex)
		{
			// -1 means nothing was selected before, so there is nothing to restore.
			if (oldIndex == -1)
			{
				return;
			}

			((RootViewModel)BindingContext).AccessoryEditor.SelectedIndex = oldIndex;
		}

		private void OnAddTemplateButtonClicked()
		{
			((RootViewModel)BindingContext).AccessoryEditor.AddSelectedTemplate();
		}

		private void OnClickAddAccessoryContextMenu()
		{
			SetupScreen();
		}

		private void ClearSelectedTemplate()
		{
			((RootViewModel)BindingContext).AccessoryEditor.SelectedTemplate = null;
		}

		private void SetupScreen()
		{
			if (_screen != null)
			{
				return;
			}

			// The screen is positioned through its X and Y Sized values against its parent,
			// _addAccessoryContextMenu.
			_screen = new PopupAccessorySelectorScreen();

			var clickButtonWorldPosition = new Vector3[4];
			((UnityEngine.RectTransform)_addAccessoryContextMenu.Body.transform).GetWorldCorners(clickButtonWorldPosition);

			_screen.X = new Sized { Anchor = 1, Pivot = -0.1f, SizeDelta = 0 };
			_screen.Y = new Sized { Anchor = 1, Pivot = 0.9f, SizeDelta = 0 };

			// A click outside the screen calls OnClickScreenOutside, which pops this layer and
			// destroys the screen.
			_screen.SortingOrder = Popup.PushLayer(OnClickScreenOutside);

			ClearSelectedTemplate();
			_addAccessoryContextMenu.Add(_screen);
			// Moves EventSystem focus to the new popup.
			EventSystem.current.SetSelectedGameObject(_screen.Body.gameObject);
		}

		private void OnClickScreenOutside()
		{
			// The null check makes repeated outside clicks harmless once the screen is gone.
			if (_screen == null)
			{
				return;
			}

			Popup.PopLayer();

			_screen.Destroy();
			_screen = null;
		}

		/// <summary>
		/// Unlike lock, hide and duplicate, rename leaves the clicked row selected.
		/// </summary>
		private void OnClickRename()
		{
			SelectIndex();

			((RootViewModel)BindingContext).AccessoryEditor.RenameSelectedInstance();

			if (_contextMenuTransform.IsVisible)
			{
				CloseContextMenu();
			}
		}

		/// <summary>
		/// The icon-click overloads first find the row from the Toggle, then run the same logic the
		/// context menu entry calls through the parameterless overload.
		/// </summary>
		private void OnClickEditability(BaseEventData data)
		{
			SetIndexWhenIconClick((PointerEventData)data);
			OnClickEditability();
		}

		private void OnClickEditability()
		{
			var oldIndex = SelectIndex();

			((RootViewModel)BindingContext).AccessoryEditor.SwitchSelectedInstanceEditability();

			if (_contextMenuTransform.IsVisible)
			{
				CloseContextMenu();
			}

			DeselectIndex(oldIndex);
		}

		private void OnClickVisibility(BaseEventData data)
		{
			SetIndexWhenIconClick((PointerEventData)data);
			OnClickVisibility();
		}

		private void OnClickVisibility()
		{
			var oldIndex = SelectIndex();

			((RootViewModel)BindingContext).AccessoryEditor.SwitchSelectedInstanceVisibility();

			if (_contextMenuTransform.IsVisible)
			{
				CloseContextMenu();
			}

			DeselectIndex(oldIndex);
		}

		private void OnClickDuplicate()
		{
			var oldIndex = SelectIndex();

			((RootViewModel)BindingContext).AccessoryEditor.DuplicateSelectedInstance();

			if (_contextMenuTransform.IsVisible)
			{
				CloseContextMenu();
			}

			DeselectIndex(oldIndex);
		}

		private void OnClickRemove()
		{
			// The earlier selection is passed to RemoveSelectedInstance and is not restored
			// afterwards.
			var oldIndex = SelectIndex();

			((RootViewModel)BindingContext).AccessoryEditor.RemoveSelectedInstance(oldIndex);

			if (_contextMenuTransform.IsVisible)
			{
				CloseContextMenu();
			}
		}

		/// <summary>
		/// Typed wrapper over FixedDirectionProperty.
		/// </summary>
		public IContextMenuOpenable.OpenDirection FixedDirection
		{
			get { return (IContextMenuOpenable.OpenDirection)GetValue(FixedDirectionProperty); }
			set { SetValue(FixedDirectionProperty, value); }
		}

		public IPopupProvider Popup
		{
			get { return (IPopupProvider)GetValue(PopupProperty); }
			set { SetValue(PopupProperty, value); }
		}
	}
}
