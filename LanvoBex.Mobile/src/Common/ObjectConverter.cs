/*
 * Holds a source type, a target type and a conversion delegate between them.
 */
using System;

namespace LanvoBex.Mobile.Common
{
    public class ObjectConverter
    {
        public Type SourceType { get; set; }

        public Type TargetType { get; set; }

        public Func<object, object> Convert { get; set; }
    }
}
