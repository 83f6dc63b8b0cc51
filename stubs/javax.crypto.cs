// Stand-in for IKVM's javax.crypto and javax.crypto.spec classes: only the members that the converted code calls.
// Ciphers are BouncyCastle.Cryptography's; "DESEDE" names no mode: ECB with PKCS#7 padding, and no IV is used.
using System;
using java.security;
using java.security.spec;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace javax.crypto
{
	public interface SecretKey : Key
	{
	}

	internal sealed class RawSecretKey : SecretKey
	{
		private readonly byte[] key;

		internal RawSecretKey(byte[] key)
		{
			this.key = key;
		}

		public byte[] getEncoded()
		{
			return (byte[])this.key.Clone();
		}
	}

	public sealed class SecretKeyFactory
	{
		public static SecretKeyFactory getInstance(string algorithm, string provider)
		{
			java.security.Security.getProvider(provider);
			return new SecretKeyFactory();
		}

		public SecretKey generateSecret(spec.DESedeKeySpec keySpec)
		{
			return new RawSecretKey(keySpec.key);
		}
	}

	public sealed class Cipher
	{
		private readonly IBufferedCipher cipher;

		private Cipher(IBufferedCipher cipher)
		{
			this.cipher = cipher;
		}

		public static Cipher getInstance(string transformation, string provider)
		{
			java.security.Security.getProvider(provider);
			return new Cipher(CipherUtilities.GetCipher(transformation));
		}

		// opmode 1 encrypts, 2 decrypts. With PKCS#1 padding a private key makes (and a public key reads) a type-1 block.
		public void init(int opmode, Key key)
		{
			AsymmetricKey asymmetric = key as AsymmetricKey;
			ICipherParameters parameters = asymmetric != null ? (ICipherParameters)asymmetric.parameter : new KeyParameter(key.getEncoded());
			this.cipher.Init(opmode == 1, parameters);
		}

		public void init(int opmode, Key key, AlgorithmParameterSpec parameterSpec)
		{
			this.init(opmode, key);
		}

		// The input block size: for RSA with PKCS#1 padding, modulus bytes less 11 when encrypting, modulus bytes when decrypting.
		public int getBlockSize()
		{
			return this.cipher.GetBlockSize();
		}

		public byte[] doFinal(byte[] input)
		{
			return this.cipher.DoFinal(input);
		}

		public byte[] doFinal(byte[] input, int offset, int length)
		{
			return this.cipher.DoFinal(input, offset, length);
		}
	}
}

namespace javax.crypto.spec
{
	public class IvParameterSpec : AlgorithmParameterSpec
	{
		public IvParameterSpec(byte[] iv)
		{
		}
	}

	public class DESedeKeySpec
	{
		internal readonly byte[] key = new byte[24];

		// The first 24 bytes of the key.
		public DESedeKeySpec(byte[] key)
		{
			Array.Copy(key, 0, this.key, 0, 24);
		}
	}
}
