/*
 * Wraps a concrete SymmetricAlgorithm supplied by a subclass, while also being a
 * SymmetricAlgorithm and an ISymmetricAlgorithm itself. It forwards the overridden properties,
 * transform factories, key and IV generation, equality, hashing and ToString to that inner
 * instance. The constructor runs Initialize, which asks the subclass for the inner algorithm,
 * hashes the secret and installs the derived Key and IV, so a new instance can create transforms
 * at once. Dispose releases the inner algorithm before the base class disposes.
 */
namespace Common.Cryptography
{
	// CLR Namespaces
	using System;
	using System.Collections.Generic;
	using System.Security.Cryptography;

    // Logging Mechanism
	using Common.Framework;
    using Common.Logging;

    public abstract class SymmetricAlgorithmBase : SymmetricAlgorithm, ISymmetricAlgorithm, IEquatable<SymmetricAlgorithmBase>
    {
        /// <summary>
        /// Created once in Initialize; the forwarding members read it through the virtual
        /// SymmetricAlgorithm property, but Dispose uses the field directly.
        /// </summary>
        private SymmetricAlgorithm itsSymmetricAlgorithm;
        private Disposer itsDisposer = new Disposer();
        private static ILog theLog = new LoggerManager().GetLogger(typeof(SymmetricAlgorithmBase));

        /// <summary>
        /// Initialize runs from here, so its override and the four abstract hooks execute before
        /// any subclass constructor body and may rely only on their arguments, not on subclass
        /// fields.
        /// </summary>
        protected SymmetricAlgorithmBase(String secret)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[SymmetricAlgorithmBase] called");
            Initialize(secret);
        }

        #region " Overrides "

        // BlockSize:
        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndaelmanaged.blocksize.aspx
        public override Int32 BlockSize
        {
            get { return SymmetricAlgorithm.BlockSize; }
            set { SymmetricAlgorithm.BlockSize = value; }
        }

        // FeedbackSize:
        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndaelmanaged.feedbacksize.aspx
        public override Int32 FeedbackSize
        {
            get { return SymmetricAlgorithm.FeedbackSize; }
            set { SymmetricAlgorithm.FeedbackSize = value; }
        }

        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndaelmanaged.iv.aspx
        public override Byte[] IV
        {
            get { return SymmetricAlgorithm.IV; }
            // The inner algorithm requires the array's length in bits to equal its BlockSize,
            // which is 16 bytes for a 128-bit block, or it throws CryptographicException.
            set { SymmetricAlgorithm.IV = value; }
        }

        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndaelmanaged.key.aspx
        public override Byte[] Key
        {
            get { return SymmetricAlgorithm.Key; }
            // For Rijndael a 32-byte array also makes KeySize 256; a length outside LegalKeySizes
            // throws CryptographicException.
            set { SymmetricAlgorithm.Key = value; }
        }

        // KeySize for RijndaelManaged:
        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndaelmanaged.keysize.aspx
        public override Int32 KeySize
        {
            get { return SymmetricAlgorithm.KeySize; }
            set { SymmetricAlgorithm.KeySize = value; }
        }

        // http://msdn.microsoft.com/en-us/library/ke8c2fd8.aspx
        public override KeySizes[] LegalBlockSizes
        {
            get { return SymmetricAlgorithm.LegalBlockSizes; }
        }

        // http://msdn.microsoft.com/en-us/library/afff0sat.aspx
        public override KeySizes[] LegalKeySizes
        {
            get { return SymmetricAlgorithm.LegalKeySizes; }
        }

        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndaelmanaged.mode.aspx
        public override CipherMode Mode
        {
            get { return SymmetricAlgorithm.Mode; }
            set { SymmetricAlgorithm.Mode = value; }
        }

        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndaelmanaged.padding.aspx
        public override PaddingMode Padding
        {
            get { return SymmetricAlgorithm.Padding; }
            set { SymmetricAlgorithm.Padding = value; }
        }

