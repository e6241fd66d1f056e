/*
 * Issues and checks XML licenses through the Babel licensing library: the constructor makes a
 * fresh RSA key pair that signs every license Create produces, and Validate passes a license
 * string to a new XmlLicenseManager.
 */
using Babel.Licensing;

namespace Welsatro.Client.Windows.Licensing
{
    class BabelLicenseManager : ILicenseManager
    {
        RSASignature _rsa = null!;
        public ISignatureProvider Signer { get { return _rsa; } }
        public BabelLicenseManager()
        {
            _rsa = new RSASignature();
            _rsa.CreateKeyPair();
            _rsa.GenerateKeyInfo = true;
        }

        public string Create()
        {
            return new XmlLicense()
                .NotForVirtualEnvironment()
                .SignWith(Signer)
                .ToReadableString(string.Empty);
        }

        public void Validate(string license)
        {
            var license1 = new XmlLicenseManager();
            license1.Validate(license, null, null);
        }
    }

}
