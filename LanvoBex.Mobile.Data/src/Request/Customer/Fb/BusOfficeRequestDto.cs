/*
 * Business-office lookup filter with a single optional keyword that may be null.
 */
namespace LanvoBex.Mobile.Data.Request.Customer.Fb;

public class BusOfficeRequestDto
    {
        public string? Keyword { get; set; }
    }
