/*
 * Holds the photo capture width and height and the preset list a view binds to, keeping three
 * modes in step: Auto, where a panel's rect drives the size; a fixed preset; and a Custom entry
 * that appears at index 1 once a size is edited by other means. The SelectedIndex setter switches
 * the panel sender and aspect mode for each mode. The resolution setters call Validate before
 * storing a value, which moves to Custom unless isPanelSizeSending or isPresetSizeSending marks
 * the change as coming from the panel or a preset. The list is rebuilt in the new language on each
 * language change.
 */
using System;
using System.Collections.ObjectModel;
using UnityEngine;
using UnityEngine.UI;
using MilaBex.UI;
using MilaBex.UI.Messages;
using VRoidStudio.Application;

namespace VRoidStudio.PhotoBooth
{
    internal class CaptureSizeSetting : BindableBase
    {
        /// <summary>
        /// Non-null only while the Custom entry is in the list; the Is*Selected properties compare
        /// against it by reference.
        /// </summary>
        private ResolutionPresetItem customItem;

        public ObservableCollection<ResolutionPresetItem> ResolutionPresetItems { get; private set; }

        /// <summary>
        /// Vertical over horizontal here and the inverse below: for 1920 by 1080, WidthRatio is
        /// 0.5625 and HeightRatio about 1.778.
        /// </summary>
        public float WidthRatio => (float)VerticalResolution / (float)HorizontalResolution;

        public float HeightRatio => (float)HorizontalResolution / (float)VerticalResolution;

        /// <summary>
        /// Rebuilt along with the list in InitResolutionPresetItems, so it always refers to the
        /// instance in the current list and IndexOf can find it.
        /// </summary>
        ResolutionPresetItem vroidHubResolutionPresetItem = new ResolutionPresetItem(MessagesMap.Current["GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.CapturePreset_VRoidHub"], new Vector2(1200, 1600));

        /// <summary>
        /// Both start at 1 because the setters reject values below 1 and the ratio properties
        /// divide by them.
        /// </summary>
        int horizontalResolution = 1;
        int verticalResolution = 1;
        bool interactable = true;

        public CaptureSizeSetting()
        {
            // The list must exist before SelectedIndex is set, since the setter reads it; index 0
            // selects Auto while no panel sender is attached yet.
            InitResolutionPresetItems();

            SelectedIndex = 0;

            // Only a weak reference reaches the static event, so the subscription does not keep
            // this object alive.
            RegisterOnLanguageChange(new WeakReference<CaptureSizeSetting>(this));
        }

        private static void RegisterOnLanguageChange(WeakReference<CaptureSizeSetting> weakSelf)
        {
            // Declared as null first so the lambda can name itself and unsubscribe; that happens
            // on the first language change after this object has been collected.
            Action handler = null;
            handler = () =>
            {
                if (!weakSelf.TryGetTarget(out var self))
                {
                    MilaBex.UI.Messages.Messages.OnMessagesLanguageChange -= handler;
                    return;
                }

                self.InitResolutionPresetItems();
            };
            MilaBex.UI.Messages.Messages.OnMessagesLanguageChange += handler;
        }

        private void InitResolutionPresetItems()
        {
            vroidHubResolutionPresetItem = new ResolutionPresetItem(MessagesMap.Current["GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.CapturePreset_VRoidHub"], new Vector2(1200, 1600));
            // A new collection replaces the old one instead of renaming entries, and the
            // notification hands bindings the new instance; SelectedIndex is left as it was.
            var items = new ObservableCollection<ResolutionPresetItem>();
            // Auto is always index 0 with a zero size; IsAutoSelected depends on that position.
            items.Add(new ResolutionPresetItem(MessagesMap.Current["GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.CapturePreset_Auto"], Vector2.zero));
            items.Add(new ResolutionPresetItem(MessagesMap.Current["GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.CapturePreset_XGA"], new Vector2(1024, 768)));
            items.Add(new ResolutionPresetItem(MessagesMap.Current["GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.CapturePreset_HD"], new Vector2(1280, 720)));
            items.Add(new ResolutionPresetItem(MessagesMap.Current["GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.CapturePreset_Square"], new Vector2(1080, 1080)));
            items.Add(new ResolutionPresetItem(MessagesMap.Current["GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.CapturePreset_FWXGA"], new Vector2(1366, 768)));
            items.Add(vroidHubResolutionPresetItem);
            items.Add(new ResolutionPresetItem(MessagesMap.Current["GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.CapturePreset_FullHD"], new Vector2(1920, 1080)));
            items.Add(new ResolutionPresetItem(MessagesMap.Current["GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.CapturePreset_WQHD"], new Vector2(2560, 1440)));
            items.Add(new ResolutionPresetItem(MessagesMap.Current["GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.CapturePreset_4k"], new Vector2(3840, 2160)));
            items.Add(new ResolutionPresetItem(MessagesMap.Current["GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.CapturePreset_Photo"], new Vector2(3840, 2560)));
            items.Add(new ResolutionPresetItem(MessagesMap.Current["GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.CapturePreset_8k"], new Vector2(7680, 4320)));
            // A Custom entry is made again in the new language at index 1, so the selected index
            // still names the same entry in the replaced list.
            if (customItem != null)
            {
                customItem = new ResolutionPresetItem(Messages.Current.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.CapturePreset_Custom, customItem.resolutionSize);
                items.Insert(1, customItem);
            }
            ResolutionPresetItems = items;
            OnPropertyChanged(nameof(ResolutionPresetItems));
        }

