// Stand-in for IKVM's java.security.spec classes: only the members that the converted code calls.
namespace java.security.spec
{
	public interface AlgorithmParameterSpec
	{
	}

	public class PKCS8EncodedKeySpec
	{
		internal readonly byte[] encoded;

		public PKCS8EncodedKeySpec(byte[] encoded)
		{
			this.encoded = encoded;
		}
	}

	public class X509EncodedKeySpec
	{
		internal readonly byte[] encoded;

		public X509EncodedKeySpec(byte[] encoded)
		{
			this.encoded = encoded;
		}
	}
}
