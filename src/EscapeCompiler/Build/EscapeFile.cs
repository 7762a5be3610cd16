/*
 * Holds one file read fully into memory, together with the path it takes inside the output
 * relative to a given root. It can produce a copy with placeholder tokens filled, or write itself
 * below an output folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace EscapeCompiler.Build
{
    public class EscapeFile
    {
        public string Name { get; set; }
        public string Extension { get; set; }
        public string Filepath { get; set; }
        public string VirtualFilepath { get; set; }
        public long Filesize { get; private set; }
        public byte[] Data {get; private set;}
        public bool HasPlaceholders { get; private set; }

        /// <summary>
        /// Matched case-sensitively against name plus extension; only these files are flagged for
        /// placeholder filling.
        /// </summary>
        List<string> FilesWithPlaceholders = new List<string>(){ "mission.sqm","defines.hpp", "fn_briefing.sqf" };

        private EscapeFile()
        {

        }

        public EscapeFile(string root,string fileToLoad)
        {
            root = Path.GetFullPath(root);

            fileToLoad = Path.GetFullPath(fileToLoad);
            Extension = Path.GetExtension(fileToLoad);
            Name = Path.GetFileNameWithoutExtension(fileToLoad);

            Data = File.ReadAllBytes(fileToLoad);
            Filesize = Data.Length;

            Filepath = Path.GetDirectoryName(fileToLoad);

            // The relative path is found by removing the root text. For example, root
            // C:\repo\Units and file C:\repo\Units\a\b.sqf give Filepath C:\repo\Units\a and
            // virtual path "a". A file directly in the root gives an empty string.
            var longerPath = Path.GetFullPath(Filepath).TrimEnd(new char[] { Path.DirectorySeparatorChar });
            var shorterPath = Path.GetFullPath(root).TrimEnd(new char[] { Path.DirectorySeparatorChar });

            VirtualFilepath = longerPath.Replace(shorterPath, "").TrimEnd(new char[] { Path.DirectorySeparatorChar }).TrimStart(new char[] { Path.DirectorySeparatorChar });
            if (FilesWithPlaceholders.Contains(Name + Extension))
            {
                HasPlaceholders = true;
            }
        }

        public EscapeFile(string root, string fileToLoad, string virtualroot) : this(root, fileToLoad)
        {
            // Joined with the platform's separator, so with "Units" and "a" the result is
            // "Units\a" on Windows; if the relative folder is empty, the result is "Units".
            this.VirtualFilepath = Path.Combine(virtualroot, this.VirtualFilepath);
        }

        /// <summary>
        /// Decodes the bytes as UTF-8 and replaces each token of the form "{* KEY *}", so "{* MOD
        /// *}" takes the MOD value. The result is a new file with a recomputed size and
        /// HasPlaceholders left false.
        /// </summary>
        public EscapeFile ReplacePlaceholder(Dictionary<string,string> replace)
        {
            var data = Encoding.UTF8.GetString(this.Data);
            foreach (var pair in replace)
            {
                data = data.Replace("{* " + pair.Key + " *}", pair.Value);
            }

            var file = new EscapeFile()
            { 
                Name = this.Name,  
                Extension = this.Extension, 
                Filepath = this.Filepath, 
                VirtualFilepath = this.VirtualFilepath, 
                Data = Encoding.UTF8.GetBytes(data) };
            file.Filesize= file.Data.Length;
            return file;
        }

        /// <summary>
        /// Recreates the virtual folder below the output folder and writes the bytes there under
        /// the original name.
        /// </summary>
        public void WriteToFolder(string outdir)
        {
            var fullOutDir = Path.GetFullPath(outdir);
            var virtualPath = fullOutDir + Path.DirectorySeparatorChar + this.VirtualFilepath;
            if (!Directory.Exists(virtualPath))
            {
                Directory.CreateDirectory(virtualPath);
            }

            File.WriteAllBytes(Path.Combine(virtualPath,this.Name + this.Extension),this.Data);
        }
    }
}
