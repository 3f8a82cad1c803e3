// Stand-in for the sign-in and upload service SDK's data models, named as the service's JSON names them.
using System.Collections.Generic;

namespace VRoidSDK
{
    public enum EnumAgeLimit { GENERAL, TEEN, ADULT }

    public class AgeLimit
    {
        public bool is_adult, is_r15, is_r18;
    }

    public struct Character
    {
        public string id, name;
    }

    public class FullBodyImage
    {
        public WebImage w300 = new WebImage();
    }

    public class CharacterModel
    {
        public string id, name;
        public Character character;
        public FullBodyImage full_body_image = new FullBodyImage();
        public AgeLimit age_limit = new AgeLimit();
    }

    public class CharacterModelDetail
    {
        public CharacterModel character_model;
    }

    public class WebImage
    {
        public string url;
        public int width, height;
    }

    public class UserIcon
    {
        public WebImage sq50 = new WebImage();
    }

    public class User
    {
        public string id, name;
        public UserIcon icon = new UserIcon();
    }

    public class UserDetail
    {
        public User user = new User();
    }

    public class ApiError
    {
        public string code, message;
    }

    /// <summary>An error answer of the service: its HTTP status and error body.</summary>
    public class ApiErrorFormat
    {
        public int http_status;
        public string message;
        public ApiError error = new ApiError();

        internal static ApiErrorFormat NotReachable() => OAuth.Authentication.Instance.IsAuthorized()
            ? new ApiErrorFormat { http_status = 503, message = "The service is not reachable.", error = { code = "service_unavailable", message = "The service is not reachable." } }
            : new ApiErrorFormat { http_status = 401, message = "Not signed in.", error = { code = "unauthorized", message = "Not signed in." } };
    }
}

namespace VRoidSDK.Extension.VRoidApp
{
    /// <summary>The signed-in account as the application keeps it.</summary>
    public class VroidAccount
    {
        public UserDetail user_detail = new UserDetail();
    }

    /// <summary>The SDK's environment; its prefix names files kept per environment.</summary>
    public static class EnvironmentConfig
    {
        public static string SymbolPrefix { get; set; } = "local";
    }
}
