namespace Welsatro.Client.Windows.Licensing;

/// <summary>
/// Makes a signed licence for this machine and validates one.
/// </summary>
public interface ILicenseManager
{
    string Create();

    void Validate(string licenseData);
}
