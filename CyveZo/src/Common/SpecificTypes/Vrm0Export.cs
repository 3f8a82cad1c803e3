/*
 * Holds VRM 0 export metadata: title, author, version, reference, contact, usage permissions,
 * license and related URLs. Strings pass through cloning and protobuf conversion unchanged. Each
 * enum goes through a pair of static overloads that map the VRM library enum to the protobuf enum
 * and back. Each pair is one-to-one and throws InvalidOperationException for a value it does not
 * list, so saving or loading fails and does not store an unmapped license or permission. AppState
 * owns one instance.
 */
using VRM;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    using Protobuf = CyveZo.Protobuf.Specifics.Vrm0Export;

    public sealed class Vrm0Export : IProtobufConvertibleObject<Protobuf>
    {
        public string Title { get; set; }
        public string Author { get; set; }
        public string Version { get; set; }
        public string Reference { get; set; }
        public string ContactInformation { get; set; }
        public UssageLicense ViolentUssageName { get; set; }
        public UssageLicense SexualUssageName { get; set; }
        public string OtherPermissionUrl { get; set; }
        public string OtherLicenseUrl { get; set; }
        public UssageLicense CommercialUssageName { get; set; }
        public AllowedUser AllowedUserName { get; set; }
        public LicenseType LicenseName { get; set; }

        public static Vrm0Export CreateEmpty()
        {
            return new Vrm0Export();
        }

        /// <summary>
        /// All twelve properties are copied. They are strings and enums, so the copy shares no
        /// mutable state with the source.
        /// </summary>
        public Vrm0Export CloneSpecificDeep()
        {
            return new Vrm0Export()
            {
                Title = Title,
                Version = Version,
                Author = Author,
                ContactInformation = ContactInformation,
                Reference = Reference,
                AllowedUserName = AllowedUserName,
                ViolentUssageName = ViolentUssageName,
                SexualUssageName = SexualUssageName,
                CommercialUssageName = CommercialUssageName,
                OtherPermissionUrl = OtherPermissionUrl,
                LicenseName = LicenseName,
                OtherLicenseUrl = OtherLicenseUrl,
            };
        }

        /// <summary>
        /// The static ToProtobuf overload is chosen by argument type: AllowedUser, UssageLicense or
        /// LicenseType. For example, a LicenseName of CC_BY_NC is written as CcByNc.
        /// </summary>
        public Protobuf ToProtobuf()
        {
            return new Protobuf()
            {
                Title = Title,
                Version = Version,
                Author = Author,
                ContactInformation = ContactInformation,
                Reference = Reference,
                AllowedUserName = ToProtobuf(AllowedUserName),
                ViolentUssageName = ToProtobuf(ViolentUssageName),
                SexualUssageName = ToProtobuf(SexualUssageName),
                CommercialUssageName = ToProtobuf(CommercialUssageName),
                OtherPermissionUrl = OtherPermissionUrl,
                LicenseName = ToProtobuf(LicenseName),
                OtherLicenseUrl = OtherLicenseUrl
            };
        }
        /// <summary>
        /// Each enum is mapped back through the matching ToUnity overload. If one throws, the
        /// properties assigned before it are already overwritten. For example, an unknown
        /// LicenseName throws after AllowedUserName, the three usage fields and OtherPermissionUrl
        /// have been replaced.
        /// </summary>
        public void FromProtobuf(int schemaVersion, Protobuf serialized)
        {
            Title = serialized.Title;
            Version = serialized.Version;
            Author = serialized.Author;
            ContactInformation = serialized.ContactInformation;
            Reference = serialized.Reference;
            AllowedUserName = ToUnity(serialized.AllowedUserName);
            ViolentUssageName = ToUnity(serialized.ViolentUssageName);
            SexualUssageName = ToUnity(serialized.SexualUssageName);
            CommercialUssageName = ToUnity(serialized.CommercialUssageName);
            OtherPermissionUrl = serialized.OtherPermissionUrl;
            LicenseName = ToUnity(serialized.LicenseName);
            OtherLicenseUrl = serialized.OtherLicenseUrl;
        }

        /// <summary>
        /// Nine license kinds map to protobuf names with underscores dropped and casing changed,
        /// for example Redistribution_Prohibited to RedistributionProhibited.
        /// </summary>
        internal static Vrm0ExportLicenseType ToProtobuf(LicenseType licenseName)
        {
            switch (licenseName)
            {
                case LicenseType.Redistribution_Prohibited:
                    return Vrm0ExportLicenseType.RedistributionProhibited;
                case LicenseType.CC0:
                    return Vrm0ExportLicenseType.Cc0;
                case LicenseType.CC_BY:
                    return Vrm0ExportLicenseType.CcBy;
                case LicenseType.CC_BY_NC:
                    return Vrm0ExportLicenseType.CcByNc;
                case LicenseType.CC_BY_SA:
                    return Vrm0ExportLicenseType.CcBySa;
                case LicenseType.CC_BY_NC_SA:
                    return Vrm0ExportLicenseType.CcByNcSa;
                case LicenseType.CC_BY_ND:
                    return Vrm0ExportLicenseType.CcByNd;
                case LicenseType.CC_BY_NC_ND:
                    return Vrm0ExportLicenseType.CcByNcNd;
                case LicenseType.Other:
                    return Vrm0ExportLicenseType.Other;
                default:
                    throw new System.InvalidOperationException($"Unknown LicenseType: {licenseName}");
            }
        }

        /// <summary>
        /// Exact inverse of the license mapping above, so a license value comes back unchanged
        /// after a save and a load.
        /// </summary>
        internal static LicenseType ToUnity(Vrm0ExportLicenseType licenseName)
        {
            switch (licenseName)
            {
                case Vrm0ExportLicenseType.RedistributionProhibited:
                    return LicenseType.Redistribution_Prohibited;
                case Vrm0ExportLicenseType.Cc0:
                    return LicenseType.CC0;
                case Vrm0ExportLicenseType.CcBy:
                    return LicenseType.CC_BY;
                case Vrm0ExportLicenseType.CcByNc:
                    return LicenseType.CC_BY_NC;
                case Vrm0ExportLicenseType.CcBySa:
                    return LicenseType.CC_BY_SA;
                case Vrm0ExportLicenseType.CcByNcSa:
                    return LicenseType.CC_BY_NC_SA;
                case Vrm0ExportLicenseType.CcByNd:
                    return LicenseType.CC_BY_ND;
                case Vrm0ExportLicenseType.CcByNcNd:
                    return LicenseType.CC_BY_NC_ND;
                case Vrm0ExportLicenseType.Other:
                    return LicenseType.Other;
                default:
                    throw new System.InvalidOperationException($"Unknown LicenseType: {licenseName}");
            }
        }

        /// <summary>
        /// Only Allow and Disallow are mapped. The same mapping serves the violent, sexual and
        /// commercial usage fields.
        /// </summary>
        internal static Vrm0ExportUssageLicense ToProtobuf(UssageLicense ussageName)
        {
            switch (ussageName)
            {
                case UssageLicense.Allow:
                    return Vrm0ExportUssageLicense.Allow;
                case UssageLicense.Disallow:
                    return Vrm0ExportUssageLicense.Disallow;
                default:
                    throw new System.InvalidOperationException($"Unknown UssageLicense: {ussageName}");
            }
        }

        internal static UssageLicense ToUnity(Vrm0ExportUssageLicense ussageName)
        {
            switch (ussageName)
            {
                case Vrm0ExportUssageLicense.Allow:
                    return UssageLicense.Allow;
                case Vrm0ExportUssageLicense.Disallow:
                    return UssageLicense.Disallow;
                default:
                    throw new System.InvalidOperationException($"Unknown UssageLicense: {ussageName}");
            }
        }

        /// <summary>
        /// The three allowed-user values map to protobuf values of the same names.
        /// </summary>
        internal static Vrm0ExportAllowedUser ToProtobuf(AllowedUser allowedUserName)
        {
            switch (allowedUserName)
            {
                case AllowedUser.OnlyAuthor:
                    return Vrm0ExportAllowedUser.OnlyAuthor;
                case AllowedUser.ExplicitlyLicensedPerson:
                    return Vrm0ExportAllowedUser.ExplicitlyLicensedPerson;
                case AllowedUser.Everyone:
                    return Vrm0ExportAllowedUser.Everyone;
                default:
                    throw new System.InvalidOperationException($"Unknown AllowedUser: {allowedUserName}");
            }
        }

        /// <summary>
        /// Inverse of the allowed-user mapping. Any protobuf value other than these three throws.
        /// </summary>
        internal static AllowedUser ToUnity(Vrm0ExportAllowedUser allowedUserName)
        {
            switch (allowedUserName)
            {
                case Vrm0ExportAllowedUser.OnlyAuthor:
                    return AllowedUser.OnlyAuthor;
                case Vrm0ExportAllowedUser.ExplicitlyLicensedPerson:
                    return AllowedUser.ExplicitlyLicensedPerson;
                case Vrm0ExportAllowedUser.Everyone:
                    return AllowedUser.Everyone;
                default:
                    throw new System.InvalidOperationException($"Unknown AllowedUser: {allowedUserName}");
            }
        }
    }
}
