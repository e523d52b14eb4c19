using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using SQLite;

using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Extensions
{
    static class Extensions
    {
        public static AsyncTableQuery<TEntity> WhereIf<TEntity>
            (
            this AsyncTableQuery<TEntity> @this,
            bool @if,
            Expression<Func<TEntity, bool>> @where)
            where TEntity : class, new()
        {
            // The filter is added only when the flag is set, so optional conditions can be
            // chained.
            if (@if)
            {
                @this = @this.Where(@where);
            }

            return @this;
        }

        /// <summary>
        /// Indicates whether the specified string is null, an empty string, or a string consisting of 
        /// only white-space characters.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsNull(this string input)
        {
            // True for null, empty or white-space strings; the whitespace test alone already
            // covers all three.
            return String.IsNullOrEmpty(input) || string.IsNullOrWhiteSpace(input);
        }

        /// <summary>
        /// Each key maps to the list of all its items in input order; a null source or selector
        /// throws instead of returning empty.
        /// </summary>
        public static Dictionary<TKey, List<TSource>> AsGroupMap<TKey, TSource>(this IEnumerable<TSource> sources, Func<TSource, TKey> keySelector)
        {
            if (sources == null)
            {
                throw new ArgumentNullException("sources");
            }
            if (keySelector == null)
            {
                throw new ArgumentNullException("keySelector");
            }

            var dictRes = (from @group in sources.GroupBy(keySelector)
                           select @group).ToDictionary(g => g.Key, g => g.ToList());

            return dictRes;
        }

        /// <summary>
        /// 获取int类型枚举值
        /// </summary>
        /// <param name="em"></param>
        /// <returns></returns>
        public static int GetIntValue(this Enum em)
        {
            // Convert.ToInt32 throws OverflowException for enums whose value does not fit in an
            // int.
            return Convert.ToInt32(em);
        }

        /// <summary>
        /// 值是否在给定列表中
        /// </summary>
        public static bool In<T>(this T value, params T[] list)
        {
            return list != null && System.Array.IndexOf(list, value) >= 0;
        }

        /// <summary>
        /// 用分隔符连接字符串集合
        /// </summary>
        public static string JoinAsString(this System.Collections.Generic.IEnumerable<string> source, string separator)
        {
            return string.Join(separator, source);
        }

        public static bool IsNullOrWhiteSpace(this string str)
        {
            return string.IsNullOrWhiteSpace(str);
        }

        public static string ToStrings<T>(this IEnumerable<T> list, string separator = ",")
        {
            // A null or empty sequence gives an empty string rather than null.
            if (list != null && list.Count() > 0)
            {
                return string.Join(separator, list);
            }
            return string.Empty;
        }

        public static string Trims(this string? str, char defaultStr = ' ')
        {
            // A null input gives an empty string; only the given character is trimmed, not other
            // white space.
            return str?.Trim(defaultStr) ?? "";
        }

        public static void RegionInfo(this string reginFullName, out string province
            , out string city, out string county, out string community, out string town)
        {
            province = "";
            city = "";
            county = "";
            community = "";
            town = "";

            // Blank input leaves all five parts as empty strings.
            if (reginFullName.IsNull()) { return; }

            // Parts map by position: "A/B/C" sets province A, city B, county C; parts past the
            // fifth are ignored.
            var levels = reginFullName.Split("/").ToArray();
            for (int i = 0; i < levels.Length; i++)
            {
                var level = levels[i];
                switch (i)
                {
                    case 0:
                        province = level;
                        break;
                    case 1:
                        city = level;
                        break;
                    case 2:
                        county = level;
                        break;
                    case 3:
                        community = level;
                        break;
                    case 4:
                        town = level;
                        break;
                }
            }
        }

        public static T EnsureAndGenerateId<T>(this T entity) where T : BaseEntity<long>
        {
            // Only an id of zero or less is replaced, so an existing positive id is kept.
            if (entity.Id <= 0)
            {
                entity.Id = Snowflake.GetInstance().Next();
            }
            return entity;
        }
    }
}
