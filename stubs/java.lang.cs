// Stand-in for IKVM's java.lang classes: only the members that the converted code calls.
using System.Text;

namespace java.lang
{
	public class Object
	{
	}

	public class Exception : System.Exception
	{
		public Exception()
		{
		}

		public Exception(string message) : base(message)
		{
		}

		/// <summary>
		/// Java's Throwable(cause) takes cause.toString() as its message and accepts a null cause;
		/// this stub takes only cause.Message and throws on a null cause.
		/// </summary>
		public Exception(System.Exception cause) : base(cause.Message, cause)
		{
		}
	}

	public class NullPointerException : Exception
	{
	}

	public static class Throwable
	{
		public static void instancehelper_printStackTrace(System.Exception x)
		{
			System.Console.Error.WriteLine(x);
		}
	}

	public static class String
	{
		public static byte[] instancehelper_getBytes(string s)
		{
			return Encoding.UTF8.GetBytes(s);
		}

		public static string valueOf(object o)
		{
			return o == null ? "null" : o.ToString();
		}
	}

	public sealed class StringBuffer
	{
		private readonly StringBuilder builder;

		public StringBuffer()
		{
			this.builder = new StringBuilder();
		}

		public StringBuffer(string s)
		{
			this.builder = new StringBuilder(s);
		}

		public StringBuffer append(string s)
		{
			this.builder.Append(s);
			return this;
		}

		public StringBuffer append(char c)
		{
			this.builder.Append(c);
			return this;
		}

		public StringBuffer insert(int offset, string s)
		{
			this.builder.Insert(offset, s);
			return this;
		}

		public int length()
		{
			return this.builder.Length;
		}

		public void setLength(int length)
		{
			this.builder.Length = length;
		}

		public string toString()
		{
			return this.builder.ToString();
		}
	}
}
