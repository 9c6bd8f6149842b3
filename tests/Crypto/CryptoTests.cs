/*
 * Checks Common.Cryptography from the outside. StringEncryption must round-trip long non-ASCII
 * text under an explicit secret, a default secret and a named one. Two RijndaelAlgorithm instances
 * built from one secret must agree on a 256-bit key and IV. CertificateRepository must report an
 * unmatched subject with CertificateNotFoundException.
 */
namespace Tests.Crypto
{
  using System;
  using System.Security.Cryptography.X509Certificates;
  using Common.Cryptography;
  using Xunit;

  public class CryptoTests
  {
    /// <summary>StringEncryption encrypts to Base64 through RijndaelAlgorithm and decrypts it back.</summary>
    [Fact]
    public void StringEncryptionRoundTripsTextUnderItsSecret()
    {
      string text = "Prix: 118,50 € " + new string('x', 3000);
      StringEncryption encryption = new StringEncryption();

      string encrypted = encryption.Encrypt(text, "secret");
      // Convert.FromBase64String throws on text that is not Base64, so this checks the output's
      // form as well as that it is not empty.
      Assert.NotEmpty(Convert.FromBase64String(encrypted));
      Assert.Equal(text, encryption.Decrypt(encrypted, "secret"));
      Assert.Equal(text, encryption.Decrypt(encryption.Encrypt(text)));
      Assert.Equal(text, encryption.Decrypt(encryption.Encrypt(text), "test secret"));
      Assert.NotEqual(encrypted, encryption.Encrypt(text, "other secret"));

      using (RijndaelAlgorithm first = new RijndaelAlgorithm("secret"))
      using (RijndaelAlgorithm second = new RijndaelAlgorithm("secret"))
      {
        Assert.Equal(256, first.KeySize);
        Assert.Equal(first.Key, second.Key);
        Assert.Equal(first.IV, second.IV);
      }
    }

    /// <summary>A subject that no valid certificate in the store carries gives CertificateNotFoundException.</summary>
    [Fact]
    public void CertificateRepositoryThrowsWhenNoCertificateMatches()
    {
      using (CertificateRepository repository = new CertificateRepository(StoreLocation.CurrentUser))
      {
        CertificateNotFoundException ex = Assert.Throws<CertificateNotFoundException>(
          () => repository.FindBySubjectName("CN=No Such Subject 7f3a, O=Tests"));
        // The message is expected to carry only the common name, without the CN= prefix or the O
        // part.
        Assert.Equal("Certificate not found: No Such Subject 7f3a", ex.Message);
      }
    }
  }
}
