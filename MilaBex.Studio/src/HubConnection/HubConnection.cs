/*
 * Manages sign-in to the hub service and PlayFab. It first tries a non-interactive login with the
 * existing account, then falls back to a browser login that waits for an authorization code, and
 * it can also retry silently in the background. It also picks the dialog to show after API or
 * PlayFab errors. Each public login call writes a fresh Guid into _loginAuthorizationGuid, and
 * each asynchronous callback compares its captured Guid with that field, so a newer login or a
 * Logout (which sets it to null) makes older flows stop. The current account reaches subscribers
 * through AccountChanged, and any non-null account assigned is written to storage through
 * DisconnectedAccount.
 */
using System;
using System.Threading.Tasks;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using VRoid.App.Login;
using VRoid.App.PlayFab;
using MilaBex.Studio.Dialog;
using MilaBex.Studio.HubConnection.AuthorizationCodeInputDialog.ViewModel;
using MilaBex.Studio.HubConnection.LoginDialog.ViewModel;
using MilaBex.Studio.HubConnection.LoginFailedDialog.ViewModel;
using MilaBex.Studio.HubConnection.MinimumSupportedVersionUpdatedDialog.ViewModel;
using MilaBex.Studio.HubConnection.RequestRetryDialog.ViewModel;
using MilaBex.UI;
using CyveZo.Common;
using VRoidSDK;
using VRoidSDK.Extension.VRoidApp;
using VRoidSDK.OAuth;

namespace MilaBex.Studio.HubConnection
{
    public sealed class HubConnection : IHubConnection
    {
        private const string LogPrefix = "<color=cyan>[HubConnection]</color> ";
        private readonly IDialogProvider _dialogProvider;
        private readonly SDKConfiguration _sdkConfiguration;

        private readonly BindableResources _resources;

        /// <summary>
        /// Stored copy of the last account, kept under Unity's persistentDataPath; it seeds Account
        /// in the constructor and again after every disconnect.
        /// </summary>
        private readonly DisconnectedAccount _disconnectedAccount = new DisconnectedAccount(Application.persistentDataPath);

        /// <summary>
        /// Backing delegate for AccountChanged, kept separate so the add accessor can replay the
        /// current account.
        /// </summary>
        private Action<VroidAccount> _accountChanged;

        /// <summary>
        /// Last value assigned through Account; it may be a stored account with no live
        /// authorization, which is why IsLoggedIn checks more than this.
        /// </summary>
        private VroidAccount _account;

        /// <summary>
        /// Token of the one login flow currently allowed to act; null after Logout or before any
        /// login.
        /// </summary>
        private Guid? _loginAuthorizationGuid;

        /// <summary>
        /// Pending browser flow that waits for an authorization code; non-null only from a non-null
        /// AuthorizeWithoutExistAccount result until a browser callback or the code dialog calls
        /// DestroyBrowserAuthorize.
        /// </summary>
        private BrowserAuthorize _browserAuthorize;

        /// <summary>
        /// Subscribing calls the new handler at once with the current account, so late subscribers
        /// see the state without waiting for a change; null handlers are ignored.
        /// </summary>
        public event Action<VroidAccount> AccountChanged
        {
            add
            {
                if (value == null)
                {
                    return;
                }

                _accountChanged += value;
                value(_account);
            }
            remove { _accountChanged -= value; }
        }

        /// <summary>
        /// Setter only. Assigning writes a non-null account to storage, logs it, and then notifies
        /// every subscriber, even for null or an unchanged value.
        /// </summary>
        private VroidAccount Account
        {
            set
            {
                _account = value;

                if (value == null)
                {
                    Debug.Log($"{LogPrefix}Current account is null");
                }
                else
                {
                    _disconnectedAccount.Save(value);
                    Debug.LogFormat(
                        "{0}Current account is {{ id: \"{1}\", name: \"{2}\" }}.",
                        LogPrefix,
                        value.user_detail.user.id,
                        value.user_detail.user.name
                    );
                }

                // Subscribers run after _account is updated, so IsLoggedIn read inside a handler
                // already reflects the new account.
                _accountChanged?.Invoke(value);
            }
        }

        public HubConnection(
            BindableResources resources,
            SDKConfiguration sdkConfiguration,
            IDialogProvider dialogProvider
        )
        {
            _dialogProvider = dialogProvider;
            _sdkConfiguration = sdkConfiguration;
            _resources = resources;

            // This runs before anyone can subscribe, so no handler fires here; the first
            // subscriber gets this value through the add accessor.
            Account = _disconnectedAccount.ReadAsVroidAccount();
        }

