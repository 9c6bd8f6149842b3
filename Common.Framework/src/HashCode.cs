/*
 * Computes the SHA-1 hash of a file or stream and returns it as an uppercase hex string of 40
 * characters. The file overload opens the file read-only, allowing other readers, and closes it
 * afterwards. The stream overload seeks to the start first, so the stream must be seekable. It
 * reads the stream to its end.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Common.Framework
{
    public class HashCode 
    {
        #region Public Static Functions

        public static string Generate(string fileName)
        {
            using (Stream fileToUse = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return Generate(fileToUse);
            }
        }

        public static string Generate(Stream stream)
        {
            StringBuilder sb = new StringBuilder();
            stream.Seek(0, SeekOrigin.Begin);

            SHA1CryptoServiceProvider sha1Provider = new SHA1CryptoServiceProvider();
            sha1Provider.ComputeHash(stream);

            // Convert computedHash to string to save in text file
            foreach (byte singleByte in sha1Provider.Hash)
            {
                // X2 writes each byte as two uppercase hex digits, e.g. 10 becomes "0A". The 20
                // hash bytes give 40 characters.
                sb.AppendFormat("{0:X2}", singleByte);
            }
            return sb.ToString();
        }

        #endregion
    }
}
