/*
 * Carries the reply type, visit-or-active type and optional visit date chosen in the customer
 * visit filter popup.
 */
using System;
using LanvoBex.Mobile.Data.Models.VisitActive;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class ClientCustomerVisitActiveFilterParam
    {
        public VisitActiveReplyType ReplyType { get; set; }
        public VisitType VisitOrActiveType { get; set; }
        public DateTime? VisitDate { get; set; }
    }
}
