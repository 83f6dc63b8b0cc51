/*
 * Reads a stream to its end, skipping CR and LF. Each run of charsPerAtom() characters goes to the
 * subclass's decodeAtom, and the bytes it writes are gathered into one array.
 */
using System;
using System.IO;

using java.lang;

namespace cn.com.brivetor.util.base64
{
	public abstract class MyCharacterDecoder : java.lang.Object
	{
		protected internal abstract int charsPerAtom();

		protected internal abstract void decodeAtom(StringBuffer atom, MemoryStream outStream);

		public virtual byte[] decodeBuffer(java.io.InputStream inStream)
		{
			MemoryStream outStream = new MemoryStream();
			StringBuffer atom = new StringBuffer();
			int c;
			while ((c = inStream.read()) != -1)
			{
				if (c == 13 || c == 10)
				{
					continue;
				}
				atom.append((char)c);
				if (atom.length() == this.charsPerAtom())
				{
					this.decodeAtom(atom, outStream);
					atom.setLength(0);
				}
			}
			// A shorter trailing group, such as the last two characters of unpadded input, is
			// still decoded, and empty input returns an empty array.
			if (atom.length() > 0)
			{
				this.decodeAtom(atom, outStream);
			}
			return outStream.ToArray();
		}
	}
}
