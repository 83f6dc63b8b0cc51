// Stand-in for IKVM's java.security.cert classes: only the members that the converted code calls.
// Certificates are parsed by BouncyCastle.Cryptography.
using System.IO;
using Org.BouncyCastle.X509;

namespace java.security.cert
{
	public sealed class CertificateFactory
	{
		public static CertificateFactory getInstance(string type, string provider)
		{
			// The type argument is ignored here, whereas Java's getInstance rejects a certificate
			// type that no provider supports.
			Security.getProvider(provider);
			return new CertificateFactory();
		}

		public Certificate generateCertificate(java.io.InputStream inStream)
		{
			MemoryStream bytes = new MemoryStream();
			for (int b = inStream.read(); b != -1; b = inStream.read())
			{
				bytes.WriteByte((byte)b);
			}
			return new X509Certificate(new X509CertificateParser().ReadCertificate(bytes.ToArray()));
		}
	}

	public abstract class Certificate
	{
		public abstract PublicKey getPublicKey();
	}

	public class X509Certificate : Certificate
	{
		private readonly Org.BouncyCastle.X509.X509Certificate certificate;

		internal X509Certificate(Org.BouncyCastle.X509.X509Certificate certificate)
		{
			this.certificate = certificate;
		}

		public override PublicKey getPublicKey()
		{
			return new AsymmetricKey(this.certificate.GetPublicKey());
		}

		// The subject in its encoded order, e.g. "C=CN,O=Test Bank,CN=merchant".
		public virtual Principal getSubjectDN()
		{
			return new Name(this.certificate.SubjectDN.ToString());
		}

		private sealed class Name : Principal
		{
			private readonly string name;

			internal Name(string name)
			{
				this.name = name;
			}

			public string getName()
			{
				return this.name;
			}
		}
	}
}
