/*
 * Keeps the account icon area in step with the hub connection. It shows the user's name and icon,
 * and builds the account context menu. The constructor subscribes to AccountChanged, and each
 * change resets the login flag, name, icon texture and menu, in that order. Menu items open
 * localized URLs or the settings dialog, then call the optional close callback. Dispose undoes the
 * subscription and frees the icon texture.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using MilaBex.UI;
using MilaBex.UI.Messages;
using MilaBex.UI.View;
using VRoidSDK;
using VRoidSDK.Extension.VRoidApp;
using MilaBex.Studio.HubConnection;
using System.Collections.ObjectModel;
using MilaBex.Studio.AccountIcon.SettingDialog.ViewModel;

namespace MilaBex.Studio.AccountIcon
{
    /// <summary>
    /// The hub connection is taken from the GlobalBus at construction. It is the source of account
    /// changes and of logout.
    /// </summary>
    public class ViewModel : ViewModelBase, IDisposable
    {
        private IHubConnection _hubConnection;

        private volatile bool _disposed;
        private Texture2D _accountIconTexture;
        private string _accountName;

        /// <summary>
        /// The field is replaced rather than cleared whenever the menu is rebuilt. Views should
        /// therefore read it through the property after each change notification.
        /// </summary>
        private ObservableCollection<ContextMenuItemDataObject> _accountMenuItemDataSources = new ObservableCollection<ContextMenuItemDataObject>();

        public string AccountName => _accountName;
        public Texture2D AccountIconTexture => _accountIconTexture;

        /// <summary>
        /// Starts false, so the menu built in the constructor has no log-out entry until an account
        /// event arrives.
        /// </summary>
        public bool IsLoggedIn { get; private set; }

        public ObservableCollection<ContextMenuItemDataObject> AccountMenuItemDataSources => _accountMenuItemDataSources;

        private readonly GlobalBus _globalBus;
        /// <summary>
        /// The subscription made here is removed only in Dispose. Until then the hub connection
        /// holds a reference to this instance.
        /// </summary>
        public ViewModel(GlobalBus globalBus, BindableResources resources) : base(resources)
        {
            _globalBus = globalBus;
            _hubConnection = globalBus.HubConnection;
            _hubConnection.AccountChanged += OnAccountChanged;
            SetupAccountMenuItemDataSources();
        }

        public void Dispose()
        {
            _disposed = true;
            _hubConnection.AccountChanged -= OnAccountChanged;
            UnityEngine.Object.Destroy(_accountIconTexture);
        }

        private void OnAccountChanged(VroidAccount vroidAccount)
        {
            // Must be set before SetupAccountMenuItemDataSources below, because that method reads
            // it to decide whether to add the log-out item.
            IsLoggedIn = vroidAccount != null;
            OnPropertyChanged(nameof(IsLoggedIn));

            SetAccountName(vroidAccount);
            SetAccountIconTexture(vroidAccount);

            SetupAccountMenuItemDataSources();
        }

        /// <summary>
        /// A null account means logged out, and shows the localized guest label instead of the user
        /// name.
        /// </summary>
        private void SetAccountName(VroidAccount vroidAccount)
        {
            if (vroidAccount == null)
            {
                _accountName = Messages.Studio.Scripts.AccountIcon.ViewModel.Guest;
            }
            else
            {
                _accountName = vroidAccount.user_detail.user.name;
            }
            OnPropertyChanged(nameof(AccountName));
        }

        /// <summary>
        /// When an account is present, the icon updates later, when the download completes. When
        /// there is none, the texture is destroyed and cleared at once, and bindings are notified
        /// either way.
        /// </summary>
        private void SetAccountIconTexture(VroidAccount vroidAccount)
        {
            if (vroidAccount != null)
            {
                FetchAccountIcon(vroidAccount.user_detail.user.icon.sq50, (iconTexture) =>
                {
                    _accountIconTexture = iconTexture;
                    OnPropertyChanged(nameof(AccountIconTexture));
                });
            }
            else
            {
                if (_accountIconTexture != null)
                {
                    UnityEngine.Object.Destroy(_accountIconTexture);
                    _accountIconTexture = null;
                }

                OnPropertyChanged(nameof(AccountIconTexture));
            }
        }

        /// <summary>
        /// Downloads the image at the given URL as a texture. The callback runs only when the
        /// request succeeds and yields a non-null texture. On failure nothing is reported, and the
        /// current icon stays as it was.
        /// </summary>
        private void FetchAccountIcon(WebImage webImage, Action<Texture2D> onSucceeded)
        {
            var request = UnityEngine.Networking.UnityWebRequestTexture.GetTexture(webImage.url);
            request.SendWebRequest().completed += _ =>
             {
                 // The using block disposes the request once the completed handler has finished,
                 // whatever the result.
                 using (request)
                 {
                     if (request.result == UnityEngine.Networking.UnityWebRequest.Result.Success)
                     {
                         var iconTexture = UnityEngine.Networking.DownloadHandlerTexture.GetContent(request);
                         if (iconTexture != null)
                         {
                             onSucceeded(iconTexture);
                         }
                     }
                 }
             };
        }

        /// <summary>
        /// Builds seven fixed entries, plus a red log-out entry when logged in. Item texts are read
        /// from the message tables at build time, so a rebuild is needed to show them in another
        /// language.
        /// </summary>
        private void SetupAccountMenuItemDataSources()
        {
            _accountMenuItemDataSources = new ObservableCollection<ContextMenuItemDataObject>();
            _accountMenuItemDataSources.Add(new ContextMenuItemDataObject
            {
                Text = Messages.V1.Studio.AccountIcon.ViewModel.AccountMenuItemDataSources.Settings,
                OnClick = () => OpenSettings(),
            });
            _accountMenuItemDataSources.Add(new ContextMenuItemDataObject
            {
                Text = Messages.V1.Studio.StartScreen.TutorialSelectDialog.ForBeginners,
                OnClick = () => OpenForBeginners(),
            });
            _accountMenuItemDataSources.Add(new ContextMenuItemDataObject
            {
                Text = Messages.V1.Studio.AccountIcon.ViewModel.AccountMenuItemDataSources.ForBetaUsers,
                OnClick = () => OpenForBetaUsers(),
            });
            _accountMenuItemDataSources.Add(new ContextMenuItemDataObject
            {
                Text = Messages.V1.Studio.AccountIcon.ViewModel.AccountMenuItemDataSources.Help,
                OnClick = () => OpenHelp(),
            });
            _accountMenuItemDataSources.Add(new ContextMenuItemDataObject
            {
                Text = Messages.V1.Studio.AccountIcon.ViewModel.AccountMenuItemDataSources.KeyboardShortcut,
                OnClick = () => OpenKeyboardShortcut(),
            });
            _accountMenuItemDataSources.Add(new ContextMenuItemDataObject
            {
                Text = Messages.V1.Studio.AccountIcon.ViewModel.AccountMenuItemDataSources.DownLoadBeta,
                OnClick = () => OpenBetaDownloadPage(),
            });
            _accountMenuItemDataSources.Add(new ContextMenuItemDataObject
            {
                Text = Messages.V1.Studio.AccountIcon.ViewModel.AccountMenuItemDataSources.VRoidHub,
                OnClick = () => OpenVRoidHub(),
            });
            if (IsLoggedIn)
            {
                _accountMenuItemDataSources.Add(new ContextMenuItemDataObject
                {
                    Text = Messages.V1.Studio.AccountIcon.ViewModel.AccountMenuItemDataSources.LogOut,
                    IsRed = true, OnClick = () => LogOut()
                });
            }

            // The notification is needed because a new collection instance has replaced the one
            // the view was bound to.
            OnPropertyChanged(nameof(AccountMenuItemDataSources));
        }

        /// <summary>
        /// The URL is read from Messages.Current at click time, so it follows the active language.
        /// </summary>
        private void OpenForBeginners()
        {
            Application.OpenURL(Messages.Current.V1.Studio.StartScreen.TutorialSelectDialog.UrlForBeginners);
            _onCloseAccountMenu?.Invoke();
        }

        private void OpenForBetaUsers()
        {
            Application.OpenURL(Messages.Current.V1.Studio.StartScreen.TutorialSelectDialog.UrlForBetaUsers);
            _onCloseAccountMenu?.Invoke();
        }

        private void OpenKeyboardShortcut()
        {
            Application.OpenURL(Messages.Current.URL.AboutKeyboardShortcut);
            _onCloseAccountMenu?.Invoke();
        }

        private void OpenBetaDownloadPage()
        {
            Application.OpenURL(Messages.Current.URL.DownloadBeta);
            _onCloseAccountMenu?.Invoke();
        }

        private void OpenHelp()
        {
            Application.OpenURL(Messages.Current.URL.OfficialVersionHelpPage);
            _onCloseAccountMenu?.Invoke();
        }

        private void OpenSettings()
        {
            // Builds a new settings dialog view model from the bus resources and Common3D each
            // time the entry is clicked.
            _globalBus.DialogProvider.Show(new SettingDialogViewModel(_globalBus.Resources,_globalBus.Common3D));
            _onCloseAccountMenu?.Invoke();
        }

        private void OpenVRoidHub()
        {
            Application.OpenURL(Messages.Current.URL.VRoidHub);
            _onCloseAccountMenu?.Invoke();
        }

        private void LogOut()
        {
            // The menu is closed before the logout request is sent.
            _onCloseAccountMenu?.Invoke();
            _hubConnection.Logout();
        }

        public delegate void CloseAccountMenuCallback();
        /// <summary>
        /// Optional. Each menu action invokes it with a null check, so leaving it unset only keeps
        /// the menu open.
        /// </summary>
        public CloseAccountMenuCallback OnCloseAccountMenu { set { _onCloseAccountMenu = value; } get { return _onCloseAccountMenu; } }
        private CloseAccountMenuCallback _onCloseAccountMenu;

        /// <summary>
        /// Rebuilds the menu so its item texts are read again in the new language.
        /// </summary>
        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            SetupAccountMenuItemDataSources();
        }
    }
}
