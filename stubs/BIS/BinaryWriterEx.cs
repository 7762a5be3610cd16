// Stand-in for the outside PBO writing library (BIS.Core), which no registry serves. It holds
// only what the library's PBOPacker calls.
using System.IO;

namespace BIS.Core.Streams
{
    /// <summary>
    /// A BinaryWriter over a stream; integers are written 32-bit little-endian.
    /// </summary>
    public class BinaryWriterEx : BinaryWriter
    {
        public BinaryWriterEx(Stream output) : base(output)
        {
        }
    }
}