        /// <summary>
        /// Public entry point: replacing the token makes every callback of an earlier flow abort,
        /// then the non-interactive attempt starts.
        /// </summary>
        public void Login(Action onSuccess = null)
        {
            var guid = Guid.NewGuid();
            _loginAuthorizationGuid = guid;
            Login(guid, onSuccess);
        }

        /// <summary>
        /// Re-entry point for retry dialogs, which pass the original guid; if another flow or
        /// Logout took over meanwhile, the retry ends here before any request is made.
        /// </summary>
        private void Login(Guid guid, Action onSuccess = null)
        {
            if (_loginAuthorizationGuid != guid)
            {
                Debug.LogFormat("{0}{1}: Aborted. next={2}", LogPrefix, guid, _loginAuthorizationGuid);
                return;
            }

            Debug.LogFormat("{0}{1}: Start login flow.", LogPrefix, guid);
            // Four callbacks follow, labelled by their log messages as success, version too old,
            // authorization failure and preparation failure.
            AuthorizeJob.AuthorizeWithExistAccount(
                (authorizeType, _, vroidAccount) =>
                {
                    if (_loginAuthorizationGuid != guid)
                    {
                        Debug.LogFormat("{0}{1}: Aborted. next={2}", LogPrefix, guid, _loginAuthorizationGuid);
                        // Only a null token triggers cleanup; a different non-null token means a
                        // newer flow owns the connection and must not be disturbed.
                        if (_loginAuthorizationGuid == null)
                        {
                            // ログイン処理を開始した後、ログアウトされた可能性があります。
                            // 未認可の状態になおしてください。
                            DisconnectAccount();
                        }

                        return;
                    }

                    Debug.LogFormat("{0}{1}: Non-interactive login succeeded.", LogPrefix, guid);
                    Account = vroidAccount;
                    onSuccess?.Invoke();
                },
                (authorizeType) =>
                {
                    if (_loginAuthorizationGuid != guid)
                    {
                        Debug.LogFormat("{0}{1}: Aborted. next={2}", LogPrefix, guid, _loginAuthorizationGuid);
                        return;
                    }

                    Debug.LogFormat(
                        "{0}{1}: Non-interactive request failed. The application version {2} is too old.",
                        LogPrefix,
                        guid,
                        Application.version
                    );
                    ShowUpdateRequiredDialog();
                },
                (authorizeType, failure) =>
                {
                    if (_loginAuthorizationGuid != guid)
                    {
                        Debug.LogFormat("{0}{1}: Aborted. next={2}", LogPrefix, guid, _loginAuthorizationGuid);
                        return;
                    }

                    // LoginFirstOnRetry means repeating the same request cannot help, so the stale
                    // session is dropped and the browser flow continues under the same guid, which
                    // keeps it current.
                    if (failure.LoginFirstOnRetry)
                    {
                        Debug.LogFormat(
                            "{0}{1}: Non-interactive authorization failed. Retry with a web browser. failure={2}",
                            LogPrefix,
                            guid,
                            failure
                        );
                        DisconnectAccount();
                        LoginWithWebBrowser(guid, onSuccess);
                        return;
                    }

                    Debug.LogFormat(
                        "{0}{1}: Non-interactive authorization failed. Show a retry dialog. failure={2}",
                        LogPrefix,
                        guid,
                        failure
                    );
                    // Retrying re-enters the private Login with the same guid and onSuccess, so a
                    // click made after a newer login started does nothing.
                    ShowRetryDialog(() => Login(guid, onSuccess));
                },
                (authorizeType, failure) =>
                {
                    if (_loginAuthorizationGuid != guid)
                    {
                        Debug.LogFormat("{0}{1}: Aborted. next={2}", LogPrefix, guid, _loginAuthorizationGuid);
                        return;
                    }

                    if (failure.LoginFirstOnRetry)
                    {
                        Debug.LogFormat(
                            "{0}{1}: Non-interactive preparation failed. Retry with a web browser. failure={2}",
                            LogPrefix,
                            guid,
                            failure
                        );
                        DisconnectAccount();
                        LoginWithWebBrowser(guid, onSuccess);
                        return;
                    }

                    Debug.LogFormat(
                        "{0}{1}: Non-interactive preparation failed. Show a retry dialog. failure={2}",
                        LogPrefix,
                        guid,
                        failure
                    );
                    ShowRetryDialog(() => Login(guid, onSuccess));
                }
            );
        }

