/*
 * Encrypts and decrypts strings with AES, using a key and IV that PBKDF2 derives from a fixed
 * passphrase and salt, so equal inputs always give equal Base64 output. Text is handled as UTF-16
 * bytes, and Decrypt repeats Encrypt's derivation exactly.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Welsatro.Client.Maui.Utils;

public class CryptoHelper
{
	public static string Encrypt(string encryptString)
	{
		string key = "ENCRYPTION_KEY_PLACEHOLDER";
		byte[] bytesToBeEncrypted = Encoding.Unicode.GetBytes(encryptString);
		using Aes encryptor = Aes.Create();
		Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(key, Encoding.UTF8.GetBytes("SALT_PLACEHOLDER"));
		// Key and IV are consecutive slices of one PBKDF2 stream: the first 32 bytes are the
		// AES-256 key and the next 16 are the IV.
		encryptor.Key = pbkdf2.GetBytes(32);
		encryptor.IV = pbkdf2.GetBytes(16);
		using (MemoryStream ms = new MemoryStream())
		{
			using (CryptoStream cryptoStream = new CryptoStream(ms, encryptor.CreateEncryptor(), CryptoStreamMode.Write))
			{
				cryptoStream.Write(bytesToBeEncrypted, 0, bytesToBeEncrypted.Length);
				// Closing flushes the final padded block into ms before ToArray reads it.
				cryptoStream.Close();
			}
			encryptString = Convert.ToBase64String(ms.ToArray());
			return encryptString;
		}
	}

	public static string Decrypt(string cipherText)
	{
		string key = "ENCRYPTION_KEY_PLACEHOLDER";
		// Base64 holds no spaces, so each space is taken as a '+' lost to URL form decoding and is
		// restored.
		cipherText = cipherText.Replace(" ", "+");
		byte[] bytesToBeDecrypted = Convert.FromBase64String(cipherText);
		using Aes encryptor = Aes.Create();
		Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(key, Encoding.UTF8.GetBytes("SALT_PLACEHOLDER"));
		encryptor.Key = pbkdf2.GetBytes(32);
		encryptor.IV = pbkdf2.GetBytes(16);
		using (MemoryStream ms = new MemoryStream())
		{
			using (CryptoStream cryptoStream = new CryptoStream(ms, encryptor.CreateDecryptor(), CryptoStreamMode.Write))
			{
				cryptoStream.Write(bytesToBeDecrypted, 0, bytesToBeDecrypted.Length);
				cryptoStream.Close();
			}
			cipherText = Encoding.Unicode.GetString(ms.ToArray());
			return cipherText;
		}
	}
}
