using Welsatro.Client.Maui.Utils;

namespace Welsatro.Client.Maui.Tests;

public class UtilsTests
{
    [Fact]
    public void Aes_text_round_trips_through_BCCrypt_with_its_key()
    {
        var crypt = new BCCrypt();
        const string key = "0123456789abcdef";

        var cipher = crypt.AESEncryption("lesson 1: motion", key, false);

        Assert.NotEqual("lesson 1: motion", cipher);
        Assert.Equal("lesson 1: motion", crypt.AESDecryption(cipher, key, false));
    }

    [Fact]
    public void Meeting_values_round_trip_through_CryptoHelper()
    {
        var cipher = CryptoHelper.Encrypt("84512 9931");

        Assert.NotEqual("84512 9931", cipher);
        Assert.Equal("84512 9931", CryptoHelper.Decrypt(cipher));
    }
}
