// Stand-in for IKVM's java.security classes: only the members that the converted code calls.
// The provider named in getInstance must have been registered; the work is handed on to BouncyCastle.Cryptography.
using System.Collections.Generic;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace java.security
{
	public class Provider
	{
		internal readonly string name;

		protected Provider(string name)
		{
			this.name = name;
		}
	}

	public static class Security
	{
		private static readonly List<Provider> providers = new List<Provider>();

		public static int addProvider(Provider provider)
		{
			// Java's addProvider adds nothing and returns -1 when a provider of that name is
			// already installed; this stub adds duplicates and returns the list's count.
			providers.Add(provider);
			return providers.Count;
		}

		internal static Provider getProvider(string name)
		{
			Provider provider = providers.Find(p => p.name == name);
			if (provider == null)
			{
				// Java's Security.getProvider returns null for an unknown name; this one throws,
				// standing in for the NoSuchProviderException of Java's getInstance(algorithm,
				// provider).
				throw new java.lang.Exception("no such provider: " + name);
			}
			return provider;
		}
	}

	public interface Key
	{
		byte[] getEncoded();
	}

	public interface PublicKey : Key
	{
	}

	public interface PrivateKey : Key
	{
	}

	// An RSA key held as BouncyCastle parameters; encoded as PKCS#8 (private) or SubjectPublicKeyInfo (public).
	internal sealed class AsymmetricKey : PublicKey, PrivateKey
	{
		internal readonly AsymmetricKeyParameter parameter;

		internal AsymmetricKey(AsymmetricKeyParameter parameter)
		{
			this.parameter = parameter;
		}

		public byte[] getEncoded()
		{
			return this.parameter.IsPrivate
				? PrivateKeyInfoFactory.CreatePrivateKeyInfo(this.parameter).GetDerEncoded()
				: SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(this.parameter).GetDerEncoded();
		}
	}

	public sealed class KeyPair
	{
		private readonly AsymmetricCipherKeyPair pair;

		internal KeyPair(AsymmetricCipherKeyPair pair)
		{
			this.pair = pair;
		}

		public PrivateKey getPrivate()
		{
			return new AsymmetricKey(this.pair.Private);
		}

		public PublicKey getPublic()
		{
			return new AsymmetricKey(this.pair.Public);
		}
	}

	public sealed class KeyPairGenerator
	{
		private readonly IAsymmetricCipherKeyPairGenerator generator;

		private KeyPairGenerator(IAsymmetricCipherKeyPairGenerator generator)
		{
			this.generator = generator;
		}

		public static KeyPairGenerator getInstance(string algorithm, string provider)
		{
			Security.getProvider(provider);
			return new KeyPairGenerator(GeneratorUtilities.GetKeyPairGenerator(algorithm));
		}

		// RSA keys get the public exponent 65537.
		public void initialize(int keySize)
		{
			this.generator.Init(new KeyGenerationParameters(new Org.BouncyCastle.Security.SecureRandom(), keySize));
		}

		public KeyPair generateKeyPair()
		{
			return new KeyPair(this.generator.GenerateKeyPair());
		}
	}

	public sealed class KeyFactory
	{
		public static KeyFactory getInstance(string algorithm, string provider)
		{
			// The algorithm is ignored here, so the key type comes from the encoding itself,
			// whereas Java's KeyFactory checks the algorithm it is given.
			Security.getProvider(provider);
			return new KeyFactory();
		}

		public PrivateKey generatePrivate(spec.PKCS8EncodedKeySpec keySpec)
		{
			return new AsymmetricKey(PrivateKeyFactory.CreateKey(keySpec.encoded));
		}

		public PublicKey generatePublic(spec.X509EncodedKeySpec keySpec)
		{
			return new AsymmetricKey(PublicKeyFactory.CreateKey(keySpec.encoded));
		}
	}

	public sealed class MessageDigest
	{
		private readonly IDigest engine;

		private MessageDigest(IDigest engine)
		{
			this.engine = engine;
		}

		public static MessageDigest getInstance(string algorithm, string provider)
		{
			Security.getProvider(provider);
			return new MessageDigest(DigestUtilities.GetDigest(algorithm));
		}

		public byte[] digest(byte[] input)
		{
			this.engine.BlockUpdate(input, 0, input.Length);
			return DigestUtilities.DoFinal(this.engine);
		}
	}

	public sealed class Signature
	{
		private readonly ISigner signer;

		private Signature(ISigner signer)
		{
			this.signer = signer;
		}

		public static Signature getInstance(string algorithm, string provider)
		{
			Security.getProvider(provider);
			return new Signature(SignerUtilities.GetSigner(algorithm));
		}

		public void initSign(PrivateKey key)
		{
			this.signer.Init(true, ((AsymmetricKey)key).parameter);
		}

		public void initVerify(PublicKey key)
		{
			this.signer.Init(false, ((AsymmetricKey)key).parameter);
		}

		public void update(byte[] data, int offset, int length)
		{
			this.signer.BlockUpdate(data, offset, length);
		}

		public byte[] sign()
		{
			return this.signer.GenerateSignature();
		}

		public bool verify(byte[] signature)
		{
			return this.signer.VerifySignature(signature);
		}
	}

	public class SecureRandom
	{
		private readonly Org.BouncyCastle.Security.SecureRandom random = new Org.BouncyCastle.Security.SecureRandom();

		public virtual void setSeed(byte[] seed)
		{
			this.random.SetSeed(seed);
		}

		// Fresh random bytes from the system's generator, as a seed source gives them.
		public virtual byte[] generateSeed(int length)
		{
			return Org.BouncyCastle.Security.SecureRandom.GetNextBytes(this.random, length);
		}
	}

	public interface Principal
	{
		string getName();
	}
}
