/*
 * Brand lookup filter that carries one optional code-or-name search string.
 */
namespace LanvoBex.Mobile.Data.Request.Customer.Fb;

public class BrandQueryDto
    {
        public string? CodeOrName { get; set; }
    }
