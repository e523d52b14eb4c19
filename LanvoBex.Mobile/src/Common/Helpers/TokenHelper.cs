using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Text;
using Newtonsoft.Json.Linq;

namespace LanvoBex.Mobile.Common.Helpers
{
    /// <summary>
    /// 读取 JWT 访问令牌中的声明
    /// </summary>
    public static class TokenHelper
    {
        /// <summary>
        /// 令牌的 sub 声明（用户Id）；令牌为空或无法解析时返回 0
        /// </summary>
        public static long GetSubject(string token)
        {
            var payload = ReadPayload(token);
            var sub = payload?["sub"];
            return sub != null && long.TryParse(sub.ToString(), out var id) ? id : 0L;
        }

        /// <summary>
        /// 令牌的签发时间（iat 声明，UTC，与 DateTime.UtcNow 比较）；令牌为空或无此声明时返回 null
        /// </summary>
        public static DateTime? GetIssueTime(string token)
        {
            var iat = ReadPayload(token)?["iat"];
            return iat != null && long.TryParse(iat.ToString(), out var seconds)
                ? DateTimeOffset.FromUnixTimeSeconds(seconds).UtcDateTime
                : (DateTime?)null;
        }

        /// <summary>
        /// 令牌可解析且未过期（exp 声明晚于现在）时为 true
        /// </summary>
        public static bool Validate(string token)
        {
            var exp = ReadPayload(token)?["exp"];
            return exp != null && long.TryParse(exp.ToString(), out var seconds)
                   && DateTimeOffset.FromUnixTimeSeconds(seconds) > DateTimeOffset.UtcNow;
        }

        /// <summary>
        /// 令牌的全部声明（数组声明按每个值各一条）；令牌为空或无法解析时返回空列表
        /// </summary>
        public static List<Claim> Resolve(string token)
        {
            var claims = new List<Claim>();
            var payload = ReadPayload(token);
            if (payload == null)
            {
                return claims;
            }
            foreach (var property in payload.Properties())
            {
                if (property.Value is JArray array)
                {
                    foreach (var item in array)
                    {
                        claims.Add(new Claim(property.Name, item.ToString()));
                    }
                }
                else
                {
                    claims.Add(new Claim(property.Name, property.Value.ToString()));
                }
            }
            return claims;
        }

        private static JObject ReadPayload(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                return null;
            }
            var parts = token.Split('.');
            if (parts.Length < 2)
            {
                return null;
            }
            try
            {
                var base64 = parts[1].Replace('-', '+').Replace('_', '/');
                base64 = base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '=');
                return JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(base64)));
            }
            catch (FormatException)
            {
                return null;
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
                return null;
            }
        }
    }
}
