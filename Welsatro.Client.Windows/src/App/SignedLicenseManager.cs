/*
 * Produces signed license strings and checks license data: the constructor creates one RSA key
 * pair per instance, Create signs a new XmlLicense with it, and Validate passes the text to an
 * XmlLicenseManager.
 */
namespace App;



using Babel.Licensing;

using Welsatro.Client.Windows.Licensing;

internal class SignedLicenseManager : ILicenseManager
{
    public ISignatureProvider SignatureProvider => privateSigner;

    private RSASignature privateSigner;

    public SignedLicenseManager()
    {
        privateSigner = new RSASignature();

        privateSigner.CreateKeyPair();

        privateSigner.GenerateKeyInfo = true;
    }

    public string Create() => Licenseable.NotForVirtualEnvironment(new XmlLicense())
                                         .SignWith(SignatureProvider)
                                         .ToReadableString();

    public void Validate(string licenseData)
    {
        new XmlLicenseManager().Validate(licenseData);
    }
}
