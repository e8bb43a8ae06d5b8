using System.IO;
using System.IO.Compression;
using System.Text;

namespace garvoVo.BaseLogic.Compression
{
    public static class GZipStream
    {
        public static byte[] CompressString(string text)
        {
            using (var output = new MemoryStream())
            {
                using (var zip = new System.IO.Compression.GZipStream(output, CompressionMode.Compress))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(text);
                    zip.Write(bytes, 0, bytes.Length);
                }
                return output.ToArray();
            }
        }

        public static string UncompressString(byte[] bytes)
        {
            using (var zip = new System.IO.Compression.GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
            using (var reader = new StreamReader(zip, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
