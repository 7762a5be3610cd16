// Stand-in for the outside PBO writing library (BIS.PBO), which no registry serves. It holds
// only what the library's PBOPacker calls.
namespace BIS.PBO
{
    /// <summary>
    /// One entry of a PBO header.
    /// </summary>
    public class FileEntry
    {
        public string FileName { get; set; }
        public int CompressedMagic { get; set; }
        public int UncompressedSize { get; set; }
        public int TimeStamp { get; set; }
        public int DataSize { get; set; }
    }
}
