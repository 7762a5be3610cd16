/*
 * Parses a packed archive into its property strings and its files, asserting each fixed field
 * along the way so that any layout difference fails the test. Read walks the bytes once in the
 * order they were written; Text then looks up a file by its header name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace EscapeCompilerLib.Tests
{
    /// <summary>
    /// Reads back an archive as PBOPacker writes it, checking the layout on the way: the
    /// properties entry, the file entries, the data blocks, a zero byte and the SHA-1 of all before.
    /// </summary>
    class PboReader
    {
        public List<string> Properties { get; } = new List<string>();
        public List<KeyValuePair<string, byte[]>> Files { get; } = new List<KeyValuePair<string, byte[]>>();

        public string Text(string name)
        {
            // Single throws when the name is absent or appears twice.
            return Encoding.UTF8.GetString(Files.Single(f => f.Key == name).Value);
        }

        public static PboReader Read(string path)
        {
            var bytes = File.ReadAllBytes(path);
            var reader = new BinaryReader(new MemoryStream(bytes));
            var pbo = new PboReader();

            Assert.Equal("", ReadString(reader));
            // The packing method matches PBO's VersionMagic, followed by four zero fields.
            Assert.Equal(new[] { 0x56657273, 0, 0, 0, 0 }, ReadInts(reader, 5));
            string text;
            // A value may be empty; only an empty key closes the list.
            while ((text = ReadString(reader)) != "" || pbo.Properties.Count % 2 == 1)
            {
                pbo.Properties.Add(text);
            }

            var sizes = new List<KeyValuePair<string, int>>();
            while ((text = ReadString(reader)) != "")
            {
                var fields = ReadInts(reader, 5);
                // The first three fields are the compressed magic, the uncompressed size and the
                // reserved slot, all zero for a file stored as is; the timestamp in fields[3] goes
                // unchecked and fields[4] is the data size.
                Assert.Equal(new[] { 0, 0, 0 }, new[] { fields[0], fields[1], fields[2] });
                sizes.Add(new KeyValuePair<string, int>(text, fields[4]));
            }
            Assert.Equal(new int[5], ReadInts(reader, 5));

            foreach (var entry in sizes)
            {
                // Data blocks follow in header order, each as long as its entry's data size.
                pbo.Files.Add(new KeyValuePair<string, byte[]>(entry.Key, reader.ReadBytes(entry.Value)));
            }
            // The hash covers every byte before the separating zero byte.
            var hashed = (int)reader.BaseStream.Position;
            Assert.Equal(0, reader.ReadByte());
            Assert.Equal(SHA1.HashData(bytes.AsSpan(0, hashed)), reader.ReadBytes(20));
            // Nothing may follow the 20-byte hash.
            Assert.Equal(bytes.Length, reader.BaseStream.Position);
            return pbo;
        }

        static string ReadString(BinaryReader reader)
        {
            var bytes = new List<byte>();
            byte b;
            while ((b = reader.ReadByte()) != 0)
            {
                bytes.Add(b);
            }
            return Encoding.UTF8.GetString(bytes.ToArray());
        }

        static int[] ReadInts(BinaryReader reader, int count)
        {
            return Enumerable.Range(0, count).Select(i => reader.ReadInt32()).ToArray();
        }
    }
}
