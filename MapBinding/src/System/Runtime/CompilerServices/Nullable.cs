/*
 * Internal copies of the attributes the C# compiler uses to record nullable annotations: one
 * carries flag bytes per type, the other a default flag for a whole scope.
 */
using System;

namespace System.Runtime.CompilerServices
{
	[AttributeUsage (
		AttributeTargets.Class |
		AttributeTargets.Event |
		AttributeTargets.Field |
		AttributeTargets.GenericParameter |
		AttributeTargets.Parameter |
		AttributeTargets.Property |
		AttributeTargets.ReturnValue,
		AllowMultiple = false,
		Inherited = false)
	]
	internal sealed partial class NullableAttribute : Attribute
	{
		/// <summary>
		/// A single byte becomes a one-element array, so both constructors fill NullableFlags the
		/// same way.
		/// </summary>
		public NullableAttribute (byte @as) =>
			NullableFlags = new byte [] { @as };

		/// <summary>
		/// Keeps the caller's array as is.
		/// </summary>
		public NullableAttribute (byte [] @as) =>
			NullableFlags = @as;
	}

	[AttributeUsage (
		AttributeTargets.Class |
		AttributeTargets.Delegate |
		AttributeTargets.Interface |
		AttributeTargets.Method |
		AttributeTargets.Struct,
		AllowMultiple = false,
		Inherited = false)
	]
	internal sealed partial class NullableContextAttribute : Attribute
	{
		public NullableContextAttribute (byte @as) =>
			Flag = @as;
	}
}