        /// <summary>
        /// Interactive fallback: the SDK starts authorization, and this class waits for the user to
        /// enter the code in the code input dialog.
        /// </summary>
        private void LoginWithWebBrowser(Guid guid, Action onSuccess)
        {
            Debug.LogFormat("{0}{1}: Start login flow with a web browser.", LogPrefix, guid);
            // Only one browser flow is kept; an earlier one is destroyed before a new one is
            // created.
            DestroyBrowserAuthorize();

            var browserAuthorize = AuthorizeJob.AuthorizeWithoutExistAccount(
                (authorizeType, _, vroidAccount) =>
                {
                    // Each callback releases the browser flow before the guid check, so an aborted
                    // flow still frees it.
                    DestroyBrowserAuthorize();

                    if (_loginAuthorizationGuid != guid)
                    {
                        Debug.LogFormat("{0}{1}: Aborted. next={2}", LogPrefix, guid, _loginAuthorizationGuid);
                        if (_loginAuthorizationGuid == null)
                        {
                            // ログイン処理を開始した後、ログアウトされた可能性があります。
                            // 未認可の状態になおしてください。
                            DisconnectAccount();
                        }

                        return;
                    }

                    Debug.LogFormat("{0}{1}: Login succeeded.", LogPrefix, guid);
                    Account = vroidAccount;
                    onSuccess?.Invoke();
                },
                (authorizeType) =>
                {
                    DestroyBrowserAuthorize();

                    if (_loginAuthorizationGuid != guid)
                    {
                        Debug.LogFormat("{0}{1}: Aborted. next={2}", LogPrefix, guid, _loginAuthorizationGuid);
                        return;
                    }

                    Debug.LogFormat(
                        "{0}{1}: Request failed. The application version {2} is too old.",
                        LogPrefix,
                        guid,
                        Application.version
                    );
                    ShowUpdateRequiredDialog();
                },
                (authorizeType, failure) =>
                {
                    DestroyBrowserAuthorize();

                    if (_loginAuthorizationGuid != guid)
                    {
                        Debug.LogFormat("{0}{1}: Aborted. next={2}", LogPrefix, guid, _loginAuthorizationGuid);
                        return;
                    }

                    // No further fallback exists here. Logout deletes the stored account and
                    // clears the token, so any queued retry carrying this guid aborts.
                    if (failure.LoginFirstOnRetry)
                    {
                        // ログアウトしてログイン失敗のダイアログを表示する。
                        Debug.LogFormat(
                            "{0}{1}: Authorization failed. Show a login failed dialog. failure={2}",
                            LogPrefix,
                            guid,
                            failure
                        );
                        Logout();
                        ShowLoginFailedDialog();
                    }
                    else
                    {
                        // リトライを行なえば解決することがあるので、リトライのダイアログを表示する。
                        Debug.LogFormat(
                            "{0}{1}: Authorization failed. Show a retry dialog. failure={2}",
                            LogPrefix,
                            guid,
                            failure
                        );
                        // Retry restarts from the non-interactive Login, not from the browser
                        // step; it only reaches the browser again if that attempt fails with
                        // LoginFirstOnRetry.
                        ShowRetryDialog(() => Login(guid, onSuccess));
                    }
                },
                (authorizeType, failure) =>
                {
                    DestroyBrowserAuthorize();

                    if (_loginAuthorizationGuid != guid)
                    {
                        Debug.LogFormat("{0}{1}: Aborted. next={2}", LogPrefix, guid, _loginAuthorizationGuid);
                        return;
                    }

                    if (failure.LoginFirstOnRetry)
                    {
                        // ログアウトしてログイン失敗のダイアログを表示する。
                        Debug.LogFormat(
                            "{0}{1}: Preparation failed. Show a login failed dialog. failure={2}",
                            LogPrefix,
                            guid,
                            failure
                        );
                        Logout();
                        ShowLoginFailedDialog();
                    }
                    else
                    {
                        // リトライを行なえば解決することがあるので、リトライのダイアログを表示する。
                        Debug.LogFormat(
                            "{0}{1}: Preparation failed. Show a retry dialog. failure={2}",
                            LogPrefix,
                            guid,
                            failure
                        );
                        ShowRetryDialog(() => Login(guid, onSuccess));
                    }
                },
                _sdkConfiguration
            );

            // With a null result there is nothing to wait on, so no code dialog opens and
            // _browserAuthorize stays null.
            if (browserAuthorize == null)
            {
                return;
            }

            // Stored before the dialog opens, because the dialog's submit calls
            // RegisterAuthorizationCode, which requires this field.
            _browserAuthorize = browserAuthorize;
            ShowAuthorizationCodeInputDialog();
        }

