/*
 * Reports a destroy result: a success flag, a warning message and a list of bill numbers.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    public class OrderDestroyDto
    {
        public List<string> ExcBillNos { get; set; }
        public string WarningMsg { get; set; }
        public bool IsSuccess { get; set; }
    }
}
