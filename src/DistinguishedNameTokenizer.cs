using System;

using java.lang;

using cn.com.brivetor.obdevan;

namespace cn.com.brivetor.obdevan
{
	internal class DistinguishedNameTokenizer : java.lang.Object
	{
		private string oid;

		private int index;

		private StringBuffer buf;

		public DistinguishedNameTokenizer(string oid)
		{
			this.buf = new StringBuffer();
			this.oid = oid;
			this.index = -1;
		}

		public virtual string nextToken()
		{
			if (this.index == this.oid.Length)
			{
				return null;
			}
			int num = this.index + 1;
			int num2 = 0;
			int num3 = 0;
			this.buf.setLength(0);
			while (num != this.oid.Length)
			{
				int num4 = this.oid[num];
				if (num4 == 34)
				{
					if (num3 == 0)
					{
						this.buf.append((char)num4);
						num2 = ((num2 == 0) ? 1 : 0);
					}
					else
					{
						this.buf.append((char)num4);
					}
					num3 = 0;
				}
				else if (num3 != 0 || num2 != 0)
				{
					this.buf.append((char)num4);
					num3 = 0;
				}
				else if (num4 == 92)
				{
					this.buf.append((char)num4);
					num3 = 1;
				}
				else
				{
					if (num4 == 44 && num3 == 0)
					{
						break;
					}
					this.buf.append((char)num4);
				}
				num++;
			}
			this.index = num;
			return this.buf.toString().Trim();
		}

		public virtual bool hasMoreTokens()
		{
			return this.index != this.oid.Length;
		}
	}
}
