/*
 * Describes a symmetric cipher with the members of
 * System.Security.Cryptography.SymmetricAlgorithm, so callers can depend on an interface.
 * SymmetricAlgorithmBase satisfies it through inherited and overridden members; disposal comes
 * from IDisposable.
 */
namespace Common.Cryptography
{
	// CLR Namespaces
	using System;
	using System.Security.Cryptography;

    public interface ISymmetricAlgorithm : IDisposable
    {
        Int32 BlockSize { get; set; }
        Int32 FeedbackSize { get; set; }
        Byte[] IV { get; set; }
        Byte[] Key { get; set; }
        Int32 KeySize { get; set; }
        /// <summary>
        /// Each KeySizes entry gives a minimum, maximum and step in bits.
        /// </summary>
        KeySizes[] LegalBlockSizes { get; }
        KeySizes[] LegalKeySizes { get; }
        CipherMode Mode { get; set; }
        PaddingMode Padding { get; set; }

        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndael.clear.aspx
        void Clear();

        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndael.createdecryptor.aspx
        ICryptoTransform CreateDecryptor(Byte[] key, Byte[] vector);
        /// <summary>
        /// Uses the Key and IV currently set on the instance instead of passed-in values.
        /// </summary>
        ICryptoTransform CreateDecryptor();

        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndael.createencryptor.aspx
        ICryptoTransform CreateEncryptor(Byte[] key, Byte[] vector);
        /// <summary>
        /// Like the parameterless decryptor, takes the instance's current Key and IV.
        /// </summary>
        ICryptoTransform CreateEncryptor();

        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndael.generateiv.aspx
        void GenerateIV();

        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndael.generatekey.aspx
        void GenerateKey();

        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndael.validkeysize.aspx
        Boolean ValidKeySize(Int32 bitLength);
    }
}
