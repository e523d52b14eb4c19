/*
 * Print request holding the ids to print, plus a template given both by id and as text.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.MoveStock
{
    public class ReportPrint
    {
        public List<long> Ids { get; set; }

        public long PrintTemplateId { get; set; }

        public string PrintTemplate { get; set; }
    }
}
