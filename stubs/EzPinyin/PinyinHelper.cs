// Stand-in for EzPinyin: the pinyin of Chinese text, for sorting and searching names. Readings come from the
// table pinyin.txt (the common characters); any other character passes through unchanged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace EzPinyin
{
    public static class PinyinHelper
    {
        private static readonly Lazy<Dictionary<char, string>> Table = new Lazy<Dictionary<char, string>>(Load);

        /// <summary>
        /// The full pinyin of the text in lower case: each Chinese character becomes its syllable, a run of other
        /// characters stays as it is; the pieces are joined with the separator (none when null).
        /// </summary>
        public static string GetPinyin(string text, string separator = null)
        {
            if (text == null)
                return null;

            var pieces = new List<string>();
            var other = new StringBuilder();
            foreach (var ch in text)
            {
                if (Table.Value.TryGetValue(ch, out var syllable))
                {
                    if (other.Length > 0)
                    {
                        pieces.Add(other.ToString());
                        other.Clear();
                    }
                    pieces.Add(syllable);
                }
                else
                {
                    other.Append(ch);
                }
            }
            if (other.Length > 0)
                pieces.Add(other.ToString());

            return string.Join(separator ?? string.Empty, pieces);
        }

        /// <summary>
        /// The initials of the text in upper case: each Chinese character becomes the first letter of its
        /// syllable, other characters stay as they are; joined with the separator (none when null).
        /// </summary>
        public static string GetInitial(string text, string separator = null)
        {
            if (text == null)
                return null;

            var pieces = new List<string>(text.Length);
            foreach (var ch in text)
                pieces.Add(Table.Value.TryGetValue(ch, out var syllable) ? char.ToUpperInvariant(syllable[0]).ToString() : ch.ToString());

            return string.Join(separator ?? string.Empty, pieces);
        }

        private static Dictionary<char, string> Load()
        {
            var table = new Dictionary<char, string>();
            using var stream = typeof(PinyinHelper).Assembly.GetManifestResourceStream("EzPinyin.pinyin.txt");
            using var reader = new StreamReader(stream, Encoding.UTF8);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Length == 0 || line[0] == '#')
                    continue;
                var space = line.IndexOf(' ');
                var syllable = line.Substring(0, space);
                for (int i = space + 1; i < line.Length; i++)
                    table[line[i]] = syllable;
            }
            return table;
        }
    }
}
