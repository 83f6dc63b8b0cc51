// Stand-in for the IKVM runtime (IKVM.Attributes, IKVM.Runtime): only the members that the converted code calls.
using System;

namespace IKVM.Attributes
{
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
	public sealed class ThrowsAttribute : Attribute
	{
		public ThrowsAttribute(string[] classes)
		{
		}
	}
}

namespace IKVM.Runtime
{
	public static class ByteCodeHelper
	{
		public enum MapFlags
		{
			None
		}

		// A .NET exception reaches the converted catch blocks as a java.lang.Exception that carries it.
		public static T MapException<T>(Exception x, MapFlags mode) where T : Exception
		{
			return x as T ?? (T)(Exception)new java.lang.Exception(x);
		}
	}
}
