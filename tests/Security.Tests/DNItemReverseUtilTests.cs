/*
 * Tests DNItemReverseUtil on comma-separated DN strings. It checks item order reversal, detection
 * of country-first order, and finding the first and last items whose names it recognises.
 */
using cn.com.brivetor.obdevan;
using Xunit;

public class DNItemReverseUtilTests
{
	/// <summary>
	/// The quoted "Bank, Ltd" holds a comma, so reversal must not split the item inside the quotes.
	/// </summary>
	private const string CountryFirst = "C=CN,O=\"Bank, Ltd\",CN=merchant";

	private const string CommonNameFirst = "CN=merchant,O=\"Bank, Ltd\",C=CN";

	[Fact]
	public void ReverseDNKeepsAQuotedCommaInItsItem()
	{
		Assert.Equal(CommonNameFirst, DNItemReverseUtil.reverseDN(CountryFirst));
		Assert.Equal(CountryFirst, DNItemReverseUtil.reverseDN(CommonNameFirst));
	}

	[Fact]
	public void ADNGivenCountryFirstIsReversed()
	{
		Assert.True(DNItemReverseUtil.isDNReversed(CountryFirst));
		Assert.False(DNItemReverseUtil.isDNReversed(CommonNameFirst));
		// A single item and a DN made only of unknown names both count as not reversed.
		Assert.False(DNItemReverseUtil.isDNReversed("CN=merchant"));
		Assert.False(DNItemReverseUtil.isDNReversed("X=1,Y=2"));
	}

	[Fact]
	public void FirstAndLastRegisteredItemsSkipUnknownNames()
	{
		// X and Y are not recognised names, so C is the first recognised item and CN the last.
		Assert.Equal("C=CN", DNItemReverseUtil.getFirstRegX509Tokenizer("X=1,C=CN,CN=merchant,Y=2"));
		Assert.Equal("CN=merchant", DNItemReverseUtil.getLastRegX509Tokenizer("X=1,C=CN,CN=merchant,Y=2"));
	}

	[Fact]
	public void ReverseTurnsThePlainItemsRound()
	{
		Assert.Equal("CN=merchant,O=Bank,C=CN", DNItemReverseUtil.reverse("C=CN,O=Bank,CN=merchant"));
	}
}
