using callback.TordaDor;

namespace IoCore.Tests;

// Opening a vault the way the client services do (WindowsContainer24Service.Open): the engine's
// stand-in refuses every runtime licence, and the refusal reaches the caller as the vault's
// exception with its code and text; closing and disposing afterwards, as the services' catch does,
// goes through.
public class VaultTests
{
    [Fact]
    public void OpeningAVaultIsRefusedWithoutALicence()
    {
        var vault = new CBVault
        {
            RuntimeLicense = "",
            VaultFile = Path.Combine(Path.GetTempPath(), "course.vault"),
            PathSeparator = '\\',
            UseAccessTime = false,
            ReadOnly = true,
            VaultEncryption = 2
        };

        var error = Assert.Throws<TordaDorException>(() => vault.OpenVault(2, 0));

        Assert.Equal(699, error.Code);
        Assert.Equal("No valid runtime license key.", error.Message);
        Assert.Equal("CBVault", error.Source);
        Assert.False(vault.Active);
        vault.CloseVault();
        vault.Dispose();
    }

    [Fact]
    public void OpeningADriveVaultIsRefusedWithoutALicence()
    {
        using var drive = new CBVaultDrive("") { VaultFile = "course.vault", VaultPassword = "secret" };

        var error = Assert.Throws<TordaDorException>(() => drive.OpenVault(2, 0));

        Assert.Equal(699, error.Code);
        Assert.Equal("No valid runtime license key.", error.Message);
    }
}
