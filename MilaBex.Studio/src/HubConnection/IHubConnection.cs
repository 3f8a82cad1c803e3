/*
 * Account session contract: raises AccountChanged, logs in interactively or silently, and logs
 * out. It also routes API errors or a missing login to retry or continue callbacks.
 */
using System;
using VRoidSDK.Extension.VRoidApp;

namespace MilaBex.Studio.HubConnection
{
    public interface IHubConnection
    {
        event Action<VroidAccount> AccountChanged;
        void Login(Action onSuccess = null);
        void LoginSilently();
        void Logout();
        void HandleApiError(VRoidSDK.ApiErrorFormat apiErrorFormat, bool modelEditing, Action onRetry);
        void ShowLoginDialogIfNoLogin(bool modelEditing, Action onContinue);
    }
}
