// Stand-in for UniVRM's VRM 0.x meta: the model's title, author and licence.
using System.Text.Json.Serialization;

namespace VRM
{
    public enum AllowedUser { OnlyAuthor, ExplicitlyLicensedPerson, Everyone }
    public enum UssageLicense { Disallow, Allow }
    public enum LicenseType { Redistribution_Prohibited, CC0, CC_BY, CC_BY_NC, CC_BY_SA, CC_BY_NC_SA, CC_BY_ND, CC_BY_NC_ND, Other }

    /// <summary>The meta of the VRM extension, written to JSON under the names the format uses.</summary>
    public class glTF_VRM_Meta
    {
        public string title, version, author, contactInformation, reference;
        /// <summary>Index of the thumbnail texture, -1 for none.</summary>
        public int texture = -1;
        [JsonPropertyName("allowedUserName")] public AllowedUser allowedUser;
        [JsonPropertyName("violentUssageName")] public UssageLicense violentUssage;
        [JsonPropertyName("sexualUssageName")] public UssageLicense sexualUssage;
        [JsonPropertyName("commercialUssageName")] public UssageLicense commercialUssage;
        public string otherPermissionUrl;
        [JsonPropertyName("licenseName")] public LicenseType licenseType;
        public string otherLicenseUrl;
    }

    /// <summary>The VRM extension of a glTF: meta plus the parts the exporter fills in.</summary>
    public class glTF_VRM_extensions
    {
        public string exporterVersion;
        public string specVersion = "0.0";
        public glTF_VRM_Meta meta = new glTF_VRM_Meta();
        public object humanoid, firstPerson, blendShapeMaster, secondaryAnimation;
        public System.Collections.Generic.List<object> materialProperties = new System.Collections.Generic.List<object>();
    }
}
