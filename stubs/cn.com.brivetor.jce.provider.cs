// Stand-in for the BRIVETOR JCE provider, a build of Bouncy Castle: the java.security and javax.crypto
// stand-ins hand its work on to BouncyCastle.Cryptography once it is registered under this name.
namespace cn.com.brivetor.jce.provider
{
	public sealed class BrivetorProvider : java.security.Provider
	{
		public BrivetorProvider() : base("BRIVETOR")
		{
		}
	}
}
