/*
 * Holds an id list that starts empty and a type string fixed at construction.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    public class CheckCompositeRequestDto
    {
        public List<long> Ids { get; set; } = new List<long>();

        public CheckCompositeRequestDto(string type)
        {
            // Stores the type lowercased; a null type throws here.
            this.Type = type.ToLower();
        }

        public string Type { get;  }
    }
}
