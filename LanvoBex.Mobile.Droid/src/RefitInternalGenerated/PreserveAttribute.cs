#region -

//
// This file is used by Refit's source generator
//

#endregion

namespace LanvoBex.Mobile.Droid.RefitInternalGenerated
{
    /// <summary>
    /// Marker attribute with no behavior of its own, allowed on classes, structs, enums,
    /// constructors, methods, properties, fields, events, interfaces and delegates, and excluded
    /// from code coverage.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsage(
        global::System.AttributeTargets.Class
            | global::System.AttributeTargets.Struct
            | global::System.AttributeTargets.Enum
            | global::System.AttributeTargets.Constructor
            | global::System.AttributeTargets.Method
            | global::System.AttributeTargets.Property
            | global::System.AttributeTargets.Field
            | global::System.AttributeTargets.Event
            | global::System.AttributeTargets.Interface
            | global::System.AttributeTargets.Delegate
    )]
    internal sealed class PreserveAttribute : global::System.Attribute
    {
        /// <summary>
        /// Plain public fields, set as named arguments such as [Preserve(AllMembers = true)]; both
        /// default to false.
        /// </summary>
        public bool AllMembers;
        public bool Conditional;
    }
}
