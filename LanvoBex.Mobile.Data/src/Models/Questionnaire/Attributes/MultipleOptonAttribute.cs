/*
 * Field-only marker attribute with no data; its presence is the only signal.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.Questionnaire.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class MultipleOptonAttribute : Attribute
    {
        public MultipleOptonAttribute()
        {

        }
    }
}
