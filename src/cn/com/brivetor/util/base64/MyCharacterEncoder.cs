/*
 * Cuts data into lines of bytesPerLine() bytes and each line into atoms of bytesPerAtom() bytes
 * for the subclass's encodeAtom, building a single string.
 */
using System;

using java.lang;

namespace cn.com.brivetor.util.base64
{
	public abstract class MyCharacterEncoder : java.lang.Object
	{
		protected internal abstract int bytesPerAtom();

		protected internal abstract int bytesPerLine();

		protected internal abstract void encodeAtom(StringBuffer buffer, byte[] data, int offset, int length);

		public virtual string encode(byte[] data)
		{
			StringBuffer stringBuffer = new StringBuffer();
			for (int lineStart = 0; lineStart < data.Length; lineStart += this.bytesPerLine())
			{
				int lineLength = System.Math.Min(this.bytesPerLine(), data.Length - lineStart);
				for (int i = 0; i < lineLength; i += this.bytesPerAtom())
				{
					this.encodeAtom(stringBuffer, data, lineStart + i, System.Math.Min(this.bytesPerAtom(), lineLength - i));
				}
				// Only a full line gets a newline. With 57-byte lines, 60 bytes give 76
				// characters, "\n", then 4 characters without one; empty data gives "".
				if (lineLength == this.bytesPerLine())
				{
					stringBuffer.append("\n");
				}
			}
			return stringBuffer.toString();
		}
	}
}
