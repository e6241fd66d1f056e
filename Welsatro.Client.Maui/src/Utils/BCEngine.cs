/*
 * Runs a BouncyCastle block cipher over strings. Encrypt encodes text with the given encoding and
 * returns Base64, and Decrypt reverses both steps. Both go through BouncyCastleCrypto, which
 * builds a new buffered cipher on every call from the block cipher and any padding set through
 * SetPadding.
 */
using System;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace Welsatro.Client.Maui.Utils;

public class BCEngine
{
	private readonly Encoding _encoding;

	private readonly IBlockCipher _blockCipher;

	private PaddedBufferedBlockCipher _cipher;

	private IBlockCipherPadding _padding;

	public BCEngine(IBlockCipher blockCipher, Encoding encoding)
	{
		_blockCipher = blockCipher;
		_encoding = encoding;
	}

	/// <summary>
	/// A null padding is ignored, so any earlier padding stays.
	/// </summary>
	public void SetPadding(IBlockCipherPadding padding)
	{
		if (padding != null)
		{
			_padding = padding;
		}
	}

	public string Encrypt(string plain, string key)
	{
		return Convert.ToBase64String(BouncyCastleCrypto(forEncrypt: true, _encoding.GetBytes(plain), key));
	}

	public string Decrypt(string cipher, string key)
	{
		byte[] bytes = BouncyCastleCrypto(forEncrypt: false, Convert.FromBase64String(cipher), key);
		return _encoding.GetString(bytes, 0, bytes.Length);
	}

	private byte[] BouncyCastleCrypto(bool forEncrypt, byte[] input, string key)
	{
		try
		{
			// With a padding set, the block cipher is used directly with it; without one, it is
			// wrapped in CBC with the buffered cipher's default padding.
			_cipher = ((_padding == null) ? new PaddedBufferedBlockCipher(new CbcBlockCipher(_blockCipher)) : new PaddedBufferedBlockCipher(_blockCipher, _padding));
			// For AES these bytes must number 16, 24 or 32; a 32-character hex key gives 32.
			byte[] keys = _encoding.GetBytes(key);
			_cipher.Init(forEncrypt, new KeyParameter(keys));
			return _cipher.DoFinal(input);
		}
		catch (CryptoException ex)
		{
			// Bad padding on decrypt arrives here as a CryptoException subtype and is rethrown
			// carrying only its message.
			throw new CryptoException(ex.Message);
		}
	}
}
