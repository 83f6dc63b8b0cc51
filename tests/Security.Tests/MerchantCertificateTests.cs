/*
 * Checks ReturnValue against a sample merchant certificate and its password-protected key file,
 * both copied next to the test assembly. It covers signing, verification, RSA encryption round
 * trips, reading the subject from the certificate, and refusal of a truncated certificate. The
 * static fields read the files once, so a missing file fails every test in the class.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using cn.com.brivetor.obdevan;
using Xunit;

// samples/merchant.crt and its key file samples/merchant.key, password 12345678.
public class MerchantCertificateTests
{
	private static readonly byte[] Cert = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "merchant.crt"));

	private static readonly byte[] KeyFile = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "merchant.key"));

	private static readonly char[] Password = "12345678".ToCharArray();

	private static readonly byte[] Data = Encoding.UTF8.GetBytes("order=1001&amount=9.90");

	[Fact]
	public void Sha1SignatureVerifiesAgainstTheCertificate()
	{
		byte[] signature = ReturnValue.sign(Data, Data.Length, KeyFile, Password);
		byte[] changed = Encoding.UTF8.GetBytes("order=1001&amount=9.91");

		// sign gives the same bytes as signByHashID with "SHA1", so SHA-1 is the hash sign uses.
		Assert.Equal(signature, ReturnValue.signByHashID(Data, Data.Length, KeyFile, Password, "SHA1"));
		Assert.Equal(0, ReturnValue.verifySign(Data, Data.Length, Cert, signature));
		Assert.Equal(1, ReturnValue.verifySign(changed, changed.Length, Cert, signature));
		Assert.Equal(0, ReturnValue.verifySign_all(1, Data, Data.Length, Cert, signature));
		Assert.Equal(-1, ReturnValue.verifySign_all(0, Data, Data.Length, Cert, signature));
	}

	[Fact]
	public void Sha256SignatureVerifiesAgainstTheCertificate()
	{
		byte[] signature = ReturnValue.signByHashID(Data, Data.Length, KeyFile, Password, "SHA256");

		Assert.Equal(0, ReturnValue.verifySign_all(0, Data, Data.Length, Cert, signature));
		// An unsupported hash name gives null rather than a signature.
		Assert.Null(ReturnValue.signByHashID(Data, Data.Length, KeyFile, Password, "MD5"));
	}

	[Fact]
	public void EncryptToTheCertificateAndDecryptWithTheKeyFile()
	{
		byte[] data = Enumerable.Range(0, 200).Select(i => (byte)i).ToArray();

		Assert.Equal(data, ReturnValue.privateDecryptPwd(ReturnValue.publicEncryptCert(data, Cert), KeyFile, Password));
		byte[] encrypted = ReturnValue.publicEncrypt(data, ReturnValue.getPublicKey(Cert));
		Assert.Equal(data, ReturnValue.privateDecrypt(encrypted, ReturnValue.getPrivateKey(KeyFile, Password)));
	}

	[Fact]
	public void CertIDReadsTheSubjectFromDerAndFromChunks()
	{
		// Each piece of up to 200 bytes is prefixed by a zero byte and a two-byte big-endian
		// length; a full piece gets 0, 0, 200.
		byte[] chunked = Cert.Chunk(200).SelectMany(c => new byte[] { 0, (byte)(c.Length >> 8), (byte)c.Length }.Concat(c)).ToArray();

		// The subject values come out in this order, each followed by a newline.
		Assert.Equal("test merchant\nMerchants\nTest Bank\nCN\n", ReturnValue.getCertID(Cert));
		Assert.Equal("test merchant\nMerchants\nTest Bank\nCN\n", ReturnValue.getCertID(chunked));
	}

	[Fact]
	public void ACertificateCutShortIsRefused()
	{
		byte[] cut = Cert.Take(Cert.Length - 10).ToArray();
		byte[] signature = ReturnValue.sign(Data, Data.Length, KeyFile, Password);

		Assert.True(ReturnValue.checkCertLength(Cert));
		Assert.False(ReturnValue.checkCertLength(cut));
		Assert.Equal(-1, ReturnValue.verifySign(Data, Data.Length, cut, signature));
	}
}
