/*
 * Pairs four channel type ids with string codes; GetCode looks an id up in a private dictionary,
 * so GetCode(2) returns Modernism and an unknown id such as 5 returns an empty string instead of
 * throwing. The dictionary keys are literals and must match the *Id constants.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Constants
{
    public static class CustChannelTypeCodes
    {

        public const string Modernism = "17678";
        public const string Traditional = "17679";
        public const string Special = "17680";
        public const string Ecommerce = "17681";

        public const long ModernismId = 2;
        public const long TraditionalId = 1;
        public const long SpecialId = 4;
        public const long EcommerceId = 3;


        private readonly static Dictionary<long, string> _custChannelTypeCodeDic = new Dictionary<long, string>
        {
            {2,Modernism},
            {1,Traditional},
            {4,Special},
            {3,Ecommerce},
        };

        public static string GetCode(long id)
        {

            return _custChannelTypeCodeDic.TryGetValue(id, out string code) ? code : string.Empty;
        }


    }
}