        /// <summary>
        /// Background variant: it follows the same token rules as Login, but it never shows a
        /// dialog and takes no success callback.
        /// </summary>
        public void LoginSilently()
        {
            var guid = Guid.NewGuid();
            _loginAuthorizationGuid = guid;
            LoginSilently(guid, 0);
        }

        /// <summary>
        /// retry counts the earlier attempts of this flow and sets the delay before the next one.
        /// </summary>
        private void LoginSilently(Guid guid, int retry)
        {
            if (_loginAuthorizationGuid != guid)
            {
                Debug.LogFormat("{0}{1}: Aborted. next={2}", LogPrefix, guid, _loginAuthorizationGuid);
                return;
            }

            Debug.LogFormat("{0}{1}: Start background login flow. retry={2}", LogPrefix, guid, retry);
            AuthorizeJob.AuthorizeWithExistAccount(
                (authorizeType, _, vroidAccount) =>
                {
                    if (_loginAuthorizationGuid != guid)
                    {
                        Debug.LogFormat("{0}{1}: Aborted. next={2}", LogPrefix, guid, _loginAuthorizationGuid);
                        if (_loginAuthorizationGuid == null)
                        {
                            // ログイン処理を開始した後、ログアウトされた可能性があります。
                            // 未認可の状態になおしてください。
                            DisconnectAccount();
                        }

                        return;
                    }

                    Debug.LogFormat("{0}{1}: Background login succeeded.", LogPrefix, guid);
                    Account = vroidAccount;
                },
                (authorizeType) =>
                {
                    // A version failure is only logged, and the silent flow ends.
                    Debug.LogFormat(
                        "{0}{1}: Background request failed. The application version {2} is too old.",
                        LogPrefix,
                        guid,
                        Application.version
                    );
                },
                (authorizeType, failure) =>
                {
                    // These failure callbacks skip the guid check; a stale flow is stopped instead
                    // when the scheduled LoginSilently call checks its token.
                    Debug.LogFormat(
                        "{0}{1}: Background authorization failed. failure={2}",
                        LogPrefix,
                        guid,
                        failure
                    );

                    // Retrying continues only while a stored account exists and the failure is not
                    // LoginFirstOnRetry; otherwise the flow ends quietly.
                    if (!_disconnectedAccount.Exists())
                    {
                        return;
                    }
                    if (failure.LoginFirstOnRetry)
                    {
                        return;
                    }

                    // Linear backoff capped at 60 seconds: retry 0 waits 5 s, retry 3 waits 20 s,
                    // and retry 11 and later wait 60 s, with no limit on attempts. The
                    // continuation runs on a pool thread, so the next attempt goes through
                    // MainThread.Post instead of being called directly.
                    Task.Delay(
                            TimeSpan.FromSeconds(
                                Math.Min(5 * (retry + 1), 60)
                            )
                        )
                        .ContinueWith(
                            _ =>
                                MainThread.Post(
                                    () => LoginSilently(guid, retry + 1)
                                )
                        );
                },
                (authorizeType, failure) =>
                {
                    Debug.LogFormat(
                        "{0}{1}: Background preparation failed. failure={2}",
                        LogPrefix,
                        guid,
                        failure
                    );

                    if (!_disconnectedAccount.Exists())
                    {
                        return;
                    }

                    if (failure.LoginFirstOnRetry)
                    {
                        return;
                    }

                    // Same backoff as the authorization failure: 5 s for each prior attempt, at
                    // most 60 s.
                    Task.Delay(
                            TimeSpan.FromSeconds(
                                Math.Min(5 * (retry + 1), 60)
                            )
                        )
                        .ContinueWith(
                            _ =>
                                MainThread.Post(
                                    () => LoginSilently(guid, retry + 1)
                                )
                        );
                }
            );
        }

        /// <summary>
        /// Full sign-out: deletes the stored account, cancels every pending flow by clearing the
        /// token, then drops the credentials.
        /// </summary>
        public void Logout()
        {
            Debug.Log($"{LogPrefix}Logout.");
            // Delete runs before DisconnectAccount, so the account read back there comes from
            // storage after the deletion.
            _disconnectedAccount.Delete();
            _loginAuthorizationGuid = null;
            DisconnectAccount();
        }

        /// <summary>
        /// Drops the PlayFab and SDK credentials but keeps the token and the stored account, then
        /// resets Account from storage; a flow in progress can therefore keep going.
        /// </summary>
        private void DisconnectAccount()
        {
            Debug.Log($"{LogPrefix}Disconnecting.");
            PlayFabClientAPI.ForgetAllCredentials();
            Authentication.Instance.Logout();
            Account = _disconnectedAccount.ReadAsVroidAccount();
        }

