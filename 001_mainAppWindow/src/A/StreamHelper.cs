using System.IO;

namespace A
{
    internal static class StreamHelper
    {
        /// <summary>Every byte left in the stream.</summary>
        internal static byte[] ReadAll(Stream stream)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}
