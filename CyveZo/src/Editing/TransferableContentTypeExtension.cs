namespace CyveZo.Editing
{
    public static class TransferableContentTypeExtension
    {
        /// <summary>
        /// Anything on the receiver matches any target; any other value matches only itself. The
        /// rule is not symmetric: Match(x, Anything) is false unless x is Anything.
        /// </summary>
        public static bool Match(this TransferableContentType type, TransferableContentType target)
        {
            if (type == TransferableContentType.Anything)
            {
                return true;
            }
            return type == target;
        }
    }
}
