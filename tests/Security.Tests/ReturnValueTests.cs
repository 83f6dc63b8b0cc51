/*
 * Exercises ReturnValue helpers with a 1024-bit RSA key pair generated once for the class. The
 * tests cover Base64, triple DES, RSA in both directions over several blocks, and a key file built
 * by hand with CeaCipher.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using cn.com.brivetor.icbccrypto;
using cn.com.brivetor.obdevan;
using Xunit;

public class ReturnValueTests
{
	// genRSAKey's PKCS#8 private key and X.509 public key, made once for the class.
	private static readonly byte[][] Keys = ReturnValue.genRSAKey(1024, new byte[] { 1, 2, 3 });

	/// <summary>
	/// The cast wraps i * 31 modulo 256, giving 300 varied bytes.
	/// </summary>
	private static readonly byte[] Data = Enumerable.Range(0, 300).Select(i => (byte)(i * 31)).ToArray();

	[Fact]
	public void Base64RoundTripsDataLongerThanOneLine()
	{
		// .NET breaks Base64 lines with CRLF, so the expected text uses LF instead; 300 bytes give
		// 400 characters, more than one line.
		string expected = Convert.ToBase64String(Data, Base64FormattingOptions.InsertLineBreaks).Replace("\r\n", "\n");

		byte[] encoded = ReturnValue.base64enc(Data);

		Assert.Equal(expected, Encoding.ASCII.GetString(encoded));
		Assert.Equal(Data, ReturnValue.base64dec(encoded));
	}

	[Fact]
	public void Base64DecodeGivesNullForCharactersOutsideTheAlphabet()
	{
		Assert.Null(ReturnValue.base64dec(Encoding.ASCII.GetBytes("QUJD$EVG")));
		// "Q===" has too much padding, so it is rejected as well.
		Assert.Null(ReturnValue.base64dec(Encoding.ASCII.GetBytes("Q===")));
	}

	[Fact]
	public void TripleDesRoundTripsWithAGeneratedKey()
	{
		byte[] key = ReturnValue.genDESKey(new byte[] { 9 }, 24);

		byte[] encrypted = ReturnValue.desEncrypt(Data, key);

		Assert.Equal(24, key.Length);
		// PKCS#7 padding takes 300 bytes up to the next multiple of the 8-byte DES block, which is
		// 304.
		Assert.Equal(304, encrypted.Length);
		Assert.Equal(Data, ReturnValue.desDecrypt(encrypted, key));
		// A 16-byte key is refused with null.
		Assert.Null(ReturnValue.desEncrypt(Data, key.Take(16).ToArray()));
	}

	[Fact]
	public void PublicEncryptThenPrivateDecryptOverSeveralBlocks()
	{
		byte[] encrypted = ReturnValue.publicEncrypt(Data, Keys[1]);

		// A 1024-bit modulus takes at most 117 input bytes per block, so 300 bytes become 117 +
		// 117 + 66, three blocks of 128 output bytes.
		Assert.Equal(3 * 128, encrypted.Length);
		Assert.Equal(Data, ReturnValue.privateDecrypt(encrypted, Keys[0]));
	}

	[Fact]
	public void PrivateEncryptThenPublicDecrypt()
	{
		byte[] encrypted = ReturnValue.privateEncrypt(Data, Keys[0]);

		Assert.Equal(Data, ReturnValue.publicDecrypt(encrypted, Keys[1]));
		// Decrypting with another key pair's public key gives null.
		Assert.Null(ReturnValue.publicDecrypt(encrypted, ReturnValue.genRSAKey(1024, new byte[] { 4 })[1]));
	}

	[Fact]
	public void AKeyFileOpensWithItsPasswordAndSignsWithSha256()
	{
		byte[] password = Encoding.UTF8.GetBytes("secret");
		// The key file is two leading bytes, left zero here, followed by the PKCS#8 key encrypted
		// by CeaCipher under the password bytes.
		byte[] keyFile = new byte[Keys[0].Length + 2];
		byte[] encryptedKey = new byte[Keys[0].Length];
		new CeaCipher().Encrypt(Keys[0], encryptedKey, Keys[0].Length, password, password.Length);
		Array.Copy(encryptedKey, 0, keyFile, 2, encryptedKey.Length);

		byte[] signature = ReturnValue.signByHashID(Data, Data.Length, keyFile, "secret".ToCharArray(), "SHA256");

		Assert.Equal(Keys[0], ReturnValue.getPrivateKey(keyFile, "secret".ToCharArray()));
		// The publicly decrypted signature ends with the 32-byte SHA-256 hash of the data.
		Assert.Equal(SHA256.HashData(Data), ReturnValue.publicDecrypt(signature, Keys[1]).TakeLast(32));
		Assert.Null(ReturnValue.signByHashID(Data, Data.Length, keyFile, "wrong".ToCharArray(), "SHA256"));
	}
}
