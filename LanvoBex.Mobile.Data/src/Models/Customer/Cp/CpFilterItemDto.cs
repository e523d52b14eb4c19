/*
 * Pairs a filter value of any enum type with display text and an optional customer count that
 * stays null when no count is supplied.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    public class CpFilterItemDto<T> where T : Enum
    {
        public T Type { get; set; }

        public string Text { get; set; }

        public int? CustomerNumber { get; set; }
    }
}
