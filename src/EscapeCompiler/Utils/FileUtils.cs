using System;
using System.Runtime.CompilerServices;

namespace EscapeCompiler.Utils
{
    internal class FileUtils
    {
        /// <summary>
        /// Turns an absolute path into one relative to basePath, using backslash separators.
        /// </summary>
        public static string GetRelativePath(string fullPath, string basePath)
        {
            // MakeRelativeUri treats a base without a trailing separator as a file, so the result
            // would keep the last folder. With it, C:\a\b and C:\a\b\c.txt give c.txt.
            if (!basePath.EndsWith(@"\"))
            {
                basePath += @"\";
            }
            Uri baseUri = new Uri(basePath);
            Uri fileUri = new Uri(fullPath);

            // Uri paths are escaped and use forward slashes; they are unescaped and turned back
            // into backslashes.
            return Uri.UnescapeDataString(baseUri.MakeRelativeUri(fileUri).ToString()).Replace("/",@"\");
        }
    }
}
