// Stand-in for IKVM's java.io classes: only the members that the converted code calls.
namespace java.io
{
	public abstract class InputStream
	{
		// Next byte, 0 to 255, or -1 at the end of the stream.
		public abstract int read();

		public virtual void close()
		{
		}
	}

	public class ByteArrayInputStream : InputStream
	{
		private readonly byte[] buf;

		private int pos;

		public ByteArrayInputStream(byte[] buf)
		{
			this.buf = buf;
		}

		public override int read()
		{
			return this.pos < this.buf.Length ? this.buf[this.pos++] : -1;
		}
	}
}
