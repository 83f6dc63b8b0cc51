using System;

using java.lang;
using java.util;

namespace cn.com.brivetor.obdevan
{
	public class DNItemReverseUtil
	{
		private static string[] dNObjectsForward = new string[]{"1.2.840.113549.1.9.8", "1.2.840.113549.1.9.2", "emailaddress", "e", "email", "uid", "cn", "sn", "serialnumber", "gn", "givenname", "initials", "surname", "t", "ou", "o", "l", "st", "dc", "c"};

		private static string[] dNObjects = dNObjectsForward;

		public static string reverseDN(string dn)
		{
			string result = null;
			if (dn != null)
			{
				DistinguishedNameTokenizer x509NameTokenizer = new DistinguishedNameTokenizer(dn);
				StringBuffer stringBuffer = new StringBuffer();
				int num = 1;
				while (x509NameTokenizer.hasMoreTokens())
				{
					string token = x509NameTokenizer.nextToken();
					if (num == 0)
					{
						stringBuffer.insert(0, ",");
					}
					else
					{
						num = 0;
					}
					stringBuffer.insert(0, token);
				}
				if (stringBuffer.length() > 0)
				{
					result = stringBuffer.toString();
				}
			}
			return result;
		}

		public static string getFirstRegX509Tokenizer(string dn)
		{
			string text = "";
			string text2 = "";
			string text3 = "";
			DistinguishedNameTokenizer x509NameTokenizer = new DistinguishedNameTokenizer(dn);
			while (x509NameTokenizer.hasMoreTokens())
			{
				text3 = x509NameTokenizer.nextToken();
				text2 = text3.Substring(0, text3.IndexOf('='));
				for (int i = 0; i < dNObjects.Length; i++)
				{
					if (text2.ToLower().Equals(dNObjectsForward[i]))
					{
						return text3;
					}
				}
			}
			return text;
		}

		public static string getLastRegX509Tokenizer(string dn)
		{
			string text = "";
			text = DNItemReverseUtil.reverseDN(dn);
			return DNItemReverseUtil.getFirstRegX509Tokenizer(text);
		}

		public DNItemReverseUtil()
		{
		}

		public static string reverse(string dn)
		{
			StringTokenizer stringTokenizer = new StringTokenizer(dn, ",");
			Stack stack = new Stack();
			while (stringTokenizer.hasMoreTokens())
			{
				stack.push(stringTokenizer.nextToken());
			}
			int num = stack.size();
			StringBuffer stringBuffer = new StringBuffer();
			for (int i = 0; i < num; i++)
			{
				if (i > 0)
				{
					stringBuffer.append(",");
				}
				stringBuffer.append((string)stack.pop());
			}
			return stringBuffer.toString();
		}

		public static bool isDNReversed(string dn)
		{
			int result = 0;
			if (dn != null)
			{
				string text = null;
				string text2 = null;
				DistinguishedNameTokenizer x509NameTokenizer = new DistinguishedNameTokenizer(dn);
				if (x509NameTokenizer.hasMoreTokens())
				{
					text = x509NameTokenizer.nextToken();
					while (x509NameTokenizer.hasMoreTokens())
					{
						text2 = x509NameTokenizer.nextToken();
					}
				}
				if (text == null || text2 == null)
				{
					return result != 0;
				}
				text = null;
				text2 = null;
				text = DNItemReverseUtil.getFirstRegX509Tokenizer(dn);
				text2 = DNItemReverseUtil.getLastRegX509Tokenizer(dn);
				if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(text2))
				{
					text = text.Substring(0, text.IndexOf('='));
					text2 = text2.Substring(0, text2.IndexOf('='));
					int num = 0;
					int num2 = 0;
					for (int i = 0; i < dNObjects.Length; i++)
					{
						if (text.ToLower().Equals(dNObjectsForward[i]))
						{
							num = i;
						}
						if (text2.ToLower().Equals(dNObjectsForward[i]))
						{
							num2 = i;
						}
					}
					if (num2 < num)
					{
						result = 1;
					}
				}
			}
			return result != 0;
		}
	}
}
