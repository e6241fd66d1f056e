// Stand-in for the Babel.Licensing package (not served here), written from the callers in
// Welsatro.Client.Windows (Welsatro/Client/Windows/Licensing/BabelLicenseManager.cs, App/SignedLicenseManager.cs).
// It builds and signs a licence document with the caller's own RSA key pair, but it holds no
// licence key and validates nothing: XmlLicenseManager.Validate always refuses with a
// LicenseException, so no licence is ever granted by it.
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace Babel.Licensing;

public interface ISignatureProvider
{
    byte[] Sign(byte[] data);
    string? ExportKeyInfo();
}

public class RSASignature : ISignatureProvider
{
    private RSA? rsa;

    /// <summary>When set, the public key goes into the signed licence.</summary>
    public bool GenerateKeyInfo { get; set; }

    public void CreateKeyPair() => rsa = RSA.Create(2048);

    public byte[] Sign(byte[] data) =>
        (rsa ?? throw new InvalidOperationException("No key pair.")).SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);

    public string? ExportKeyInfo() => GenerateKeyInfo && rsa is not null ? Convert.ToBase64String(rsa.ExportSubjectPublicKeyInfo()) : null;
}

public class XmlLicense
{
    public List<string> Restrictions { get; } = new();
    public string? Signature { get; private set; }
    public string? KeyInfo { get; private set; }

    public XmlLicense SignWith(ISignatureProvider signer)
    {
        Signature = Convert.ToBase64String(signer.Sign(Encoding.UTF8.GetBytes(Body().ToString(SaveOptions.DisableFormatting))));
        KeyInfo = signer.ExportKeyInfo();
        return this;
    }

    public string ToReadableString(string? format = null)
    {
        var license = Body();
        if (Signature is not null) license.Add(new XElement("Signature", Signature));
        if (KeyInfo is not null) license.Add(new XElement("KeyInfo", KeyInfo));
        return license.ToString();
    }

    private XElement Body() => new("License", Restrictions.Select(r => new XElement("Restriction", r)));
}

public static class Licenseable
{
    public static T NotForVirtualEnvironment<T>(this T license) where T : XmlLicense
    {
        license.Restrictions.Add("NotForVirtualEnvironment");
        return license;
    }
}

public class LicenseException(string message) : Exception(message);

public class XmlLicenseManager
{
    /// <summary>Always refuses: this stand-in grants no licence.</summary>
    public void Validate(string licenseData, Type? type = null, object? instance = null) =>
        throw new LicenseException("Licence refused: no licence validation is available in this build.");
}
