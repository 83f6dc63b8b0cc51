/*
 * Checks that CeaCipher round-trips a buffer under a password and that buffers shorter than 16
 * bytes are refused. Encrypt and Decrypt return 0 on success and -1 on refusal.
 */
using System;
using System.Linq;
using System.Text;
using cn.com.brivetor.icbccrypto;
using Xunit;

public class CeaCipherTests
{
	private static readonly byte[] Password = Encoding.UTF8.GetBytes("12345678");

	[Fact]
	public void EncryptThenDecryptGivesTheDataBackWhenTheLengthIsNotAMultipleOf16()
	{
		// 37 bytes is two 16-byte blocks plus 5 left over, so the partial tail must also come back
		// unchanged.
		byte[] data = Enumerable.Range(0, 37).Select(i => (byte)(i * 7 + 1)).ToArray();
		byte[] encrypted = new byte[37];
		byte[] decrypted = new byte[37];

		Assert.Equal(0, new CeaCipher().Encrypt(data, encrypted, 37, Password, Password.Length));
		Assert.NotEqual(data, encrypted);
		Assert.Equal(0, new CeaCipher().Decrypt(encrypted, decrypted, 37, Password, Password.Length));
		Assert.Equal(data, decrypted);
	}

	[Fact]
	public void FewerThan16BytesAreRefused()
	{
		byte[] shortData = new byte[15];

		Assert.Equal(-1, new CeaCipher().Encrypt(shortData, new byte[15], 15, Password, Password.Length));
		Assert.Equal(-1, new CeaCipher().Decrypt(shortData, new byte[15], 15, Password, Password.Length));
	}
}
