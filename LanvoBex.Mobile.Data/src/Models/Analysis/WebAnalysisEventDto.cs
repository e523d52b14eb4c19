/*
 * Named analysis event whose Data maps string keys to arbitrary values.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Analysis
{
    public class WebAnalysisEventDto
    {
        public string Name { get; set; }
        public Dictionary<string, object> Data { get; set; }
    }
}
