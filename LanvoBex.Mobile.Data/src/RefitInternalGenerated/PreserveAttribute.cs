/*
 * A marker attribute with no behaviour of its own, holding two public flags. Because they are
 * fields, they can be set in attribute syntax, for example [Preserve(AllMembers = true)]. Its
 * usage list lets it go on types and on members alike.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace LanvoBex.Mobile.Data.RefitInternalGenerated
{
    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Class |
                    AttributeTargets.Constructor |
                    AttributeTargets.Delegate |
                    AttributeTargets.Enum |
                    AttributeTargets.Event |
                    AttributeTargets.Field |
                    AttributeTargets.Interface |
                    AttributeTargets.Method |
                    AttributeTargets.Property |
                    AttributeTargets.Struct)]
    [SuppressMessage("ReSharper", "All")]
    internal sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }
}