        public bool IsAutoSelected => SelectedIndex == 0;
        public bool IsCustomSelected
        {
            get
            {
                // Compares the entry at SelectedIndex with customItem by reference.
                if (customItem == null) return false;
                if (ResolutionPresetItems[SelectedIndex] == customItem)
                    return true;
                return false;
            }
        }

        public bool IsPresetSelected
        {
            get
            {
                // Index 1 is the Custom entry only while it exists; otherwise it is the first
                // fixed preset, so every index above 0 counts.
                if (SelectedIndex == 1 && customItem != null) return false;
                if (SelectedIndex > 0) return true;
                return false;
            }
        }

        void SelectCustomItem()
        {
            if(customItem == null)
            {
                var name = Messages.Current.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.CapturePreset_Custom;
                // The Custom entry keeps the resolution current when it is made; when Validate
                // calls this, that is the size before the incoming value is stored.
                customItem = new ResolutionPresetItem(name, new Vector2(HorizontalResolution, VerticalResolution));
                ResolutionPresetItems.Insert(1, customItem);
            }
            // Setting the index runs the Custom branch of the setter, because IsPresetSelected is
            // false for index 1 while customItem exists.
            SelectedIndex = ResolutionPresetItems.IndexOf(customItem);
            OnPropertyChanged(nameof(ResolutionPresetItems));
        }
        void RemoveCustomItem()
        {
            if (customItem == null) return;
            // Removing shifts every later entry down by one; the preset branch of SelectedIndex
            // adjusts its index for this.
            ResolutionPresetItems.Remove(customItem);
            customItem = null;
            OnPropertyChanged(nameof(ResolutionPresetItems));
        }

        PanelSizeSender panelSizeSender;

        public PanelSizeSender PanelSizeSender
        {
            get => panelSizeSender;
            set
            {
                // The rect handler is hooked only when a sender is set while none is held, so
                // setting another sender over an existing one adds no handler; setting null and
                // then a sender hooks it again.
                if (value != null && panelSizeSender == null)
                {
                    InitializePanelSizeSender(value);
                }
                panelSizeSender = value;
                OnPropertyChanged(nameof(PanelSizeSender));
            }
        }

        void InitializePanelSizeSender(PanelSizeSender panelSize)
        {
            panelSize.rectChanged += rect =>
            {
                // Changes are dropped while the setting is not interactable or the sender that
                // raised them is disabled.
                if (!Interactable || !panelSize.enabled)
                {
                    return;
                }
                if (PanelSizeSender == null || PanelSizeSender.IsDestroyed()) return;

                // Outside Auto the panel no longer drives the size, so the sender is switched off
                // here too.
                if (!IsAutoSelected)
                {
                    isPanelSizeSending = false;
                    PanelSizeSender.Disable();
                    return;
                };

                // Sizes that are not finite or not above float.Epsilon in either axis are logged
                // and skipped.
                if (float.IsNaN(rect.width) || float.IsNaN(rect.height) ||
                    float.IsInfinity(rect.width) || float.IsInfinity(rect.height) ||
                    rect.width < float.Epsilon || rect.height < float.Epsilon)
                {
                    Debug.LogFormat( "CaptureSizeSettings: Ignored calculating rect size: width={0} height={1}", rect.width, rect.height);
                    return;
                }
                AspectMode = AspectRatioFitter.AspectMode.None;
                PanelSizeSender.Enable();
                // Truncated toward zero and raised to at least 1 so the resolution setters accept
                // them: a rect of 800.7 by 0.5 gives 800 by 1.
                int width = Mathf.Max(1, (int)rect.width);
                int height = Mathf.Max(1, (int)rect.height);
                // Set just before the resolution setters, so that Validate treats these changes as
                // panel driven and does not switch to Custom; no early return leaves it set.
                isPanelSizeSending = true;
                HorizontalResolution = width;
                VerticalResolution = height;
                isPanelSizeSending = false;
            };
        }

        AspectRatioFitter.AspectMode aspectMode;
        public AspectRatioFitter.AspectMode AspectMode
        {
            get => aspectMode;
            set
            {
                aspectMode = value;
                OnPropertyChanged(nameof(AspectMode));
            }
        }

        int selectedIndex;

        bool isPanelSizeSending = false;
        bool isPresetSizeSending = false;

        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                // Stored first because the Is*Selected properties read it; each branch sends its
                // own SelectedIndex notification.
                selectedIndex = value;

