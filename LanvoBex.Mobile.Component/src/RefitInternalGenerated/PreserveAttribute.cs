/*
 * Declares an internal sealed marker attribute with two public flags that can be placed on types,
 * members, constructors, events and delegates, and is excluded from code coverage.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace LanvoBex.Mobile.Component.RefitInternalGenerated
{
    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
    sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }
}
