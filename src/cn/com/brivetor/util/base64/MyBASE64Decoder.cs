/*
 * Decodes each group of up to four base64 characters from the base decoder into up to three bytes.
 * It throws on a character outside the encoder's alphabet, or on a group with fewer than two
 * characters left once trailing '=' are dropped.
 */
using System;
using System.IO;

using java.lang;

namespace cn.com.brivetor.util.base64
{
	public class MyBASE64Decoder : MyCharacterDecoder
	{
		protected internal override int charsPerAtom()
		{
			return 4;
		}

		protected internal override void decodeAtom(StringBuffer atom, MemoryStream outStream)
		{
			string text = atom.toString();
			int length = text.Length;
			while (length > 0 && text[length - 1] == '=')
			{
				length--;
			}
			if (length < 2)
			{
				throw new java.lang.Exception("bad base64 atom: " + text);
			}
			int bits = 0;
			for (int i = 0; i < 4; i++)
			{
				int value = (i < length) ? MyBASE64Encoder.pem_array.IndexOf(text[i]) : 0;
				if (value < 0)
				{
					throw new java.lang.Exception("bad base64 character: " + text[i]);
				}
				bits = bits << 6 | value;
			}
			// Keeping n characters writes n-1 bytes: "QQ==" keeps 2, so bits becomes 0x410000 and
			// only the byte 0x41 is written.
			for (int i = 0; i < length - 1; i++)
			{
				outStream.WriteByte((byte)(bits >> (16 - 8 * i)));
			}
		}
	}
}
