/*
 * Builds resource names by joining a base name and a type with a slash and appending an extension,
 * so "a" and "b" become "a/b.transferable" or "a/b.transferablegroup".
 */
namespace CyveZo.TransferableGenerator
{
    public static class ResourceNameUtil
    {
        /// <summary>
        /// transferableのリソース名を取得する。
        /// </summary>
        /// <param name="baseName">メタデータで指定したリソース名</param>
        /// <param name="type">アセットタイプ（Generatableimpl.config）</param>
        public static string GetTransferableResourceName(string baseName, string type)
        {
            // No separator checks are done, so a base name that ends in "/" yields a double slash.
            return baseName + "/" + type + ".transferable";
        }
        
        /// <summary>
        /// transferablegroupのリソース名を取得する。
        /// </summary>
        /// <param name="baseName">メタデータで指定したリソース名</param>
        /// <param name="type">アセットタイプ（Generatableimpl.config）</param>
        public static string GetTransferableGroupResourceName(string baseName, string type)
        {
            return baseName + "/" + type + ".transferablegroup";
        }
    }
    
}
