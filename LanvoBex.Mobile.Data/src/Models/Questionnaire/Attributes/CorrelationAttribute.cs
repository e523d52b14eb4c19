/*
 * Marker attribute, allowed only on fields, carrying no data or behavior.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.Questionnaire.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class CorrelationAttribute : Attribute
    {
        public CorrelationAttribute()
        {
        }
    }
}
