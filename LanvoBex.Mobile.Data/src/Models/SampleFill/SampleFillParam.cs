/*
 * Sample-fill submission for a customer visit: customer, employee, sign-in key, time, count,
 * remark, type and photos.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LanvoBex.Mobile.Data.Models.SampleFill
{
    public class SampleFillParam
    {
        public long CustId { get; set; }
        public long EmpId { get; set; }
        public string SignInKey { get; set; }

        /// <summary>
        /// These two properties are serialized under the JSON names Date and Count rather than
        /// their property names.
        /// </summary>
        [JsonProperty("Date")]
        public DateTime CreatTime { get; set; }
        [JsonProperty("Count")]
        public int SampleCount { get; set; }
        public string Remark { get; set; }
        public SampleFillEnum Type { get; set; }

        public List<VisitOrActivePhoto> Photos { get; set; }
    }
}
