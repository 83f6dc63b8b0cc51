// Stand-in for IKVM's java.util classes: only the members that the converted code calls.
namespace java.util
{
	public class StringTokenizer
	{
		private readonly string text;

		private readonly string delimiters;

		private int position;

		public StringTokenizer(string text, string delimiters)
		{
			this.text = text;
			this.delimiters = delimiters;
		}

		private void skipDelimiters()
		{
			while (this.position < this.text.Length && this.delimiters.IndexOf(this.text[this.position]) >= 0)
			{
				this.position++;
			}
		}

		public bool hasMoreTokens()
		{
			this.skipDelimiters();
			return this.position < this.text.Length;
		}

		public string nextToken()
		{
			if (!this.hasMoreTokens())
			{
				// Java throws NoSuchElementException here, not a generic exception.
				throw new java.lang.Exception("no more tokens");
			}
			int start = this.position;
			while (this.position < this.text.Length && this.delimiters.IndexOf(this.text[this.position]) < 0)
			{
				this.position++;
			}
			return this.text.Substring(start, this.position - start);
		}
	}

	public class Stack
	{
		private readonly System.Collections.Generic.Stack<object> items = new System.Collections.Generic.Stack<object>();

		public object push(object item)
		{
			this.items.Push(item);
			return item;
		}

		public object pop()
		{
			// An empty stack throws InvalidOperationException here, where Java's Stack.pop throws
			// EmptyStackException.
			return this.items.Pop();
		}

		public int size()
		{
			return this.items.Count;
		}
	}

	public static class Arrays
	{
		public static bool equals(byte[] a, byte[] b)
		{
			return a == b || (a != null && b != null && System.MemoryExtensions.SequenceEqual<byte>(a, b));
		}
	}
}
