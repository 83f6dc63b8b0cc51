/*
 * Splits a distinguished name at commas that are neither quoted nor escaped by a backslash. Quotes
 * and backslashes stay in the returned token.
 */
using System;

using java.lang;

using cn.com.brivetor.obdevan;

namespace cn.com.brivetor.obdevan
{
	internal class DistinguishedNameTokenizer : java.lang.Object
	{
		private string dn;

		private int index;

		private StringBuffer buf;

		public DistinguishedNameTokenizer(string dn)
		{
			this.buf = new StringBuffer();
			this.dn = dn;
			// Starting at -1 makes the first scan begin at position 0. An empty string still
			// yields one empty token, because -1 differs from its length of 0.
			this.index = -1;
		}

		public virtual string nextToken()
		{
			if (this.index == this.dn.Length)
			{
				return null;
			}
			int position = this.index + 1;
			int quoted = 0;
			int escaped = 0;
			this.buf.setLength(0);
			while (position != this.dn.Length)
			{
				int c = this.dn[position];
				if (c == 34)
				{
					if (escaped == 0)
					{
						this.buf.append((char)c);
						quoted = ((quoted == 0) ? 1 : 0);
					}
					else
					{
						this.buf.append((char)c);
					}
					escaped = 0;
				}
				else if (escaped != 0 || quoted != 0)
				{
					this.buf.append((char)c);
					escaped = 0;
				}
				else if (c == 92)
				{
					this.buf.append((char)c);
					escaped = 1;
				}
				else
				{
					if (c == 44 && escaped == 0)
					{
						break;
					}
					this.buf.append((char)c);
				}
				position++;
			}
			// Index now holds the stopping comma, which the next call skips, or the length, which
			// ends hasMoreTokens.
			this.index = position;
			return this.buf.toString().Trim();
		}

		public virtual bool hasMoreTokens()
		{
			return this.index != this.dn.Length;
		}
	}
}
