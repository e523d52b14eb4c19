namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// One way to search (by name, by code, ...) offered by a SearchEntry.
    /// </summary>
    public class SearchType
    {
        public string Name { get; set; }

        public string Type { get; set; }

        public bool IsSelected { get; set; }
    }

    /// <summary>
    /// Passed to SearchEntry.SearchCommand: the text and the search type selected.
    /// </summary>
    public class SearchArg
    {
        public SearchArg(string text, SearchType searchType)
        {
            Text = text;
            SearchType = searchType;
        }

        public string Text { get; }

        public SearchType SearchType { get; }
    }
}
