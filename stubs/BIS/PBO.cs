// Stand-in for the outside PBO writing library (BIS.PBO), which no registry serves. It holds
// only what the library's PBOPacker calls.
using System.Collections.Generic;
using System.Text;
using BIS.Core.Streams;

namespace BIS.PBO
{
    /// <summary>
    /// Writes the PBO header: the properties entry and the file entries. Strings end with one zero
    /// byte; integers are 32-bit little-endian.
    /// </summary>
    public static class PBO
    {
        /// <summary>
        /// The packing method of the first entry, the bytes "sreV" on disk.
        /// </summary>
        const int VersionMagic = 0x56657273;

        /// <summary>
        /// A first entry with an empty name and the "sreV" method, then the alternating keys and
        /// values, closed by an empty string.
        /// </summary>
        public static void WriteProperties(BinaryWriterEx writer, List<string> properties)
        {
            WriteString(writer, "");
            writer.Write(VersionMagic);
            WriteZeros(writer, 4);
            foreach (var property in properties)
            {
                WriteString(writer, property);
            }
            WriteString(writer, "");
        }

        /// <summary>
        /// One entry a file, in order, closed by an entry with an empty name and zero fields.
        /// </summary>
        public static void WriteBasicHeader(BinaryWriterEx writer, List<FileEntry> entries)
        {
            foreach (var entry in entries)
            {
                WriteString(writer, entry.FileName);
                writer.Write(entry.CompressedMagic);
                writer.Write(entry.UncompressedSize);
                writer.Write(0);
                writer.Write(entry.TimeStamp);
                writer.Write(entry.DataSize);
            }
            WriteString(writer, "");
            WriteZeros(writer, 5);
        }

        static void WriteString(BinaryWriterEx writer, string text)
        {
            writer.Write(Encoding.UTF8.GetBytes(text));
            writer.Write((byte)0);
        }

        static void WriteZeros(BinaryWriterEx writer, int count)
        {
            for (int i = 0; i < count; i++)
            {
                writer.Write(0);
            }
        }
    }
}
