/*
 * Searches lists of LovTypeDto entries by Code or by LovTypeCode, using string.Equals, which
 * compares ordinally and is case-sensitive. A null list gives null from the finders and false from
 * ContainsWithCode.
 */
using LanvoBex.Mobile.Data.Models.Kv;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class LovTypeExtensions
    {
        public static LovTypeDto FindLovTypeWithCode(this IEnumerable<LovTypeDto> self, string code)
        {
            if (self == null) return null;

            // A code that no item has gives null, as a null source does; of several items with
            // the code the first is taken.
            return self.FirstOrDefault(item => string.Equals(item.Code, code));
        }

        public static List<LovTypeDto> FindLovTypeWithCode(this IEnumerable<LovTypeDto> self, params string[] code)
        {
            if (self == null) return null;

            // Keeps every item whose Code equals one of the given codes, in list order. A null
            // code array makes the count null, which is not above zero, so the result is then
            // empty.
            return self.Where(item => code?.Count(c => string.Equals(c, item.Code)) > 0).ToList();
        }

        public static List<LovTypeDto> TakeWithTypeCode(this IEnumerable<LovTypeDto> self,string typeCode)
        {
            if (self == null) return null;

            return self.Where(item => string.Equals(item.LovTypeCode, typeCode)).ToList();
        }

        public static bool ContainsWithCode(this IEnumerable<LovTypeDto> self, string code)
        {
            if (self == null) return false;

            return self.Count(item => string.Equals(item.Code, code)) > 0;
        }
    }
}
