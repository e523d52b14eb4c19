/*
 * Wraps one enum value for pick lists together with a display name. The name defaults to the
 * value's GetDescription text unless one is passed in; Value is fixed, while Name can be changed
 * later.
 */
using System;
using Xamarin.CommunityToolkit.ObjectModel;
using LanvoBex.Mobile.Data;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class EnumPickItemModel<TEnum> : ObservableObject where TEnum : Enum
    {
        public EnumPickItemModel(TEnum value) : this(value, value.GetDescription())
        {
        }

        public EnumPickItemModel(TEnum value, string name)
        {
            Value = value;
            Name = name;
        }

        public TEnum Value { get; }
        public string Name { get; set; }
    }
}
