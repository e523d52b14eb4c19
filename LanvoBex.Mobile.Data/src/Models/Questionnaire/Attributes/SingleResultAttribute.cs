/*
 * Marker attribute restricted to fields, with an empty constructor and no state.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.Questionnaire.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SingleResultAttribute : Attribute
    {
        public SingleResultAttribute()
        {

        }
    }
}
