/*
 * Joins path parts with Path.Combine and turns every backslash into a forward slash, both before
 * and after joining, so the result uses '/' on any platform: joining a\b and c gives a/b/c. As
 * with Path.Combine, a later rooted part discards the parts before it.
 */
using System;
using System.IO;
using System.Linq;

namespace CyveZo.Common
{
    public static class PortablePath
    {
        public static string Combine(params string[] paths)
        {
            return Path.Combine(paths.Select(path => path.Replace('\\', '/')).ToArray()).Replace('\\', '/');
        }
    }
}
