// Stand-in for Android.Runtime.ResourceDesignerAttribute: names the app's resource class (its Resource.designer),
// where the device finds the ids and layouts of the app's resources.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }

        public bool IsApplication { get; set; }
    }
}
