namespace Common.Cryptography
{
	// CLR Namespaces
	using System;
	using System.Runtime.Serialization;

    /// <summary>
    /// Thrown by <see cref="CertificateRepository"/> when no valid certificate in the store matches the value searched for.
    /// </summary>
    [Serializable]
    public class CertificateNotFoundException : Exception
    {
        public CertificateNotFoundException(String message) : base(message) { }

        protected CertificateNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