        /// <summary>
        /// All three conditions must hold, because _account alone may be a stored account without
        /// live authorization.
        /// </summary>
        public bool IsLoggedIn =>
            _account != null
            && Authentication.Instance.IsAuthorized()
            && PlayFabClientAPI.IsClientLoggedIn();

        /// <summary>
        /// IsLoggedIn is sampled once, before logging, and decides the branch together with the
        /// error's own LoginFirstOnRetry.
        /// </summary>
        public void HandleApiError(ApiErrorFormat apiErrorFormat, bool modelEditing, Action onRetry)
        {
            var login = IsLoggedIn;
            Debug.LogFormat(
                "{0}Handle API error response. login={1} error={2}",
                LogPrefix,
                login,
                apiErrorFormat.Description()
            );

            // A missing login, or an error that demands a fresh login, leads to a disconnect and
            // the login dialog, with onRetry as its continuation; any other error gets a plain
            // retry dialog.
            if (!login
                || apiErrorFormat.LoginFirstOnRetry())
            {
                DisconnectAccount();
                ShowLoginDialog(modelEditing, onRetry);
                return;
            }

            ShowRetryDialog(onRetry);
        }

        public void HandlePlayFabError(PlayFabError playFabError, bool modelEditing, Action onRetry)
        {
            var login = IsLoggedIn;
            Debug.LogFormat(
                "{0}Handle PlayFabError response. login={1} error={2}",
                LogPrefix,
                login,
                playFabError.Description()
            );

            // Same decision as HandleApiError, driven here by the PlayFab error.
            if (!login
                || playFabError.LoginFirstOnRetry())
            {
                DisconnectAccount();
                ShowLoginDialog(modelEditing, onRetry);
                return;
            }

            ShowRetryDialog(onRetry);
        }

        /// <summary>
        /// Calls onContinue directly when logged in; otherwise it forgets only the PlayFab
        /// credentials and leaves the SDK session and Account unchanged before opening the login
        /// dialog.
        /// </summary>
        public void ShowLoginDialogIfNoLogin(bool modelEditing, Action onContinue)
        {
            if (!IsLoggedIn)
            {
                PlayFabClientAPI.ForgetAllCredentials(); // そもそもログインできていなくても、cacheされてた自分自身の情報を消す
                ShowLoginDialog(modelEditing, onContinue);
                return;
            }

            onContinue();
        }

        private void ShowAuthorizationCodeInputDialog()
        {
            // The dialog receives RegisterAuthorizationCode for the entered code and
            // DestroyBrowserAuthorize, which releases the pending browser flow.
            _dialogProvider.Show(
                new AuthorizationCodeInputDialogViewModel(
                    _resources,
                    RegisterAuthorizationCode,
                    DestroyBrowserAuthorize
                )
            );
        }

        private void ShowUpdateRequiredDialog()
        {
            _dialogProvider.Show(new MinimumSupportedVersionUpdatedDialogViewModel(_resources));
        }

        private void ShowLoginFailedDialog()
        {
            _dialogProvider.Show(new LoginFailedDialogViewModel(_resources));
        }

        private void ShowLoginDialog(bool modelEditing, Action onContinue = null)
        {
            // Passes this connection, whether a stored account exists, and the caller's flags;
            // onContinue may be null.
            _dialogProvider.Show(
                new LoginDialogViewModel(
                    _resources,
                    this,
                    _disconnectedAccount.Exists(),
                    modelEditing,
                    onContinue
                )
            );
        }

        private void ShowRetryDialog(Action onRetry)
        {
            _dialogProvider.Show(new RequestRetryDialogViewModel(_resources, onRetry));
        }

        /// <summary>
        /// Valid only while a browser flow is pending; once DestroyBrowserAuthorize has run, the
        /// field is null and this throws.
        /// </summary>
        private void RegisterAuthorizationCode(string authorizationCode)
        {
            if (_browserAuthorize == null)
            {
                throw new NullReferenceException(nameof(_browserAuthorize) + " is null");
            }

            _browserAuthorize.RegisterCode(authorizationCode);
        }

        /// <summary>
        /// Idempotent: destroys the Unity object if one is present and always clears the field, so
        /// the callbacks and the dialog may each call it.
        /// </summary>
        private void DestroyBrowserAuthorize()
        {
            if (_browserAuthorize != null)
            {
                UnityEngine.Object.Destroy(_browserAuthorize);
            }

            _browserAuthorize = null;
        }
    }
}
