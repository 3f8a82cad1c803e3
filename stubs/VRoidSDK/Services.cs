// Stand-in for the sign-in and upload service SDK: never signed in unless a caller sets an access token, and with no network every request reports its error through the callback it was given.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VRoidSDK
{
    /// <summary>The application's registration with the service, as the configuration asset holds it.</summary>
    public class AuthenticateMetaData { }

    public class SDKConfiguration : ScriptableObject
    {
        public AuthenticateMetaData AuthenticateMetaData = new AuthenticateMetaData();
    }

    public static class HubRouteUri
    {
        // The service's site: it points nowhere here.
        static readonly Uri BaseUri = new Uri("https://hub.invalid/");

        public static Uri CharacterModelEdit(CharacterModel characterModel) =>
            new Uri(BaseUri, $"characters/{characterModel.character.id}/models/{characterModel.id}/edit");
    }

    public static class HubApi
    {
        public static void GetAccountCharacterModels(int count, Action<List<CharacterModel>> onSuccess, Action<ApiErrorFormat> onError) =>
            onError?.Invoke(ApiErrorFormat.NotReachable());

        public static void GetAccountCharacterModels(int count, string maxId, Action<List<CharacterModel>> onSuccess, Action<ApiErrorFormat> onError) =>
            onError?.Invoke(ApiErrorFormat.NotReachable());
    }
}

namespace VRoidSDK.OAuth
{
    public class Authentication
    {
        public static Authentication Instance { get; } = new Authentication();

        public AuthenticateMetaData MetaData { get; private set; }

        /// <summary>Null until a caller sets one: no sign-in reaches a server here.</summary>
        public string AccessToken { get; set; }

        public void Init(AuthenticateMetaData metaData) => MetaData = metaData;

        public bool IsAuthorized() => !string.IsNullOrEmpty(AccessToken);

        public void Logout() => AccessToken = null;
    }

    /// <summary>A browser sign-in waiting for the code that the user pastes in.</summary>
    public class BrowserAuthorize : MonoBehaviour
    {
        public string Code { get; private set; }

        public void RegisterCode(string code) => Code = code;
    }
}

namespace VRoidSDK.Extension.Upload
{
    public class PostCharacterModelParams
    {
        public string name;
        public EnumAgeLimit age_limit;
        public byte[] full_body_image, portrait_image;
        public List<string> tags = new List<string>();
        public PostCharacterModelParams(string name, EnumAgeLimit ageLimit) { this.name = name; age_limit = ageLimit; }
    }

    public class PostCharactersModelParams : PostCharacterModelParams
    {
        public PostCharactersModelParams(string name, EnumAgeLimit ageLimit) : base(name, ageLimit) { }
    }

    public class PutCharacterModelParams
    {
        public byte[] full_body_image, portrait_image;
        public List<string> tags = new List<string>();
    }

    public class PostCharacterModelVersionParams
    {
        public byte[] vrm;
        public PostCharacterModelVersionParams(byte[] vrm) { this.vrm = vrm; }
    }

    public static class HubUploadApi
    {
        public static void PostCharacterModel(PostCharacterModelParams parameters, Action<CharacterModelDetail> onSuccess, Action<ApiErrorFormat> onError) =>
            onError?.Invoke(ApiErrorFormat.NotReachable());

        public static void PostCharactersModel(string characterId, PostCharactersModelParams parameters, Action<CharacterModelDetail> onSuccess, Action<ApiErrorFormat> onError) =>
            onError?.Invoke(ApiErrorFormat.NotReachable());

        public static void PutCharacterModel(string characterModelId, PutCharacterModelParams parameters, Action<CharacterModelDetail> onSuccess, Action<ApiErrorFormat> onError) =>
            onError?.Invoke(ApiErrorFormat.NotReachable());

        public static void PostCharacterModelVersion(string characterModelId, PostCharacterModelVersionParams parameters, Action<CharacterModelDetail> onSuccess, Action<float> onProgress, Action<ApiErrorFormat> onError) =>
            onError?.Invoke(ApiErrorFormat.NotReachable());
    }
}
