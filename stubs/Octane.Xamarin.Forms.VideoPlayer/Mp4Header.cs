// Stands in for the Octane video player (a renderer-backed view) and does only what the app calls.
using System;
using System.IO;
using System.Text;

namespace Octane.Xamarin.Forms.VideoPlayer
{
    /// <summary>
    /// Reads a clip's length from the movie header (moov/mvhd) of an MP4 file.
    /// </summary>
    internal static class Mp4Header
    {
        /// <summary>
        /// Gets the length, or null when the file has no movie header. Read errors are thrown.
        /// </summary>
        public static TimeSpan? ReadDuration(string path)
        {
            using var reader = new BinaryReader(File.OpenRead(path));

            if (!FindBox(reader, reader.BaseStream.Length, "moov", out var moovEnd) || !FindBox(reader, moovEnd, "mvhd", out _))
                return null;

            // Version 1 has 64-bit times and duration; both skip 3 bytes of flags first.
            var version = reader.ReadByte();
            reader.BaseStream.Seek(version == 1 ? 19 : 11, SeekOrigin.Current);
            var timescale = ReadUInt32(reader);
            var duration = version == 1 ? ReadUInt64(reader) : ReadUInt32(reader);

            return timescale == 0 ? null : TimeSpan.FromSeconds((double)duration / timescale);
        }

        /// <summary>
        /// Walks the boxes up to <paramref name="end"/> and stops inside the first of the given type.
        /// </summary>
        private static bool FindBox(BinaryReader reader, long end, string type, out long boxEnd)
        {
            var stream = reader.BaseStream;
            boxEnd = 0;

            while (stream.Position + 8 <= end)
            {
                var start = stream.Position;
                long size = ReadUInt32(reader);
                var name = Encoding.ASCII.GetString(reader.ReadBytes(4));

                // A size of 1 means a 64-bit size follows; 0 means the box runs to the end.
                size = size == 1 ? (long)ReadUInt64(reader) : size == 0 ? end - start : size;
                boxEnd = start + size;

                if (name == type)
                    return true;

                if (size < 8)
                    return false;

                stream.Position = boxEnd;
            }

            return false;
        }

        private static uint ReadUInt32(BinaryReader reader)
        {
            var b = reader.ReadBytes(4);
            return b.Length == 4 ? (uint)(b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]) : throw new EndOfStreamException();
        }

        private static ulong ReadUInt64(BinaryReader reader) => (ulong)ReadUInt32(reader) << 32 | ReadUInt32(reader);
    }
}
