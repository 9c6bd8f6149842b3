namespace Common.Cryptography
{
	// CLR Namespaces
	using System;
	using System.Configuration;
	using System.IO;
	using System.Security.Cryptography;
	using System.Text;

	// Logging Mechanism
	using Common.Logging;

    [Serializable]
    public class StringEncryption
    {
        /// <summary>
        /// The secret of the one-argument overloads, set for each installation by the appSetting
        /// Common.Cryptography.StringEncryption.Secret rather than carried in the assembly.
        /// </summary>
        public static readonly String theAlgorithmSecret = ConfigurationManager.AppSettings["Common.Cryptography.StringEncryption.Secret"];
        private static ILog theLog = new LoggerManager().GetLogger(typeof(StringEncryption));

        public virtual String Decrypt(String encryptedText) { return Decrypt(encryptedText, theAlgorithmSecret); }
        public virtual String Decrypt(String encryptedText, String secret)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Decrypt] called");

            RijndaelAlgorithm aAlgorithm = new RijndaelAlgorithm(secret);
            Byte[] memoryBytes = Convert.FromBase64String(encryptedText);

            ICryptoTransform aTransform = aAlgorithm.CreateDecryptor();
            
            Byte[] decryptedText = new Byte[memoryBytes.Length];

            // Remember: Cannot declare a using without creating the using on the same line
            // which is why we see nested using's in a lot of .NET code
            using (aTransform)
            using (MemoryStream memoryStream = new MemoryStream(memoryBytes))
            {
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, aTransform, CryptoStreamMode.Read))
                {
                    // Read the data back
                    Int32 bytesRead = 0;
                    Int32 chunkRead;
                    while (bytesRead < decryptedText.Length && (chunkRead = cryptoStream.Read(decryptedText, bytesRead, decryptedText.Length - bytesRead)) > 0)
                        bytesRead += chunkRead;

                    // Return the text back
                    return Encoding.UTF8.GetString(decryptedText, 0, bytesRead);
                }
            }
        }

        public virtual String Encrypt(String plainText) { return Encrypt(plainText, theAlgorithmSecret); }
        public virtual String Encrypt(String plainText, String secret)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Encrypt] called");
            
            RijndaelAlgorithm aAlgorithm = new RijndaelAlgorithm(secret);
            Byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            ICryptoTransform aTransform = aAlgorithm.CreateEncryptor();

            // Remember: Cannot declare a using without creating the using on the same line
            // which is why we see nested using's in a lot of .NET code
            using(aTransform)
            using(MemoryStream memoryStream = new MemoryStream())
            {
                using(CryptoStream cryptoStream = new CryptoStream(memoryStream, aTransform, CryptoStreamMode.Write))
                {
                    // Write all the data to the memory stream
                    cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                    cryptoStream.FlushFinalBlock();

                    Byte[] encryptedBytes = memoryStream.ToArray();

                    // Using Base64 as we need to print this out into streams
                    return Convert.ToBase64String(encryptedBytes);
                }
            }
        }
    }
}
