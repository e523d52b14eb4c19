/*
 * Lets code here use SupportedOSPlatform markings. Conditional("NEVER") means the compiler drops
 * every use of the attribute unless a NEVER symbol is defined.
 */
using System;

namespace System.Runtime.Versioning {

	[System.Diagnostics.Conditional ("NEVER")]
	[AttributeUsage (
		AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Enum |
		AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method |
		AttributeTargets.Module | AttributeTargets.Property | AttributeTargets.Struct,
		AllowMultiple = true, Inherited = false)]
	sealed internal class SupportedOSPlatformAttribute : Attribute {
		/// <summary>
		/// platformName is accepted but not stored.
		/// </summary>
		public SupportedOSPlatformAttribute (string platformName) {}
	}
}