                if (IsAutoSelected)
                {
                    if (PanelSizeSender != null && !PanelSizeSender.IsDestroyed())
                    {
                        PanelSizeSender.Enable();
                    }
                    // In Auto the panel drives the size, so no aspect fitting is applied, and
                    // Custom is removed so it never survives a return to Auto.
                    AspectMode = AspectRatioFitter.AspectMode.None;
                    RemoveCustomItem();
                    OnPropertyChanged("SelectedIndex");
                }
                else if (IsPresetSelected)
                {
                    if (PanelSizeSender != null && !PanelSizeSender.IsDestroyed())
                    {
                        PanelSizeSender.Disable();
                    }

                    if (customItem != null)
                    {
                        RemoveCustomItem();
                        // The index was chosen in a list that still held Custom at position 1, so
                        // later entries move down one after removal: choosing HD at index 3 of
                        // Auto, Custom, XGA, HD leaves index 2, which is HD again.
                        if (selectedIndex > 1)
                        {
                            selectedIndex -= 1;
                        }
                    }
                    // The flag tells Validate these two writes come from the preset, so it does
                    // not switch to Custom; SelectedResolution is read after the index adjustment.
                    isPresetSizeSending = true;
                    AspectMode = AspectRatioFitter.AspectMode.FitInParent;
                    HorizontalResolution = (int)SelectedResolution.x;
                    VerticalResolution = (int)SelectedResolution.y;
                    isPresetSizeSending = false;

                    OnPropertyChanged("SelectedIndex");
                }
                else if (IsCustomSelected)
                {
                    if (PanelSizeSender != null && !PanelSizeSender.IsDestroyed())
                    {
                        PanelSizeSender.Disable();
                    }
                    // Custom keeps the current size; only the panel sender and aspect mode change.
                    AspectMode = AspectRatioFitter.AspectMode.FitInParent;

                    OnPropertyChanged("SelectedIndex");
                }
            }
        }

        public void SelectVRoidHubResolutionPresetItem()
        {
            SelectedIndex = ResolutionPresetItems.IndexOf(vroidHubResolutionPresetItem);
        }

        /// <summary>
        /// Throws if SelectedIndex is out of range.
        /// </summary>
        public Vector2 SelectedResolution => ResolutionPresetItems[SelectedIndex].resolutionSize;

        public int HorizontalResolution
        {
            get => horizontalResolution;
            set
            {
                // Values below 1 are logged and dropped, and an unchanged value returns before
                // Validate, so neither can switch the mode to Custom.
                if (value < 1)
                {
                    Debug.LogWarningFormat("CaptureSizeSettings: Invalid horizontal resolution: {0}", value);
                    return;
                }
                if (value == horizontalResolution) return;
                // Validate runs before the field is updated, so a Custom entry it creates records
                // the prior size: setting 1000 here, outside the panel handler, while Auto shows
                // 1280 by 720 adds Custom at 1280 by 720, selects it, then stores 1000.
                Validate();
                horizontalResolution = value;
                OnPropertyChanged("HorizontalResolution");
                OnPropertyChanged("WidthRatio");
                OnPropertyChanged("HeightRatio");
            }
        }

        public int VerticalResolution
        {
            get => verticalResolution;
            set
            {
                if (value < 1)
                {
                    Debug.LogWarningFormat("CaptureSizeSettings: Invalid vertical resolution: {0}", value);
                    return;
                }
                if (value == verticalResolution) return;
                // Same order as HorizontalResolution: Validate first, then the field and the three
                // notifications.
                Validate();
                verticalResolution = value;
                OnPropertyChanged("VerticalResolution");
                OnPropertyChanged("WidthRatio");
                OnPropertyChanged("HeightRatio");
            }
        }

        void Validate()
        {
            // Nothing happens until a panel sender is attached, so size changes made before that
            // never create a Custom entry.
            if (PanelSizeSender == null) return;
            // Custom is selected but the sender was enabled again: turn it off and reselect the
            // same Custom entry.
            if (IsCustomSelected && PanelSizeSender.enabled)
            {
                PanelSizeSender.Disable();
                SelectCustomItem();
                return;
            }

            // In Auto, any size change not made by the panel handler counts as a manual edit and
            // moves to Custom.
            if (IsAutoSelected && !isPanelSizeSending)
            {
                PanelSizeSender.Disable();
                SelectCustomItem();
                return;
            }

            // With a preset selected, a change from neither the panel handler nor the preset
            // branch also counts as manual.
            if (IsPresetSelected && !isPanelSizeSending && !isPresetSizeSending)
            {
                PanelSizeSender.Disable();
                SelectCustomItem();
                return;
            }
        }

        public bool Interactable
        {
            get => interactable;
            set
            {
                // While false, the rect handler ignores panel size changes.
                interactable = value;
                OnPropertyChanged("Interactable");
                OnPropertyChanged("Interactable");
            }
        }
    }
}
