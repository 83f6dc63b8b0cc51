/*
 * Encodes up to three bytes at a time into four base64 characters for the base encoder, which
 * starts a new line after every 57 bytes (76 characters).
 */
using System;

using java.lang;

namespace cn.com.brivetor.util.base64
{
	public class MyBASE64Encoder : MyCharacterEncoder
	{
		internal const string pem_array = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";

		protected internal override int bytesPerAtom()
		{
			return 3;
		}

		protected internal override int bytesPerLine()
		{
			return 57;
		}

		protected internal override void encodeAtom(StringBuffer buffer, byte[] data, int offset, int length)
		{
			int bits = data[offset] << 16;
			if (length > 1)
			{
				bits |= data[offset + 1] << 8;
			}
			if (length > 2)
			{
				bits |= data[offset + 2];
			}
			for (int i = 0; i < 4; i++)
			{
				// A group of n bytes writes n+1 alphabet characters, then '=' to make four: the
				// single byte 0x41 gives bits 0x410000, hence "QQ==".
				buffer.append((i <= length) ? pem_array[(bits >> (18 - 6 * i)) & 63] : '=');
			}
		}
	}
}
