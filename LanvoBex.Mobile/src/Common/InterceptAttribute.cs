/*
 * Records a list of types on a class; it may be applied several times.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Common
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class InterceptAttribute : Attribute
    {
        public InterceptAttribute(params Type[] types)
        {
            if (types == null)
            {
                throw new ArgumentNullException(nameof(types));
            }

            // A null array throws; an empty one leaves Types empty.
            Types.AddRange(types);
        }

        public List<Type> Types { get; } = new List<Type>();
    }
}
