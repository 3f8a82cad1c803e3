using System;
using PlayFab;
using UnityEngine;
using VRoidSDK;
using VRoidSDK.Extension.VRoidApp;
using VRoidSDK.OAuth;

namespace VRoid.App.Login
{
    public enum AuthorizeType
    {
        ExistAccount,
        WebBrowser,
    }

    /// <summary>Why a sign-in step failed, and whether a retry must start from a new sign-in.</summary>
    public sealed class AuthorizeFailure
    {
        public string Message { get; }
        public bool LoginFirstOnRetry { get; }

        public AuthorizeFailure(string message, bool loginFirstOnRetry)
        {
            Message = message;
            LoginFirstOnRetry = loginFirstOnRetry;
        }

        public override string ToString() => $"{Message} (loginFirstOnRetry={LoginFirstOnRetry})";
    }

    /// <summary>
    /// The two sign-in flows: authorization with the sign-in service, then preparation of the
    /// game-service session. Each ends in exactly one of the four callbacks.
    /// </summary>
    public static class AuthorizeJob
    {
        public static void AuthorizeWithExistAccount(
            Action<AuthorizeType, string, VroidAccount> onSuccess,
            Action<AuthorizeType> onUpdateRequired,
            Action<AuthorizeType, AuthorizeFailure> onAuthorizeFailure,
            Action<AuthorizeType, AuthorizeFailure> onPrepareFailure)
        {
            // Without a stored authorization there is nothing to reuse: only a new sign-in helps.
            if (!Authentication.Instance.IsAuthorized())
            {
                onAuthorizeFailure(AuthorizeType.ExistAccount, new AuthorizeFailure("No stored authorization.", true));
                return;
            }
            Prepare(AuthorizeType.ExistAccount, onSuccess, onPrepareFailure);
        }

        /// <summary>
        /// Starts a browser sign-in; the returned component takes the code that the user pastes in
        /// and the flow goes on once it has one. Destroying the component abandons the flow.
        /// </summary>
        public static BrowserAuthorize AuthorizeWithoutExistAccount(
            Action<AuthorizeType, string, VroidAccount> onSuccess,
            Action<AuthorizeType> onUpdateRequired,
            Action<AuthorizeType, AuthorizeFailure> onAuthorizeFailure,
            Action<AuthorizeType, AuthorizeFailure> onPrepareFailure,
            SDKConfiguration sdkConfiguration)
        {
            Authentication.Instance.Init(sdkConfiguration.AuthenticateMetaData);
            var gameObject = new GameObject(nameof(BrowserAuthorize));
            var browserAuthorize = gameObject.AddComponent<BrowserAuthorize>();
            gameObject.AddComponent<CodeWaiter>().Wait(browserAuthorize, () =>
            {
                // The code counts only if the service turned it into an authorization.
                if (!Authentication.Instance.IsAuthorized())
                {
                    onAuthorizeFailure(AuthorizeType.WebBrowser, new AuthorizeFailure("The authorization code was not accepted.", false));
                    return;
                }
                Prepare(AuthorizeType.WebBrowser, onSuccess, onPrepareFailure);
            });
            return browserAuthorize;
        }

        private static void Prepare(AuthorizeType authorizeType, Action<AuthorizeType, string, VroidAccount> onSuccess,
            Action<AuthorizeType, AuthorizeFailure> onPrepareFailure)
        {
            if (!PlayFabClientAPI.IsClientLoggedIn())
            {
                onPrepareFailure(authorizeType, new AuthorizeFailure("The game service holds no session.", false));
                return;
            }
            onSuccess(authorizeType, Authentication.Instance.AccessToken, new VroidAccount());
        }

        /// <summary>Calls back once when the browser sign-in has a code, and goes when it goes.</summary>
        private sealed class CodeWaiter : MonoBehaviour
        {
            private BrowserAuthorize _browserAuthorize;
            private Action _onCode;

            public void Wait(BrowserAuthorize browserAuthorize, Action onCode)
            {
                _browserAuthorize = browserAuthorize;
                _onCode = onCode;
            }

            private void Update()
            {
                if (_browserAuthorize == null)
                {
                    Destroy(gameObject);
                    return;
                }
                if (_onCode == null || _browserAuthorize.Code == null)
                {
                    return;
                }
                var onCode = _onCode;
                _onCode = null;
                onCode();
            }
        }
    }

    public static class ApiErrorFormatExtensions
    {
        public static string Description(this ApiErrorFormat apiErrorFormat) =>
            $"{apiErrorFormat.http_status} {apiErrorFormat.error?.code}: {apiErrorFormat.error?.message ?? apiErrorFormat.message}";

        /// <summary>401 and 403 mean the authorization is gone or refused, so retrying needs a new sign-in.</summary>
        public static bool LoginFirstOnRetry(this ApiErrorFormat apiErrorFormat) =>
            apiErrorFormat.http_status == 401 || apiErrorFormat.http_status == 403;
    }
}
