/*
 * Wraps BCEngine for AES string encryption with PKCS7 padding and UTF-8 text. Each call builds a
 * fresh engine, and NewPassword makes a random hex key that suits these calls.
 */
using System.Text;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Security;

namespace Welsatro.Client.Maui.Utils;

public class BCCrypt
{
	private Encoding _encoding;

	private IBlockCipherPadding _padding;

	public BCCrypt()
	{
		_encoding = Encoding.UTF8;
		Pkcs7Padding padding = new Pkcs7Padding();
		_padding = padding;
	}

	public string AESEncryption(string plain, string key, bool fips)
	{
		BCEngine cryptoEngine = new BCEngine(new AesEngine(), _encoding);
		cryptoEngine.SetPadding(_padding);
		return cryptoEngine.Encrypt(plain, key);
	}

	public string AESDecryption(string cipher, string key, bool fips = false)
	{
		BCEngine cryptoEngine = new BCEngine(new AesEngine(), _encoding);
		cryptoEngine.SetPadding(_padding);
		return cryptoEngine.Decrypt(cipher, key);
	}

	/// <summary>
	/// Sixteen random bytes give 32 hex characters, which BCEngine turns into 32 UTF-8 bytes, an
	/// AES-256 key.
	/// </summary>
	public string NewPassword()
	{
		SecureRandom random = new SecureRandom();
		byte[] keys = new byte[16];
		random.NextBytes(keys);
		return Convert.ToHexString(keys);
	}
}
