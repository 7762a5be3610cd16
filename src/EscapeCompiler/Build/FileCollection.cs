/*
 * Loads every file below a folder, including subfolders, as an EscapeFile, and can write them all
 * back out below another folder while keeping their relative layout.
 */
using System.Collections.Generic;
using System.IO;

namespace EscapeCompiler.Build
{
    public class FileCollection
    {
        public List<EscapeFile> Files { get; private set; }

        public FileCollection()
        {
            Files = new List<EscapeFile>();
        }

        public FileCollection(string folder) : this()
        {
            foreach(var filePath in Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories))
            {
                Files.Add(new EscapeFile(folder, filePath));
            }
        }

        /// <summary>
        /// Each file's relative path is prefixed with the given virtual root, so files from
        /// different folders can share one archive under separate top folders.
        /// </summary>
        public FileCollection(string folder,string virtualRoot) : this()
        {
            foreach (var filePath in Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories))
            {
                Files.Add(new EscapeFile(folder, filePath, virtualRoot));
            }
        }

        public void WriteToFolder(string outdir)
        {
            foreach(var file in Files)
            {
                file.WriteToFolder(outdir);
            }
        }
    }

    
}