        #endregion

        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndaelmanaged.createdecryptor.aspx
        public override ICryptoTransform CreateDecryptor(Byte[] key, Byte[] vector)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CreateDecryptor] called");

            return SymmetricAlgorithm.CreateDecryptor(key, vector);
        }

        public override ICryptoTransform CreateDecryptor()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CreateDecryptor] called");

            // Uses the inner Key and IV that Initialize set from the secret, so an instance built
            // from the same secret decrypts what another encrypted.
            return SymmetricAlgorithm.CreateDecryptor();
        }

        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndaelmanaged.createencryptor.aspx
        public override ICryptoTransform CreateEncryptor(Byte[] key, Byte[] vector)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CreateEncryptor] called");
            
            return SymmetricAlgorithm.CreateEncryptor(key, vector);
        }

        public override ICryptoTransform CreateEncryptor()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CreateEncryptor] called");

            return SymmetricAlgorithm.CreateEncryptor();
        }

        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndaelmanaged.equals.aspx
        public override Boolean Equals(Object other)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Equals] called");

            // Null and objects that are not SymmetricAlgorithmBase become null here and compare
            // unequal.
            return Equals(other as SymmetricAlgorithmBase);
        }

        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndaelmanaged.generateiv.aspx
        public override void GenerateIV()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GenerateIV] called");

            SymmetricAlgorithm.GenerateIV();
        }

        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndaelmanaged.generatekey.aspx
        public override void GenerateKey()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GenerateKey] called");
            
            SymmetricAlgorithm.GenerateKey();
        }

        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndaelmanaged.gethashcode.aspx
        public override Int32 GetHashCode()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetHashCode] called");
            
            // Hashes the inner instance, which matches Equals because Equals also compares inner
            // instances.
            return SymmetricAlgorithm.GetHashCode();
        }

        #region " Public "

        public virtual Boolean Equals(SymmetricAlgorithmBase other)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Equals] called");
            
            // Equality is the inner algorithm's Equals. Where that type keeps reference equality,
            // two wrappers built from the same secret compare unequal, because each has its own
            // inner instance.
            return !ReferenceEquals(other, null) && SymmetricAlgorithm.Equals(other.SymmetricAlgorithm);
        }

        // http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndaelmanaged.tostring.aspx
        public override String ToString()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ToString] called");
            
            return SymmetricAlgorithm.ToString();
        }

        #endregion

        #region " Protected "

        /// <summary>
        /// Turns the secret into the bytes that the key and IV are cut from.
        /// </summary>
        protected abstract List<Byte> GetInitializationHash(String secret);
        /// <summary>
        /// The result must be a key length the inner algorithm accepts.
        /// </summary>
        protected abstract Byte[] GetInitializationKey(List<Byte> hash);
        /// <summary>
        /// Called after the key with the same hash; the length must match the block size in bytes.
        /// </summary>
        protected abstract Byte[] GetInitializationVector(List<Byte> hash);
        /// <summary>
        /// Called first in Initialize, before any property forwards to the inner algorithm.
        /// </summary>
        protected abstract SymmetricAlgorithm GetSymmetricAlgorithm();

        protected virtual SymmetricAlgorithm SymmetricAlgorithm
        {
            get { return itsSymmetricAlgorithm; }
        }

        #endregion

        #region " Override Protected "

        protected override void Dispose(Boolean disposing)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Dispose] called");

            // Hands the inner algorithm to the Disposer helper first, then runs base.Dispose with
            // the same flag through DelegateHelper.SafeRaise.
            itsDisposer.Dispose(itsSymmetricAlgorithm);
            DelegateHelper.SafeRaise<Boolean>(new GenericDelegate<Boolean>(base.Dispose), disposing);
        }

        protected virtual void Initialize(String secret)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Initialize] called");

            // Must come first: the Key and IV setters below forward to this instance, and while it
            // is null they throw NullReferenceException.
            itsSymmetricAlgorithm = GetSymmetricAlgorithm();
            // One hash feeds both key and IV, so the same secret always yields the same pair.
            List<Byte> hash = GetInitializationHash(secret);
            Key = GetInitializationKey(hash);
            IV = GetInitializationVector(hash);
        }

        #endregion

        #region " Explicit "

        /// <summary>
        /// Route the interface's Clear and ValidKeySize to the members inherited from
        /// SymmetricAlgorithm, which this class does not override.
        /// </summary>
        void ISymmetricAlgorithm.Clear() { Clear(); }
        Boolean ISymmetricAlgorithm.ValidKeySize(Int32 keySize) { return ValidKeySize(keySize); }
        #endregion
    }
}
