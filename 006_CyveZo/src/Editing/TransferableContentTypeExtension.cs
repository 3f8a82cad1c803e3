namespace CyveZo.Editing
{
    public static class TransferableContentTypeExtension
    {
        /// <summary>
        /// NoContent on the receiver matches any target; any other value matches only itself. The
        /// rule is not symmetric: Match(x, NoContent) is false unless x is NoContent.
        /// </summary>
        public static bool Match(this TransferableContentType type, TransferableContentType target)
        {
            if (type == TransferableContentType.NoContent)
            {
                return true;
            }
            return type == target;
        }
    }
}
