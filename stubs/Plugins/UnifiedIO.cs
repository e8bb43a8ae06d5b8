// Replacement for UnifiedIO: file access relative to one data folder (Directory.Root).
using System.IO;

namespace UnifiedIO
{
    public static class Directory
    {
        public static string Root = Path.Combine(Path.GetTempPath(), "UnifiedIO");

        public static void Create(string path)
        {
            System.IO.Directory.CreateDirectory(Path.Combine(Root, path));
        }
    }

    public static class File
    {
        public static bool Exists(string path)
        {
            return System.IO.File.Exists(Path.Combine(Directory.Root, path));
        }

        public static byte[] ReadBytes(string path)
        {
            return System.IO.File.ReadAllBytes(Path.Combine(Directory.Root, path));
        }

        public static void WriteBytes(string path, byte[] data)
        {
            System.IO.File.WriteAllBytes(Path.Combine(Directory.Root, path), data);
        }
    }
}
