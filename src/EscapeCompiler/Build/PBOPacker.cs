/*
 * Writes a list of in-memory files as one archive: a properties block, a header with one entry per
 * file, the file contents in the same order, and a trailing SHA-1 of everything before it.
 */
using BIS.Core.Streams;
using BIS.PBO;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace EscapeCompiler.Build
{
    class PBOPacker
    {
        public static NLog.Logger log = LogManager.GetCurrentClassLogger();
        public static void PackPBO(string pboName,List<EscapeFile> files, List<string> properties = null)
        {
            try
            {
                var entries = new List<FileEntry>();
                foreach (var file in files)
                {
                    // A file with an empty virtual path would start with a separator, so the
                    // separator is trimmed, turning "\mission.sqm" into "mission.sqm".
                    var path = file.VirtualFilepath + Path.DirectorySeparatorChar + file.Name + file.Extension;
                    path = path.TrimStart(new char[] { Path.DirectorySeparatorChar });
                    var entry = new FileEntry();
                    entry.CompressedMagic = 0;
                    entry.FileName = path;
                    // Seconds since 1970 in UTC. Sizes are stored uncompressed, so DataSize is the
                    // full length.
                    entry.TimeStamp = (int)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
                    entry.UncompressedSize = 0;
                    entry.DataSize = (int)file.Filesize;
                    entries.Add(entry);
                }
                if(properties == null)
                {
                    properties = new List<string>();
                }

                using (FileStream stream = File.Create(pboName))
                {
                    BinaryWriterEx writer = new BinaryWriterEx(stream);
                    BIS.PBO.PBO.WriteProperties(writer, properties);
                    BIS.PBO.PBO.WriteBasicHeader(writer, entries);

                    foreach (var file in files)
                    {
                        writer.Write(file.Data);
                    }
                    // The hash covers the whole stream from the start. ComputeHash reads to the
                    // end, so the zero byte and the 20-byte hash are appended after the data.
                    stream.Position = 0;
                    using (SHA1Managed sha1 = new SHA1Managed())
                    {
                        byte[] hash = sha1.ComputeHash(stream);

                        stream.WriteByte(0);
                        stream.Write(hash, 0, hash.Length);

                        stream.Close();
                    }
                }
            }
            catch(Exception e)
            {
                // The error is logged and rethrown, so callers still see the failure.
                log.Error("Error packing {PboName}:{Error}",pboName,e.Message);
                throw;
            }
        }
    }
}
