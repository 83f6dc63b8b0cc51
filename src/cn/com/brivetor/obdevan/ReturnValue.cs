/*
 * Provides static RSA, triple-DES, SHA-1/SHA-256 signing, certificate and Base64 helpers, all
 * built on providers looked up by the name "BRIVETOR", which the static constructor registers
 * before any member runs. Password-protected private keys are unwrapped first: two leading bytes
 * are dropped and the rest is decrypted by CeaCipher into a PKCS#8 key. That key then feeds the
 * chunked RSA routines or a Signature object. Certificates may arrive as DER or as a run of
 * length-prefixed chunks, which several methods join before parsing. Almost every method catches
 * Java-mapped exceptions, prints them, and returns null (or a failure code) instead of throwing.
 */
using System;
using cn.com.brivetor.icbccrypto;
using cn.com.brivetor.jce.provider;
using cn.com.brivetor.util.base64;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.security;
using java.security.cert;
using java.security.spec;
using java.util;
using javax.crypto;
using javax.crypto.spec;

#pragma warning disable 1591

namespace cn.com.brivetor.obdevan
{
	public class ReturnValue : global::java.lang.Object
	{

		public static void DoNothing()
		{
		}

		/// <summary>
		/// Unwraps a password-protected key and RSA-encrypts src with it. The stored key's first
		/// two bytes are skipped and the remaining bytes are decrypted by CeaCipher into a buffer
		/// of the same size, which is then parsed as PKCS#8 by privateEncrypt. A nonzero status
		/// from Decrypt returns null without any RSA work.
		/// </summary>
		[Throws(new string[]
		{
			"java.security.NoSuchAlgorithmException",
			"java.security.NoSuchProviderException",
			"java.io.IOException",
			"java.security.spec.InvalidKeySpecException"
		})]
		public static byte[] privateEncryptPwd(byte[] src, byte[] privateKey, char[] keyPass)
		{
			byte[] result;
			try
			{
				byte[] encryptedKey = new byte[privateKey.Length - 2];
				Array.Copy(privateKey, 2, encryptedKey, 0, encryptedKey.Length);
				CeaCipher cea = new CeaCipher();
				// String.getBytes uses the platform default charset, so the key bytes for a
				// non-ASCII password depend on that charset.
				byte[] passBytes = global::java.lang.String.instancehelper_getBytes(new string(keyPass));
				byte[] plainKey = new byte[encryptedKey.Length];
				int status = cea.Decrypt(encryptedKey, plainKey, encryptedKey.Length, passBytes, passBytes.Length);
				if (status == 0)
				{
					result = ReturnValue.privateEncrypt(src, plainKey);
				}
				else
				{
					result = null;
				}
			}
			catch (global::System.Exception ex)
			{
				// Same pattern in every method: an exception that maps to java.lang.Exception is
				// printed and becomes a null result, and any other exception is rethrown
				// unchanged.
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Hashes the whole src array with SHA-1 (srcLen is not read) and RSA-encrypts the 20-byte
		/// digest with the unwrapped private key. The digest is not wrapped in a DigestInfo
		/// structure, so a verifier must compare the recovered bytes with the bare digest, as
		/// verifySign and the 20-byte branch of verifySign_all do. Returns null if the key cannot
		/// be unwrapped.
		/// </summary>
		[Throws(new string[]
		{
			"java.security.SignatureException",
			"java.security.NoSuchAlgorithmException",
			"java.security.InvalidKeyException",
			"java.security.NoSuchProviderException"
		})]
		public static byte[] signSHA1(byte[] src, int srcLen, byte[] privateKey, char[] keyPass)
		{
			byte[] result;
			try
			{
				MessageDigest digest = MessageDigest.getInstance("SHA-1", "BRIVETOR");
				byte[] hash = digest.digest(src);
				result = ReturnValue.privateEncryptPwd(hash, privateKey, keyPass);
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Unwraps the password-protected key exactly as privateEncryptPwd does, then produces a
		/// standard SHA256withRSA signature over all of src. A CeaCipher failure or any mapped
		/// exception gives null.
		/// </summary>
		[Throws(new string[]
		{
			"java.security.NoSuchAlgorithmException",
			"java.security.NoSuchProviderException",
			"java.io.IOException",
			"java.security.spec.InvalidKeySpecException"
		})]
		public static byte[] sha256SignPwd(byte[] src, byte[] privateKey, char[] keyPass)
		{
			byte[] result;
			try
			{
				byte[] encryptedKey = new byte[privateKey.Length - 2];
				Array.Copy(privateKey, 2, encryptedKey, 0, encryptedKey.Length);
				CeaCipher cea = new CeaCipher();
				byte[] passBytes = global::java.lang.String.instancehelper_getBytes(new string(keyPass));
				byte[] plainKey = new byte[encryptedKey.Length];
				int status = cea.Decrypt(encryptedKey, plainKey, encryptedKey.Length, passBytes, passBytes.Length);
				if (status != 0)
				{
					result = null;
				}
				else
				{
					PKCS8EncodedKeySpec pkcs8EncodedKeySpec = new PKCS8EncodedKeySpec(plainKey);
					KeyFactory keyFactory = KeyFactory.getInstance("RSA", "BRIVETOR");
					PrivateKey rsaPrivateKey = keyFactory.generatePrivate(pkcs8EncodedKeySpec);
					Signature signer = Signature.getInstance("SHA256withRSA", "BRIVETOR");
					signer.initSign(rsaPrivateKey);
					signer.update(src, 0, src.Length);
					result = signer.sign();
				}
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Returns true only for a DER SEQUENCE (tag 48, 0x30) whose length uses the two-byte long
		/// form (130, 0x82), that is at least 256 bytes long, and whose declared length matches the
		/// array. There is no exception handling, so a null or empty array throws from the
		/// indexing. Chunked certificates fail the header test, so callers of this check never
		/// reach the chunk-joining code.
		/// </summary>
		public static bool checkCertLength(byte[] cert)
		{
			bool result;
			if (cert[0] != 48)
			{
				result = false;
			}
			else if (cert[1] != 130u)
			{
				result = false;
			}
			else
			{
				int certLength = cert.Length;
				// Rejecting arrays under 256 bytes also guarantees that cert[2] and cert[3] exist
				// before they are read.
				if (certLength < 256)
				{
					result = false;
				}
				else
				{
					// Declared content length is cert[2]*256 + cert[3], plus 4 for the tag, the
					// 0x82 byte and the two length bytes. For example, bytes 30 82 03 10 give
					// 768+16+4 = 788, so only a 788-byte array passes.
					int declaredLength = cert[2] * 16 * 16;
					declaredLength += cert[3] + 4;
					if (declaredLength != certLength)
					{
						result = false;
					}
					else
					{
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Parses the certificate (joining chunks if needed), takes its public key in X.509
		/// encoding and passes it with src to publicDecrypt. Any parse or decrypt failure is
		/// printed and yields null.
		/// </summary>
		[Throws(new string[]
		{
			"java.security.cert.CertificateException",
			"java.io.IOException",
			"java.security.NoSuchProviderException",
			"java.security.spec.InvalidKeySpecException",
			"java.security.NoSuchAlgorithmException"
		})]
		public static byte[] publicDecryptCert(byte[] src, byte[] cert)
		{
			byte[] result = null;
			try
			{
				// Input that does not start with 30 82 is treated as a sequence of chunks, each a
				// 3-byte big-endian length followed by that many bytes. For example, 00 00 05 + 5
				// bytes + 00 00 02 + 2 bytes (13 bytes) joins into 7 bytes, with headerBytes
				// ending at 6.
				if (cert[0] != 48 || cert[1] != 130u)
				{
					int certLength = cert.Length;
					byte[] joined = new byte[certLength];
					int offset = 0;
					int headerBytes = 0;
					int chunkLength = 0;
					while (offset < certLength)
					{
						chunkLength = cert[offset] << 16;
						chunkLength += cert[offset + 1] << 8;
						chunkLength += cert[offset + 2];
						// Writing at offset - headerBytes packs the chunk bodies contiguously with
						// their headers removed. A length that runs past the end of the array
						// throws, and the catch below turns that into null.
						Array.Copy(cert, offset + 3, joined, offset - headerBytes, chunkLength);
						offset += chunkLength + 3;
						headerBytes += 3;
					}
					cert = new byte[certLength - headerBytes];
					certLength -= headerBytes;
					Array.Copy(joined, 0, cert, 0, certLength);
				}
				CertificateFactory certificateFactory = CertificateFactory.getInstance("X.509", "BRIVETOR");
				ByteArrayInputStream byteArrayInputStream = new ByteArrayInputStream(cert);
				global::java.security.cert.Certificate certificate = certificateFactory.generateCertificate(byteArrayInputStream);
				byteArrayInputStream.close();
				PublicKey publicKey = certificate.getPublicKey();
				byte[] encoded = publicKey.getEncoded();
				// The key is re-encoded so that publicDecrypt can rebuild it from an
				// X509EncodedKeySpec.
				result = ReturnValue.publicDecrypt(src, encoded);
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// RSA/PKCS1 encryption with a PKCS#8 private key. src is split into blocks of
		/// getBlockSize() bytes, each block is encrypted on its own, and the ciphertexts are
		/// concatenated. Mode 1 is Cipher.ENCRYPT_MODE.
		/// </summary>
		[Throws(new string[]
		{
			"java.security.NoSuchAlgorithmException",
			"java.security.NoSuchProviderException",
			"java.io.IOException",
			"java.security.spec.InvalidKeySpecException"
		})]
		public static byte[] privateEncrypt(byte[] src, byte[] privateKey)
		{
			byte[] result = null;
			try
			{
				PKCS8EncodedKeySpec pkcs8EncodedKeySpec = new PKCS8EncodedKeySpec(privateKey);
				KeyFactory keyFactory = KeyFactory.getInstance("RSA", "BRIVETOR");
				PrivateKey rsaPrivateKey = keyFactory.generatePrivate(pkcs8EncodedKeySpec);
				Cipher cipher = Cipher.getInstance("RSA/ECB/PKCS1Padding", "BRIVETOR");
				cipher.init(1, rsaPrivateKey);
				int blockSize = cipher.getBlockSize();
				int remaining = src.Length;
				int roundedUp = remaining + blockSize - 1;
				int blockCount;
				// blockCount is the ceiling of src.Length / blockSize. The -1 branch gives the
				// same value as dividing by -1.
				if (blockSize == -1)
				{
					blockCount = -roundedUp;
				}
				else
				{
					blockCount = roundedUp / blockSize;
				}
				// Space is reserved per block at blockSize + 11 bytes. For example, if
				// getBlockSize reports 117 and src has 200 bytes, blockCount is (200+116)/117 = 2
				// and the array has 256 bytes.
				result = new byte[blockCount * (blockSize + 11)];
				byte[] chunk = null;
				int outputOffset;
				int inputOffset;
				// The loop runs only while more than one block remains. A length that is an exact
				// multiple of blockSize therefore ends with a full final block rather than an
				// empty one, and an empty src goes straight to a single doFinal over zero bytes.
				for (inputOffset = (outputOffset = 0); remaining > blockSize; outputOffset += chunk.Length)
				{
					cipher.init(1, rsaPrivateKey);
					chunk = cipher.doFinal(src, inputOffset, blockSize);
					Array.Copy(chunk, 0, result, outputOffset, chunk.Length);
					inputOffset += blockSize;
					remaining -= blockSize;
				}
				cipher.init(1, rsaPrivateKey);
				chunk = cipher.doFinal(src, inputOffset, remaining);
				// The result keeps its allocated size and is not trimmed to outputOffset +
				// chunk.Length, unlike the two decrypt methods.
				Array.Copy(chunk, 0, result, outputOffset, chunk.Length);
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Block-wise RSA/PKCS1 decryption with a PKCS#8 private key (mode 2, Cipher.DECRYPT_MODE).
		/// It is the inverse of publicEncrypt. Each ciphertext block of getBlockSize() bytes is
		/// decrypted separately and the plaintexts are concatenated.
		/// </summary>
		[Throws(new string[]
		{
			"java.security.NoSuchAlgorithmException",
			"java.security.NoSuchProviderException",
			"java.io.IOException",
			"java.security.spec.InvalidKeySpecException"
		})]
		public static byte[] privateDecrypt(byte[] src, byte[] privateKey)
		{
			byte[] result = null;
			try
			{
				PKCS8EncodedKeySpec pkcs8EncodedKeySpec = new PKCS8EncodedKeySpec(privateKey);
				KeyFactory keyFactory = KeyFactory.getInstance("RSA", "BRIVETOR");
				PrivateKey rsaPrivateKey = keyFactory.generatePrivate(pkcs8EncodedKeySpec);
				Cipher cipher = Cipher.getInstance("RSA/ECB/PKCS1Padding", "BRIVETOR");
				cipher.init(2, rsaPrivateKey);
				int blockSize = cipher.getBlockSize();
				int remaining = src.Length;
				int roundedUp = remaining + blockSize - 1;
				int blockCount;
				if (blockSize == -1)
				{
					blockCount = -roundedUp;
				}
				else
				{
					blockCount = roundedUp / blockSize;
				}
				// Scratch space assumes at most blockSize - 11 plaintext bytes per block. For
				// example, with a reported block size of 128 and 256 input bytes, blockCount is
				// (256+127)/128 = 2 and the buffer holds 234 bytes.
				byte[] buffer = new byte[blockCount * (blockSize - 11)];
				byte[] chunk = null;
				int inputOffset;
				int outputOffset;
				for (inputOffset = (outputOffset = 0); remaining > blockSize; outputOffset += chunk.Length)
				{
					cipher.init(2, rsaPrivateKey);
					chunk = cipher.doFinal(src, inputOffset, blockSize);
					Array.Copy(chunk, 0, buffer, outputOffset, chunk.Length);
					inputOffset += blockSize;
					remaining -= blockSize;
				}
				cipher.init(2, rsaPrivateKey);
				chunk = cipher.doFinal(src, inputOffset, remaining);
				Array.Copy(chunk, 0, buffer, outputOffset, chunk.Length);
				// The output is trimmed to the bytes actually produced, so padding-removed blocks
				// of varying length give an exact-size result.
				result = new byte[outputOffset + chunk.Length];
				Array.Copy(buffer, 0, result, 0, outputOffset + chunk.Length);
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Same block splitting and sizing as privateEncrypt, but the key is an X.509-encoded RSA
		/// public key. The result is likewise returned at its allocated size.
		/// </summary>
		[Throws(new string[]
		{
			"java.io.IOException",
			"java.security.NoSuchProviderException",
			"java.security.spec.InvalidKeySpecException",
			"java.security.NoSuchAlgorithmException"
		})]
		public static byte[] publicEncrypt(byte[] src, byte[] publicKey)
		{
			byte[] result = null;
			try
			{
				X509EncodedKeySpec x509EncodedKeySpec = new X509EncodedKeySpec(publicKey);
				KeyFactory keyFactory = KeyFactory.getInstance("RSA", "BRIVETOR");
				PublicKey rsaPublicKey = keyFactory.generatePublic(x509EncodedKeySpec);
				Cipher cipher = Cipher.getInstance("RSA/ECB/PKCS1Padding", "BRIVETOR");
				cipher.init(1, rsaPublicKey);
				int blockSize = cipher.getBlockSize();
				int remaining = src.Length;
				int roundedUp = remaining + blockSize - 1;
				int blockCount;
				if (blockSize == -1)
				{
					blockCount = -roundedUp;
				}
				else
				{
					blockCount = roundedUp / blockSize;
				}
				result = new byte[blockCount * (blockSize + 11)];
				byte[] chunk = null;
				int outputOffset;
				int inputOffset;
				for (inputOffset = (outputOffset = 0); remaining > blockSize; outputOffset += chunk.Length)
				{
					cipher.init(1, rsaPublicKey);
					chunk = cipher.doFinal(src, inputOffset, blockSize);
					Array.Copy(chunk, 0, result, outputOffset, chunk.Length);
					inputOffset += blockSize;
					remaining -= blockSize;
				}
				cipher.init(1, rsaPublicKey);
				chunk = cipher.doFinal(src, inputOffset, remaining);
				Array.Copy(chunk, 0, result, outputOffset, chunk.Length);
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Counterpart of privateEncrypt. It decrypts block-wise with an X.509-encoded public key
		/// and trims the output to the bytes produced. publicDecryptCert uses it to recover digests
		/// made by signSHA1.
		/// </summary>
		[Throws(new string[]
		{
			"java.io.IOException",
			"java.security.NoSuchProviderException",
			"java.security.spec.InvalidKeySpecException",
			"java.security.NoSuchAlgorithmException"
		})]
		public static byte[] publicDecrypt(byte[] src, byte[] publicKey)
		{
			byte[] result = null;
			try
			{
				X509EncodedKeySpec x509EncodedKeySpec = new X509EncodedKeySpec(publicKey);
				KeyFactory keyFactory = KeyFactory.getInstance("RSA", "BRIVETOR");
				PublicKey rsaPublicKey = keyFactory.generatePublic(x509EncodedKeySpec);
				Cipher cipher = Cipher.getInstance("RSA/ECB/PKCS1Padding", "BRIVETOR");
				cipher.init(2, rsaPublicKey);
				int blockSize = cipher.getBlockSize();
				int remaining = src.Length;
				int roundedUp = remaining + blockSize - 1;
				int blockCount;
				if (blockSize == -1)
				{
					blockCount = -roundedUp;
				}
				else
				{
					blockCount = roundedUp / blockSize;
				}
				byte[] buffer = new byte[blockCount * (blockSize - 11)];
				byte[] chunk = null;
				int inputOffset;
				int outputOffset;
				for (inputOffset = (outputOffset = 0); remaining > blockSize; outputOffset += chunk.Length)
				{
					cipher.init(2, rsaPublicKey);
					chunk = cipher.doFinal(src, inputOffset, blockSize);
					Array.Copy(chunk, 0, buffer, outputOffset, chunk.Length);
					inputOffset += blockSize;
					remaining -= blockSize;
				}
				cipher.init(2, rsaPublicKey);
				chunk = cipher.doFinal(src, inputOffset, remaining);
				Array.Copy(chunk, 0, buffer, outputOffset, chunk.Length);
				result = new byte[outputOffset + chunk.Length];
				Array.Copy(buffer, 0, result, 0, outputOffset + chunk.Length);
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				result = null;
			}
			return result;
		}

		public ReturnValue()
		{
		}

		/// <summary>
		/// Encodes src with MyBASE64Encoder and returns the text as bytes in the platform default
		/// charset, or null if encoding throws.
		/// </summary>
		public static byte[] base64enc(byte[] src)
		{
			byte[] bytes;
			try
			{
				MyBASE64Encoder myBASE64Encoder = new MyBASE64Encoder();
				string @string = myBASE64Encoder.encode(src);
				bytes = global::java.lang.String.instancehelper_getBytes(@string);
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				bytes = null;
			}
			return bytes;
		}

		/// <summary>
		/// Decodes Base64 text read from src through a stream, or returns null on a mapped
		/// exception.
		/// </summary>
		public static byte[] base64dec(byte[] src)
		{
			byte[] result;
			try
			{
				MyBASE64Decoder myBASE64Decoder = new MyBASE64Decoder();
				ByteArrayInputStream byteArrayInputStream = new ByteArrayInputStream(src);
				result = myBASE64Decoder.decodeBuffer(byteArrayInputStream);
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Triple-DES encryption through the provider's "DESEDE" transformation. The IV is fixed at
		/// bytes 1 to 8 and is the same one desDecrypt builds. DESedeKeySpec reads the first 24
		/// bytes of key and throws for a shorter key, so the result is then null.
		/// </summary>
		[Throws(new string[]
		{
			"java.security.spec.InvalidKeySpecException",
			"java.io.IOException",
			"java.security.NoSuchProviderException",
			"java.security.NoSuchAlgorithmException"
		})]
		public static byte[] desEncrypt(byte[] src, byte[] key)
		{
			byte[] result;
			try
			{
				byte[] iv = new byte[8];
				for (int i = 0; i < 8; i++)
				{
					iv[i] = (byte)(i + 1);
				}
				IvParameterSpec ivParameterSpec = new IvParameterSpec(iv);
				SecretKeyFactory keyFactory = SecretKeyFactory.getInstance("DESEDE", "BRIVETOR");
				DESedeKeySpec desedeKeySpec = new DESedeKeySpec(key);
				SecretKey secretKey = keyFactory.generateSecret(desedeKeySpec);
				Cipher cipher = Cipher.getInstance("DESEDE", "BRIVETOR");
				cipher.init(1, secretKey, ivParameterSpec);
				result = cipher.doFinal(src);
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Triple-DES decryption matching desEncrypt, with the same fixed IV of bytes 1 to 8 and
		/// the same 24-byte key rule.
		/// </summary>
		[Throws(new string[]
		{
			"java.security.spec.InvalidKeySpecException",
			"java.io.IOException",
			"java.security.NoSuchProviderException",
			"java.security.NoSuchAlgorithmException"
		})]
		public static byte[] desDecrypt(byte[] src, byte[] Key)
		{
			byte[] result;
			try
			{
				byte[] data = new byte[8];
				for (int i = 0; i < 8; i++)
				{
					data[i] = (byte)(i + 1);
				}
				IvParameterSpec ivParameterSpec = new IvParameterSpec(data);
				SecretKeyFactory keyFactory = SecretKeyFactory.getInstance("DESEDE", "BRIVETOR");
				DESedeKeySpec desedeKeySpec = new DESedeKeySpec(Key);
				SecretKey secretKey = keyFactory.generateSecret(desedeKeySpec);
				Cipher cipher = Cipher.getInstance("DESEDE", "BRIVETOR");
				cipher.init(2, secretKey, ivParameterSpec);
				data = cipher.doFinal(src);
				// Output longer than the ciphertext is cut to src.Length bytes; shorter output is
				// returned as is.
				if (data.Length > src.Length)
				{
					byte[] truncated = new byte[src.Length];
					Array.Copy(data, 0, truncated, 0, src.Length);
					data = truncated;
				}
				result = data;
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Returns length bytes from SecureRandom.generateSeed after the generator is seeded with
		/// seed, or null on a mapped exception.
		/// </summary>
		[Throws(new string[]
		{
			"java.security.NoSuchAlgorithmException"
		})]
		public static byte[] genDESKey(byte[] seed, int length)
		{
			byte[] key;
			try
			{
				SecureRandom secureRandom = new SecureRandom();
				secureRandom.setSeed(seed);
				key = secureRandom.generateSeed(length);
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				key = null;
			}
			return key;
		}

		/// <summary>
		/// Returns the values of the certificate subject's DN items, each followed by a newline,
		/// with the attribute names dropped. Chunked input is joined first.
		/// </summary>
		public static string getCertID(byte[] cert)
		{
			string result = null;
			try
			{
				if (cert[0] != 48 || cert[1] != 130u)
				{
					int certLength = cert.Length;
					byte[] joined = new byte[certLength];
					int offset = 0;
					int headerBytes = 0;
					int chunkLength = 0;
					while (offset < certLength)
					{
						chunkLength = cert[offset] << 16;
						chunkLength += cert[offset + 1] << 8;
						chunkLength += cert[offset + 2];
						Array.Copy(cert, offset + 3, joined, offset - headerBytes, chunkLength);
						offset += chunkLength + 3;
						headerBytes += 3;
					}
					cert = new byte[certLength - headerBytes];
					certLength -= headerBytes;
					Array.Copy(joined, 0, cert, 0, certLength);
				}
				CertificateFactory certificateFactory = CertificateFactory.getInstance("X.509", "BRIVETOR");
				ByteArrayInputStream byteArrayInputStream = new ByteArrayInputStream(cert);
				global::java.security.cert.Certificate certificate = certificateFactory.generateCertificate(byteArrayInputStream);
				byteArrayInputStream.close();
				X509Certificate x509Certificate = (X509Certificate)certificate;
				result = x509Certificate.getSubjectDN().getName();
				// When DNItemReverseUtil.isDNReversed reports true, the string is replaced by
				// reverseDN's output before splitting.
				if (DNItemReverseUtil.isDNReversed(result))
				{
					result = DNItemReverseUtil.reverseDN(result);
				}
				StringTokenizer itemTokenizer = null;
				// For example, "CN=abc,O=xyz" yields "abc\nxyz\n". An empty DN leaves joinedValues
				// null, so null is returned. An item without "=" makes the second nextToken throw,
				// which the catch turns into null.
				StringTokenizer dnTokenizer = new StringTokenizer(result, ",");
				string joinedValues = null;
				string item = null;
				string value;
				while (dnTokenizer.hasMoreTokens())
				{
					item = dnTokenizer.nextToken();
					itemTokenizer = new StringTokenizer(item, "=");
					value = itemTokenizer.nextToken();
					value = itemTokenizer.nextToken();
					value = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(value)).append("\n").toString();
					if (joinedValues == null)
					{
						joinedValues = value;
					}
					else
					{
						joinedValues = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(joinedValues)).append(value).toString();
					}
				}
				result = joinedValues;
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Generates an RSA key pair of inKeyLenInBit bits. keys[0] holds the private key's
		/// encoding and keys[1] the public key's, the PKCS#8 and X.509 forms that
		/// privateEncrypt/privateDecrypt and publicEncrypt/publicDecrypt parse. The returned array
		/// is never null; on failure both entries are null.
		/// </summary>
		[Throws(new string[]
		{
			"java.security.NoSuchAlgorithmException",
			"java.security.NoSuchProviderException",
			"java.security.InvalidAlgorithmParameterException"
		})]
		public static byte[][] genRSAKey(int inKeyLenInBit, byte[] seed)
		{
			byte[][] keys = new byte[2][];
			try
			{
				SecureRandom secureRandom = new SecureRandom();
				secureRandom.setSeed(seed);
				KeyPairGenerator keyPairGenerator = KeyPairGenerator.getInstance("RSA", "BRIVETOR");
				keyPairGenerator.initialize(inKeyLenInBit);
				KeyPair keyPair = keyPairGenerator.generateKeyPair();
				keys[0] = keyPair.getPrivate().getEncoded();
				keys[1] = keyPair.getPublic().getEncoded();
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				keys[0] = (keys[1] = null);
			}
			return keys;
		}

		/// <summary>
		/// Joins chunked input if needed, parses the certificate and returns its public key in
		/// encoded form.
		/// </summary>
		[Throws(new string[]
		{
			"java.security.cert.CertificateException",
			"java.io.IOException",
			"java.security.NoSuchProviderException",
			"java.security.spec.InvalidKeySpecException",
			"java.security.NoSuchAlgorithmException"
		})]
		public static byte[] getPublicKey(byte[] cert)
		{
			byte[] result = null;
			try
			{
				if (cert[0] != 48 || cert[1] != 130u)
				{
					int certLength = cert.Length;
					byte[] joined = new byte[certLength];
					int offset = 0;
					int headerBytes = 0;
					int chunkLength = 0;
					while (offset < certLength)
					{
						chunkLength = cert[offset] << 16;
						chunkLength += cert[offset + 1] << 8;
						chunkLength += cert[offset + 2];
						Array.Copy(cert, offset + 3, joined, offset - headerBytes, chunkLength);
						offset += chunkLength + 3;
						headerBytes += 3;
					}
					cert = new byte[certLength - headerBytes];
					certLength -= headerBytes;
					Array.Copy(joined, 0, cert, 0, certLength);
				}
				ByteArrayInputStream byteArrayInputStream = new ByteArrayInputStream(cert);
				CertificateFactory certificateFactory = CertificateFactory.getInstance("X.509", "BRIVETOR");
				global::java.security.cert.Certificate certificate = certificateFactory.generateCertificate(byteArrayInputStream);
				byteArrayInputStream.close();
				PublicKey publicKey = certificate.getPublicKey();
				result = publicKey.getEncoded();
				// A null encoding raises NullPointerException, which the catch prints before
				// returning null, so both cases end in a null result.
				if (result == null)
				{
					throw new global::java.lang.NullPointerException();
				}
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Performs only the unwrapping step shared by the *Pwd methods. The returned plain key has
		/// privateKey.Length - 2 bytes, and the result is null when CeaCipher reports a nonzero
		/// status.
		/// </summary>
		[Throws(new string[]
		{
			"java.security.NoSuchAlgorithmException",
			"java.security.NoSuchProviderException",
			"java.io.IOException",
			"java.security.spec.InvalidKeySpecException"
		})]
		public static byte[] getPrivateKey(byte[] bPrivateKey, char[] password)
		{
			byte[] result;
			try
			{
				byte[] encryptedKey = new byte[bPrivateKey.Length - 2];
				Array.Copy(bPrivateKey, 2, encryptedKey, 0, encryptedKey.Length);
				byte[] plainKey = new byte[encryptedKey.Length];
				CeaCipher cea = new CeaCipher();
				byte[] passBytes = global::java.lang.String.instancehelper_getBytes(new string(password));
				int status = cea.Decrypt(encryptedKey, plainKey, encryptedKey.Length, passBytes, passBytes.Length);
				if (status == 0)
				{
					result = plainKey;
				}
				else
				{
					result = null;
				}
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Dispatches on hashAlg by exact, case-sensitive comparison: "SHA1" goes to signSHA1,
		/// "SHA256" to sha256SignPwd, and anything else returns null. Neither path limits signing
		/// to srcLen bytes; the whole src is signed.
		/// </summary>
		[Throws(new string[]
		{
			"java.security.SignatureException",
			"java.security.NoSuchAlgorithmException",
			"java.security.InvalidKeyException",
			"java.security.NoSuchProviderException"
		})]
		public static byte[] signByHashID(byte[] src, int srcLen, byte[] privateKey, char[] keyPass, string hashAlg)
		{
			byte[] result;
			if (!(hashAlg == "SHA1") && !(hashAlg == "SHA256"))
			{
				result = null;
			}
			else if (hashAlg == "SHA1")
			{
				result = ReturnValue.signSHA1(src, srcLen, privateKey, keyPass);
			}
			else
			{
				byte[] signature = null;
				try
				{
					signature = ReturnValue.sha256SignPwd(src, privateKey, keyPass);
				}
				catch (global::System.Exception ex)
				{
					global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (mapped == null)
					{
						throw;
					}
					global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
					signature = null;
				}
				result = signature;
			}
			return result;
		}

		/// <summary>
		/// Same result as signSHA1, with an extra catch around the call.
		/// </summary>
		[Throws(new string[]
		{
			"java.security.SignatureException",
			"java.security.NoSuchAlgorithmException",
			"java.security.InvalidKeyException",
			"java.security.NoSuchProviderException"
		})]
		public static byte[] sign(byte[] src, int srcLen, byte[] privateKey, char[] keyPass)
		{
			byte[] result = null;
			try
			{
				result = ReturnValue.signSHA1(src, srcLen, privateKey, keyPass);
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Returns -1 when the certificate fails checkCertLength, 0 when the SHA-1 digest of all of
		/// src equals the bytes recovered from sign with the certificate's public key, and 1 on a
		/// mismatch or a mapped exception.
		/// </summary>
		[Throws(new string[]
		{
			"java.security.SignatureException",
			"java.security.NoSuchAlgorithmException",
			"java.security.InvalidKeyException"
		})]
		public static int verifySign(byte[] src, int srcLen, byte[] cert, byte[] sign)
		{
			int certValid = 0;
			int result;
			// Chunked certificates fail here, so only plain DER with a two-byte length is
			// accepted.
			if (ReturnValue.checkCertLength(cert))
			{
				certValid = 1;
			}
			if (certValid == 0)
			{
				result = -1;
			}
			else
			{
				try
				{
					MessageDigest digest = MessageDigest.getInstance("SHA-1", "BRIVETOR");
					byte[] hash = digest.digest(src);
					// publicDecryptCert returns null on failure, and Arrays.equals(null, hash) is
					// false, so that case reports 1 rather than throwing.
					byte[] recovered = ReturnValue.publicDecryptCert(sign, cert);
					if (Arrays.equals(recovered, hash))
					{
						result = 0;
					}
					else
					{
						result = 1;
					}
				}
				catch (global::System.Exception ex)
				{
					global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (mapped == null)
					{
						throw;
					}
					global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
					result = 1;
				}
			}
			return result;
		}

		/// <summary>
		/// Verifies either signature style. comp must be 0 or 1, or the method returns -1. A
		/// 20-byte recovered value is treated as a signSHA1 signature and is accepted only when
		/// comp is 1. Any other length is checked as SHA256withRSA. Success is 0, a rejection is
		/// -1, and a caught exception is 1.
		/// </summary>
		[Throws(new string[]
		{
			"java.security.SignatureException",
			"java.security.NoSuchAlgorithmException",
			"java.security.InvalidKeyException"
		})]
		public static int verifySign_all(int comp, byte[] src, int srcLen, byte[] cert, byte[] sign)
		{
			if (comp != 0 && 1 != comp)
			{
				return -1;
			}
			int certValid = 0;
			if (ReturnValue.checkCertLength(cert))
			{
				certValid = 1;
			}
			int result;
			if (certValid == 0)
			{
				result = -1;
			}
			else
			{
				try
				{
					byte[] recovered = ReturnValue.publicDecryptCert(sign, cert);
					// 20 bytes is the SHA-1 digest length, which marks output of signSHA1. A
					// SHA256withRSA signature decrypts to a longer DigestInfo block and falls to
					// the else branch.
					if (recovered.Length == 20)
					{
						if (1 == comp)
						{
							MessageDigest messageDigest = MessageDigest.getInstance("SHA-1", "BRIVETOR");
							byte[] hash = messageDigest.digest(src);
							if (Arrays.equals(recovered, hash))
							{
								result = 0;
							}
							else
							{
								result = -1;
							}
						}
						else
						{
							result = -1;
						}
					}
					else
					{
						Signature signature = Signature.getInstance("SHA256WithRSA", "BRIVETOR");
						if (signature == null)
						{
							result = -1;
						}
						else
						{
							CertificateFactory certificateFactory = CertificateFactory.getInstance("X.509", "BRIVETOR");
							// The raw cert is parsed without chunk joining, which is enough
							// because checkCertLength has already required plain DER.
							ByteArrayInputStream byteArrayInputStream = new ByteArrayInputStream(cert);
							global::java.security.cert.Certificate certificate = certificateFactory.generateCertificate(byteArrayInputStream);
							byteArrayInputStream.close();
							PublicKey publicKey = certificate.getPublicKey();
							signature.initVerify(publicKey);
							// Only the first srcLen bytes are verified here, whereas the SHA-1
							// branch hashes the whole src array.
							signature.update(src, 0, srcLen);
							if (signature.verify(sign))
							{
								result = 0;
							}
							else
							{
								result = -1;
							}
						}
					}
				}
				catch (global::System.Exception ex)
				{
					global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (mapped == null)
					{
						throw;
					}
					// Unlike the other handlers, this one does not print the exception; it only
					// reports 1.
					result = 1;
				}
			}
			return result;
		}

		/// <summary>
		/// Unwraps the password-protected key as privateEncryptPwd does, then decrypts src
		/// block-wise with privateDecrypt. The result is null if CeaCipher reports a nonzero
		/// status.
		/// </summary>
		[Throws(new string[]
		{
			"java.security.NoSuchAlgorithmException",
			"java.security.NoSuchProviderException",
			"java.io.IOException",
			"java.security.spec.InvalidKeySpecException"
		})]
		public static byte[] privateDecryptPwd(byte[] src, byte[] privateKey, char[] keyPass)
		{
			byte[] result = null;
			try
			{
				byte[] encryptedKey = new byte[privateKey.Length - 2];
				Array.Copy(privateKey, 2, encryptedKey, 0, encryptedKey.Length);
				CeaCipher cea = new CeaCipher();
				byte[] passBytes = global::java.lang.String.instancehelper_getBytes(new string(keyPass));
				byte[] plainKey = new byte[encryptedKey.Length];
				int status = cea.Decrypt(encryptedKey, plainKey, encryptedKey.Length, passBytes, passBytes.Length);
				if (status != 0)
				{
					result = null;
				}
				else
				{
					result = ReturnValue.privateDecrypt(src, plainKey);
				}
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Joins a chunked certificate if needed, extracts its public key and encrypts src
		/// block-wise with publicEncrypt. Any failure is printed and yields null.
		/// </summary>
		[Throws(new string[]
		{
			"java.security.cert.CertificateException",
			"java.io.IOException",
			"java.security.NoSuchProviderException",
			"java.security.spec.InvalidKeySpecException",
			"java.security.NoSuchAlgorithmException"
		})]
		public static byte[] publicEncryptCert(byte[] src, byte[] cert)
		{
			byte[] result = null;
			try
			{
				if (cert[0] != 48 || cert[1] != 130u)
				{
					int certLength = cert.Length;
					byte[] joined = new byte[certLength];
					int offset = 0;
					int headerBytes = 0;
					int chunkLength = 0;
					while (offset < certLength)
					{
						chunkLength = cert[offset] << 16;
						chunkLength += cert[offset + 1] << 8;
						chunkLength += cert[offset + 2];
						Array.Copy(cert, offset + 3, joined, offset - headerBytes, chunkLength);
						offset += chunkLength + 3;
						headerBytes += 3;
					}
					cert = new byte[certLength - headerBytes];
					certLength -= headerBytes;
					Array.Copy(joined, 0, cert, 0, certLength);
				}
				CertificateFactory certificateFactory = CertificateFactory.getInstance("X.509", "BRIVETOR");
				ByteArrayInputStream byteArrayInputStream = new ByteArrayInputStream(cert);
				global::java.security.cert.Certificate certificate = certificateFactory.generateCertificate(byteArrayInputStream);
				byteArrayInputStream.close();
				PublicKey publicKey = certificate.getPublicKey();
				byte[] encoded = publicKey.getEncoded();
				result = ReturnValue.publicEncrypt(src, encoded);
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Registers BrivetorProvider so that every getInstance call naming "BRIVETOR" can find it.
		/// A static constructor runs before the first use of any static member.
		/// </summary>
		static ReturnValue()
		{
			Security.addProvider(new BrivetorProvider());
		}
	}
}
