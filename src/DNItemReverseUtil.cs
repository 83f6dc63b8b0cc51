/*
 * Reorders the components of an X.500 distinguished name and tells which end of the name is
 * written first. reverseDN and the type lookups split with DistinguishedNameTokenizer, so commas
 * inside quotes or after a backslash stay in one component. isDNReversed compares where the first
 * and last known attribute types fall in dNObjectsForward.
 */
using System;

using java.lang;
using java.util;

namespace cn.com.brivetor.obdevan
{
	public class DNItemReverseUtil
	{
		/// <summary>
		/// The order runs from specific types such as email, uid and cn to broad ones such as dc
		/// and c, so a lower position means a type nearer the leaf of the name.
		/// </summary>
		private static string[] dNObjectsForward = new string[]{"1.2.840.113549.1.9.8", "1.2.840.113549.1.9.2", "emailaddress", "e", "email", "uid", "cn", "sn", "serialnumber", "gn", "givenname", "initials", "surname", "t", "ou", "o", "l", "st", "dc", "c"};

		private static string[] dNObjects = dNObjectsForward;

		/// <summary>
		/// Each trimmed token is inserted at the front, after a comma for all but the first, so
		/// "CN=a,O=b" becomes "O=b,CN=a". The result is null for null input or an empty string.
		/// </summary>
		public static string reverseDN(string dn)
		{
			string result = null;
			if (dn != null)
			{
				DistinguishedNameTokenizer tokenizer = new DistinguishedNameTokenizer(dn);
				StringBuffer stringBuffer = new StringBuffer();
				int first = 1;
				while (tokenizer.hasMoreTokens())
				{
					string token = tokenizer.nextToken();
					if (first == 0)
					{
						stringBuffer.insert(0, ",");
					}
					else
					{
						first = 0;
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

		/// <summary>
		/// The type is the text before '=', lower-cased. If no type is in the table, the result is
		/// an empty string.
		/// </summary>
		public static string getFirstRegX509Tokenizer(string dn)
		{
			string result = "";
			string type = "";
			string token = "";
			DistinguishedNameTokenizer tokenizer = new DistinguishedNameTokenizer(dn);
			while (tokenizer.hasMoreTokens())
			{
				token = tokenizer.nextToken();
				type = token.Substring(0, token.IndexOf('='));
				for (int i = 0; i < dNObjects.Length; i++)
				{
					if (type.ToLower().Equals(dNObjectsForward[i]))
					{
						return token;
					}
				}
			}
			return result;
		}

		public static string getLastRegX509Tokenizer(string dn)
		{
			return DNItemReverseUtil.getFirstRegX509Tokenizer(DNItemReverseUtil.reverseDN(dn));
		}

		public DNItemReverseUtil()
		{
		}

		/// <summary>
		/// Unlike reverseDN, this splits on every comma, even inside quotes, and keeps the spaces
		/// around each token.
		/// </summary>
		public static string reverse(string dn)
		{
			StringTokenizer stringTokenizer = new StringTokenizer(dn, ",");
			Stack stack = new Stack();
			while (stringTokenizer.hasMoreTokens())
			{
				stack.push(stringTokenizer.nextToken());
			}
			int count = stack.size();
			StringBuffer stringBuffer = new StringBuffer();
			for (int i = 0; i < count; i++)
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
				string first = null;
				string last = null;
				DistinguishedNameTokenizer tokenizer = new DistinguishedNameTokenizer(dn);
				if (tokenizer.hasMoreTokens())
				{
					first = tokenizer.nextToken();
					while (tokenizer.hasMoreTokens())
					{
						last = tokenizer.nextToken();
					}
				}
				// Names with fewer than two components are never reported as reversed.
				if (first == null || last == null)
				{
					return result != 0;
				}
				first = DNItemReverseUtil.getFirstRegX509Tokenizer(dn);
				last = DNItemReverseUtil.getLastRegX509Tokenizer(dn);
				if (!string.IsNullOrEmpty(first) && !string.IsNullOrEmpty(last))
				{
					first = first.Substring(0, first.IndexOf('='));
					last = last.Substring(0, last.IndexOf('='));
					int firstIndex = 0;
					int lastIndex = 0;
					for (int i = 0; i < dNObjects.Length; i++)
					{
						if (first.ToLower().Equals(dNObjectsForward[i]))
						{
							firstIndex = i;
						}
						if (last.ToLower().Equals(dNObjectsForward[i]))
						{
							lastIndex = i;
						}
					}
					// For "C=US,O=b,CN=a", the first known type is c at 19 and the last is cn at
					// 6. Since 6 < 19, the name counts as reversed.
					if (lastIndex < firstIndex)
					{
						result = 1;
					}
				}
			}
			return result != 0;
		}
	}
}
