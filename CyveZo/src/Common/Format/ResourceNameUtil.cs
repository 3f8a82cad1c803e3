/*
 * Builds names and ids for transferable resources from two fixed prefixes, a category and a GUID.
 * Resource names join the parts with '/', ids join them with '_', and both end with '.' plus the
 * transferable or transferable-group extension.
 */
using System;

namespace CyveZo.Common.Format
{
    public static class ResourceNameUtil
    {
        public const string UserVendor = "user";
        public const string VRoidApp = "VRoid";

        public const string TransferableExtension           = "transferable";
        public const string TransferableGroupExtension      = "transferablegroup";
        public const string CustomItemCategory              = "CustomItem";
        public const string AdditionalClothingTemplateCategory = "AdditionalClothingTemplate";
        public const string AccessoryCategory               = "Accessory";
        public const string AdditionalHairCategory          = "AdditionalHair";
        public const string AdditionalAccessoryTemplateCategory = "AdditionalAccessoryTemplate";
        
        public static string GenerateTransferableResourceName(string category, Guid guid)
        {
            // Example: category Accessory gives vendor/app/Accessory/ followed by 32 hex digits
            // and .transferable, where vendor and app are the two constants above.
            return $"{UserVendor}/{VRoidApp}/{category}/{GuidToString(guid)}." + TransferableExtension;
        }

        public static string GenerateTransferableId(string category, Guid guid)
        {
            return $"{UserVendor}_{VRoidApp}_{category}_{GuidToString(guid)}." + TransferableExtension;
        }

        public static string GenerateTransferableGroupResourceName(string category, Guid guid)
        {
            return $"{UserVendor}/{VRoidApp}/{category}/{GuidToString(guid)}." + TransferableGroupExtension;
        }

        public static string GenerateTransferableGroupId(string category, Guid guid)
        {
            return $"{UserVendor}_{VRoidApp}_{category}_{GuidToString(guid)}." + TransferableGroupExtension;
        }

        private static string GuidToString(Guid guid)
        {
            // Format N writes 32 hex digits with no hyphens or braces, so the name gains no extra
            // separators.
            return guid.ToString("N"); //(Remove '-')
        }
    }
}
