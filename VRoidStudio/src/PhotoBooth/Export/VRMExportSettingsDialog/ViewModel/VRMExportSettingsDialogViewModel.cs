/*
 * Lets the user edit VRM meta fields before an export. All of these fields are read from and
 * written straight to the shared Vrm0Export object. Each setter writes through and raises change
 * notifications, so that object is the only store of the values, and edits stay in it even after
 * Cancel. The two drop-downs bind to integer indices that are mapped through option collections
 * built in the constructor, so those collections must exist before any index is read. Export
 * copies the current values into a glTF_VRM_Meta and asks for a save path. It then calls the OK
 * callback on the main thread and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using UnityEngine;
using VRM;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.UICulture;
using MilaBex.Studio.Util;
using MilaBex.UI;
using CyveZo.Common;
using CyveZo.Common.SpecificTypes;
using Xamarin.Forms;

namespace VRoidStudio.PhotoBooth.Export.VRMExportSettingsDialog.ViewModel
{
    /// <summary>
    /// VRM エクスポート設定ダイアログのViewModelです。
    /// </summary>
    public sealed class VRMExportSettingsDialogViewModel : DialogViewModelBase
    {
        /// <summary>
        /// ダイアログの表示設定を担うクラスを返します。
        /// </summary>
        public override DataTemplate DialogTemplate { get; } = new DataTemplate(typeof(View.VRMExportSettingsDialogTransform));

        /// <summary>
        /// 言語設定が変更された時のイベントです。
        /// </summary>
        protected override void OnUpdateLanguage()
        {
            // The base handling runs first, then both dictionaries are announced as changed so
            // that bindings read their localized strings again for the new language.
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(CommonDictionary));
            OnPropertyChanged(nameof(Dictionary));
        }
        /// <summary>
        ///  共通語句辞書
        /// </summary>
        public SuffixDictionary CommonDictionary { get; } = new SuffixDictionary("Common");

        /// <summary>
        /// 辞書
        /// </summary>
        public SuffixDictionary Dictionary { get; } = new SuffixDictionary("ExportDialogController");

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="resources">共通リソーステンプレート</param>
        /// <param name="vrm0Export">VRMエクスポート情報</param>
        /// <param name="onOk">OKクリック時</param>
        public VRMExportSettingsDialogViewModel(BindableResources resources, Vrm0Export vrm0Export, Action<glTF_VRM_Meta, string> onOk) : base(resources)
        {
            // Store the export object before anything else, because every Meta property and Export
            // read from and write to it.
            _vrm0Export = vrm0Export;
            _onOk = onOk;
            // The title text is looked up once, here, in the language active at construction.
            Title = Dictionary["DialogTitle"];
            
            // ドロップダウンのアイテムを作成しておく
            var metaAllowedUserNameOptionsSourceTemp = new ObservableCollection<AllowedUserNameOptionData>();
            metaAllowedUserNameOptionsSourceTemp.Add(new AllowedUserNameOptionData(Dictionary["AllowedUserDropDown.OnlyAuthor"], AllowedUser.OnlyAuthor));
            metaAllowedUserNameOptionsSourceTemp.Add(new AllowedUserNameOptionData(Dictionary["AllowedUserDropDown.ExplicitlyLicensedPerson"], AllowedUser.ExplicitlyLicensedPerson));
            metaAllowedUserNameOptionsSourceTemp.Add(new AllowedUserNameOptionData(Dictionary["AllowedUserDropDown.Everyone"], AllowedUser.Everyone));
            MetaAllowedUserNameOptionsSource = metaAllowedUserNameOptionsSourceTemp;
            
            // There are eight license options, indexed 0 to 7 in this order.
            // Redistribution_Prohibited at index 0 matches the fallback value in
            // MetaLicenseNameIndex's setter and the 0 its getter returns when nothing matches.
            var list = new List<LicenseNameOptionData>();
            list.Add(new LicenseNameOptionData(Dictionary["LicenseTypeDropDown.RedistributionProhibited"], LicenseType.Redistribution_Prohibited));
            list.Add(new LicenseNameOptionData(Dictionary["LicenseTypeDropDown.CcBy"], LicenseType.CC_BY));
            list.Add(new LicenseNameOptionData(Dictionary["LicenseTypeDropDown.CcByNc"], LicenseType.CC_BY_NC));
            list.Add(new LicenseNameOptionData(Dictionary["LicenseTypeDropDown.CcBySa"], LicenseType.CC_BY_SA));
            list.Add(new LicenseNameOptionData(Dictionary["LicenseTypeDropDown.CcByNcSa"], LicenseType.CC_BY_NC_SA));
            list.Add(new LicenseNameOptionData(Dictionary["LicenseTypeDropDown.CcByNd"], LicenseType.CC_BY_ND));
            list.Add(new LicenseNameOptionData(Dictionary["LicenseTypeDropDown.CcByNcNd"], LicenseType.CC_BY_NC_ND));
            list.Add(new LicenseNameOptionData(Dictionary["LicenseTypeDropDown.Other"], LicenseType.Other));
            MetaLicenseNameOptionsSource = new ObservableCollection<LicenseNameOptionData>(list);
        }
        
        #region Handling

        /// <summary>
        /// ファイルダイアログを表示し、エクスポートします。
        /// </summary>
        public void Export()
        {
            // The meta gets the values as they stand when Export is called, before the file panel
            // opens, so edits made while the panel is open do not reach this meta.
            var meta = new glTF_VRM_Meta
            {
                title = _vrm0Export.Title,
                author = _vrm0Export.Author,
                contactInformation = _vrm0Export.ContactInformation,
                reference = _vrm0Export.Reference,
                version = _vrm0Export.Version,
                allowedUser = _vrm0Export.AllowedUserName,
                violentUssage = _vrm0Export.ViolentUssageName,
                commercialUssage = _vrm0Export.CommercialUssageName,
                sexualUssage = _vrm0Export.SexualUssageName,
                otherPermissionUrl = _vrm0Export.OtherPermissionUrl,
                licenseType =  _vrm0Export.LicenseName,
                otherLicenseUrl = _vrm0Export.OtherLicenseUrl,
            };

            // The save panel offers a single extension filter, "vrm".
            var extensionFilter = new FileDialogUtil.ExtensionFilter[] { new FileDialogUtil.ExtensionFilter("vrm") };

            // The panel's caption is the translated "Common.Export" text and its suggested file
            // name is the current title. It returns a Task<string>, and the rest of the export
            // runs in the continuation below.
            FileDialogUtil.SaveFilePanel(Translator.Translate("Common.Export"), null, _vrm0Export.Title, extensionFilter)
                .ContinueWith((Task<string> task) =>
                {
                    var path = task.Result;
                    // A null path means the user cancelled the panel. Nothing is exported and the
                    // settings dialog stays open.
                    if (path == null)
                    {
                        // キャンセル
                        return;
                    }
                    // No scheduler is given to ContinueWith, so this continuation may run off the
                    // main thread. Posting moves the callback and the dismissal onto the main
                    // thread.
                    MainThread.Post(() =>
                    {
                        // The callback runs before the dialog is dismissed. It receives the meta
                        // copied at the start of Export and the chosen path.
                        _onOk(meta, path);
                        DismissHandler?.Invoke();
                    });
                });
        }
        
        /// <summary>
        /// キャンセルボタンが押された時に呼ばれます。
        /// </summary>
        public void Cancel()
        {
            // This only closes the dialog. Values already written into _vrm0Export through the
            // setters are not reverted.
            DismissHandler?.Invoke();
        }

        #endregion

        #region Meta Exporter

        /// <summary>
        /// 利用を許可するユーザーの設定の候補を保持します。
        /// </summary>
        public ObservableCollection<AllowedUserNameOptionData> MetaAllowedUserNameOptionsSource { get; }

        /// <summary>
        /// ライセンスタイプのリストを保持します。
        /// </summary>
        public ObservableCollection<LicenseNameOptionData> MetaLicenseNameOptionsSource { get; }
        
        /// <summary>
        /// タイトルのプレビュー値を保持します。
        /// </summary>
        public string MetaTitle
        {
            get => _vrm0Export.Title;
            set
            {
                // Assigning an unchanged value returns early and raises no notifications.
                if (_vrm0Export.Title == value)
                {
                    return;
                }
                _vrm0Export.Title = value;
                OnPropertyChanged(nameof(MetaTitle));
                // The export button depends on Title, so it is notified too. For example, clearing
                // the title to "" makes ExportButtonIsInteractable false.
                OnPropertyChanged(nameof(ExportButtonIsInteractable));
            }
        }

        /// <summary>
        /// 作者のプレビュー値を保持します。
        /// </summary>
        public string MetaAuthor
        {
            get => _vrm0Export.Author;
            set
            {
                if (_vrm0Export.Author == value)
                {
                    return;
                }
                _vrm0Export.Author = value;
                OnPropertyChanged(nameof(MetaAuthor));
                // The button also depends on Author, so clearing the author disables it in the
                // same way.
                OnPropertyChanged(nameof(ExportButtonIsInteractable));
            }
        }

        /// <summary>
        /// 連絡先のプレビュー値を保持します。
        /// </summary>
        public string MetaContactInformation
        {
            get => _vrm0Export.ContactInformation;
            set
            {
                // This setter has no equality check, so assigning the same value still raises a
                // notification.
                _vrm0Export.ContactInformation = value;
                OnPropertyChanged(nameof(MetaContactInformation));
            }
        }

        /// <summary>
        /// 参考資料のプレビュー値を保持します。
        /// </summary>
        public string MetaReference
        {
            get => _vrm0Export.Reference;
            set
            {
                _vrm0Export.Reference = value;
                OnPropertyChanged(nameof(MetaReference));
            }
        }

        /// <summary>
        /// バージョンのプレビュー値を保持します。
        /// </summary>
        public string MetaVersion
        {
            get => _vrm0Export.Version;
            set
            {
                _vrm0Export.Version = value;
                OnPropertyChanged(nameof(MetaVersion));
            }
        }

        /// <summary>
        /// 利用を許可するユーザーの設定のプレビュー値を保持します。
        /// </summary>
        public int MetaAllowedUserNameIndex
        {
            get
            {
                // This is a linear search for the option whose value equals the stored one. For
                // example, Everyone returns 2.
                for (var i = 0; i < MetaAllowedUserNameOptionsSource.Count; i++)
                {
                    if (MetaAllowedUserNameOptionsSource[i].AllowedUserName == _vrm0Export.AllowedUserName)
                    {
                        return i;
                    }
                }
                // When the stored value is not among the options, the drop-down shows index 0 and
                // the stored value is left as it is.
                return 0;
            }
            set
            {
                // Only indices below Count are mapped through the option list.
                if (value < MetaAllowedUserNameOptionsSource.Count)
                {
                    _vrm0Export.AllowedUserName = MetaAllowedUserNameOptionsSource[value].AllowedUserName;
                }
                else
                {
                    Debug.LogWarningFormat("AllowedUserName index is out of range: {0} >= {1}", value, MetaAllowedUserNameOptionsSource.Count);
                    // For example, a value of 3 with three options logs a warning and stores
                    // OnlyAuthor. The getter then reports index 0.
                    _vrm0Export.AllowedUserName = AllowedUser.OnlyAuthor;
                }
                // The notification is raised in both branches, whether or not the value changed.
                OnPropertyChanged(nameof(MetaAllowedUserNameIndex));
            }
        }

        /// <summary>
        /// 暴力表現の設定のプレビュー値を保持します。
        /// </summary>
        public bool MetaViolentUssage
        {
            // Only Allow reads as true. Any other stored value reads as false, and setting false
            // stores Disallow.
            get => _vrm0Export.ViolentUssageName == UssageLicense.Allow;
            set
            {
                _vrm0Export.ViolentUssageName = value ? UssageLicense.Allow : UssageLicense.Disallow;
                OnPropertyChanged(nameof(MetaViolentUssage));
            }
        }

        /// <summary>
        /// 性的表現の設定のプレビュー値を保持します。
        /// </summary>
        public bool MetaSexualUssage
        {
            // This uses the same Allow-or-Disallow mapping as MetaViolentUssage, applied to
            // SexualUssageName.
            get => _vrm0Export.SexualUssageName == UssageLicense.Allow;
            set
            {
                _vrm0Export.SexualUssageName = value ? UssageLicense.Allow : UssageLicense.Disallow;
                OnPropertyChanged(nameof(MetaSexualUssage));
            }
        }

        /// <summary>
        /// 商用利用の設定のプレビュー値を保持します。
        /// </summary>
        public bool MetaCommercialUssage
        {
            // This uses the same mapping again, applied to CommercialUssageName.
            get => _vrm0Export.CommercialUssageName == UssageLicense.Allow;
            set
            {
                _vrm0Export.CommercialUssageName = value ? UssageLicense.Allow : UssageLicense.Disallow;
                OnPropertyChanged(nameof(MetaCommercialUssage));
            }
        }

        /// <summary>
        /// その他の許可情報リンクのプレビュー値を保持します。
        /// </summary>
        public string MetaOtherPermissionUrl
        {
            get => _vrm0Export.OtherPermissionUrl;
            set
            {
                _vrm0Export.OtherPermissionUrl = value;
                OnPropertyChanged(nameof(MetaOtherPermissionUrl));
            }
        }

        /// <summary>
        /// ライセンスタイプのプレビュー値を保持します。
        /// </summary>
        public int MetaLicenseNameIndex
        {
            get
            {
                // This is the same linear search over the eight license options. For example,
                // Other returns 7.
                for (var i = 0; i < MetaLicenseNameOptionsSource.Count; i++)
                {
                    if (MetaLicenseNameOptionsSource[i].LicenseName == _vrm0Export.LicenseName)
                    {
                        return i;
                    }
                }
                return 0;
            }
            set
            {
                // As with the allowed-user index, only indices below Count are mapped through the
                // list.
                if (value < MetaLicenseNameOptionsSource.Count)
                {
                    _vrm0Export.LicenseName = MetaLicenseNameOptionsSource[value].LicenseName;
                }
                else
                {
                    Debug.LogWarningFormat("LicenseName index is out of range: {0} >= {1}", value, MetaLicenseNameOptionsSource.Count);
                    // Out-of-range indices fall back to Redistribution_Prohibited, which is index
                    // 0 in the option list.
                    _vrm0Export.LicenseName = LicenseType.Redistribution_Prohibited;
                }
                OnPropertyChanged(nameof(MetaLicenseNameIndex));
            }
        }

        /// <summary>
        /// ライセンスのリンクのプレビュー値を保持します。
        /// </summary>
        public string MetaOtherLicenseUrl
        {
            get => _vrm0Export.OtherLicenseUrl;
            set
            {
                _vrm0Export.OtherLicenseUrl = value;
                OnPropertyChanged(nameof(MetaOtherLicenseUrl));
            }
        }

        /// <summary>
        /// エクスポートに必要となる情報が入力できているかどうか。
        /// </summary>
        public bool ExportButtonIsInteractable => !string.IsNullOrEmpty(_vrm0Export.Title) && !string.IsNullOrEmpty(_vrm0Export.Author);

        /// <summary>
        /// 利用を許可するユーザーの候補を保持したクラスです。
        /// </summary>
        public sealed class AllowedUserNameOptionData
        {
            /// <summary>
            /// ドロップダウンに表示する文言を保持します。
            /// </summary>
            public string Text { get; }
            /// <summary>
            /// 表示の値を保持します。
            /// </summary>
            public AllowedUser AllowedUserName { get; }

            /// <summary>
            /// インスタンスを初期化します。
            /// </summary>
            /// <param name="text">ドロップダウンに表示する文言</param>
            /// <param name="allowedUserName">表示の値</param>
            public AllowedUserNameOptionData(string text, AllowedUser allowedUserName)
            {
                // Text is the localized label taken from Dictionary when the constructor built the
                // list. The enum value is what gets written to _vrm0Export when this entry is
                // chosen.
                Text = text;
                AllowedUserName = allowedUserName;
            }
        }
        
        /// <summary>
        /// ライセンス種別の候補を保持したクラスです。
        /// </summary>
        public sealed class LicenseNameOptionData
        {
            /// <summary>
            /// ドロップダウンに表示する文言を保持します。
            /// </summary>
            public string Text { get; }
            /// <summary>
            /// 表示の値を保持します。
            /// </summary>
            public LicenseType LicenseName { get; }

            /// <summary>
            /// インスタンスを初期化します。
            /// </summary>
            /// <param name="text">ドロップダウンに表示する文言</param>
            /// <param name="licenseName">表示の値</param>
            public LicenseNameOptionData(string text, LicenseType licenseName)
            {
                // Text is the label shown in the drop-down, and LicenseName is the value stored in
                // _vrm0Export.LicenseName when this entry is selected.
                Text = text;
                LicenseName = licenseName;
            }
        }

        #endregion
        
        #region Private

        /// <summary>
        /// インスタンス化されたときに渡される OKボタンが押された時のコールバック
        /// </summary>
        private readonly Action<glTF_VRM_Meta, string> _onOk;

        /// <summary>
        /// インスタンス化されたときに渡される VRMメタ情報
        /// </summary>
        private readonly Vrm0Export _vrm0Export;

        #endregion
    }
}
