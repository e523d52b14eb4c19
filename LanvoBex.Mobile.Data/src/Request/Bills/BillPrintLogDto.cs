/*
 * Sends bill ids for print logging, with a constant template id of 0 and a constant template name.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Bills
{
    public  class BillPrintLogDto
    {
        public List<long> Ids { get; set; }

        public long PrintTemplateId => 0;

        public string PrintTemplate => "益分销打印模板";
    }
}
