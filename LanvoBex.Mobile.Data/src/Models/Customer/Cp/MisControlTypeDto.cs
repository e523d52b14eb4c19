/*
 * Pairs a MissingControlCustomerType value with the text shown for it.
 */
using LanvoBex.Mobile.Data.Enums;
using System;

namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    public class MisControlTypeDto
    {
        public MissingControlCustomerType Type { get; set; }

        public string TypeName { get; set; }
    }
}
