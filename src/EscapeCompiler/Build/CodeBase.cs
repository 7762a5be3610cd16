/*
 * Roots a FileCollection at the repository's Code subdirectory through Path.Combine.
 */
using System.IO;
using NLog;

namespace EscapeCompiler.Build
{
    public class CodeBase  : FileCollection
    {
        public CodeBase(string repository) : base(Path.Combine(repository, "Code")){ }
    }
}
