/*
 * Exposes only the lookup by full subject distinguished name, which CertificateRepository
 * implements.
 */
namespace Common.Cryptography
{
	// BCL Namespaces
	using System;
	
	// CLR Namespaces
	using System.Security.Cryptography;
	using System.Security.Cryptography.X509Certificates;

    public interface ICertificateRepository
    {
        X509Certificate2 FindBySubjectDistinguishedName(String name);
    }
}
