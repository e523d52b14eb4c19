namespace LanvoBex.Mobile.Stores.RefitInternalGenerated
{
	/// <summary>
	/// Marker attribute kept in this assembly under the name PreserveAttribute, excluded from
	/// coverage.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	[System.AttributeUsage (System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Enum | System.AttributeTargets.Constructor | System.AttributeTargets.Method | System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Event | System.AttributeTargets.Interface | System.AttributeTargets.Delegate)]
	sealed class PreserveAttribute : System.Attribute {
		// Fields
		public bool AllMembers;

		/// <summary>
		/// Fields only; no logic reads them in this assembly.
		/// </summary>
		public bool Conditional;
	}
}
