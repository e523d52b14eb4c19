// Stand-in for the AMap search SDK's POI search (com.amap.api.services.poisearch). There is no AMap server to ask:
// a search answers, on the main thread as the SDK does, from the places this device knows - those the app has put
// on a map (Places.Remember, called by the map stand-in for every marker with a title) and, only when none of
// those is near, a small set of landmarks (places.json beside this file) - filtered by the keyword and the search
// box, nearest first, one page at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Com.Amap.Api.Services.Core;

namespace Com.Amap.Api.Services.Poisearch
{
    /// <summary>The places the device knows.</summary>
    public static class Places
    {
        private static readonly List<PoiItem> Shown = new List<PoiItem>();
        private static List<PoiItem> _landmarks;

        /// <summary>A place the app showed (a marker with a title): a search finds it from then on.</summary>
        public static void Remember(string title, double latitude, double longitude)
        {
            if (string.IsNullOrWhiteSpace(title)) return;
            lock (Shown)
            {
                Shown.RemoveAll(p => p.Title == title);
                Shown.Add(new PoiItem("shown-" + title.GetHashCode().ToString("x8"), new LatLonPoint(latitude, longitude), title, ""));
            }
        }

        internal static IReadOnlyList<PoiItem> Known()
        {
            lock (Shown) return Shown.ToList();
        }

        internal static IReadOnlyList<PoiItem> Landmarks()
        {
            if (_landmarks != null) return _landmarks;
            var file = Path.Combine(AppContext.BaseDirectory, "places.json");
            var list = new List<PoiItem>();
            if (File.Exists(file))
            {
                using var document = JsonDocument.Parse(File.ReadAllText(file));
                foreach (var place in document.RootElement.EnumerateArray())
                {
                    string Text(string name) => place.TryGetProperty(name, out var value) ? value.GetString() : "";
                    list.Add(new PoiItem(Text("id"), new LatLonPoint(place.GetProperty("lat").GetDouble(), place.GetProperty("lng").GetDouble()), Text("name"), Text("address"))
                    {
                        ProvinceName = Text("province"),
                        CityName = Text("city"),
                        AdName = Text("district")
                    });
                }
            }
            return _landmarks = list;
        }
    }

    [Register("com/amap/api/services/poisearch/PoiSearch", DoNotGenerateAcw = true)]
    public class PoiSearch : Java.Lang.Object
    {
        private readonly Handler _handler = new Handler(Looper.MainLooper);
        private IOnPoiSearchListener _listener;

        public PoiSearch(Context context, Query query)
        {
            QueryValue = query;
        }

        public Query QueryValue { get; set; }

        public SearchBound Bound { get; set; }

        public void SetOnPoiSearchListener(IOnPoiSearchListener listener) => _listener = listener;

        /// <summary>Searches in the background and reports to the listener on the main thread (1000: success).</summary>
        public void SearchPOIAsyn()
        {
            var query = QueryValue;
            var bound = Bound;
            System.Threading.Tasks.Task.Run(() =>
            {
                var result = SearchPOI(query, bound);
                _handler.Post(() => _listener?.OnPoiSearched(result, 1000));
            });
        }

        private static PoiResult SearchPOI(Query query, SearchBound bound)
        {
            var keyword = query?.QueryString ?? "";
            IEnumerable<PoiItem> Matching(IEnumerable<PoiItem> places) => places
                .Where(p => keyword.Length == 0 || p.Title.Contains(keyword, StringComparison.OrdinalIgnoreCase) ||
                            (p.Snippet ?? "").Contains(keyword, StringComparison.OrdinalIgnoreCase))
                .Select(p => (Place: p, Distance: bound?.Center == null ? -1 : p.LatLonPoint.DistanceTo(bound.Center)))
                .Where(p => bound?.Center == null || p.Distance <= bound.Range)
                .OrderBy(p => query?.DistanceSort == false ? 0 : p.Distance)
                .Select(p => new PoiItem(p.Place.PoiId, p.Place.LatLonPoint, p.Place.Title, p.Place.Snippet)
                {
                    ProvinceName = p.Place.ProvinceName,
                    CityName = p.Place.CityName,
                    AdName = p.Place.AdName,
                    Distance = (int)Math.Round(p.Distance)
                });
            var found = Matching(Places.Known()).ToList();
            if (found.Count == 0) found = Matching(Places.Landmarks()).ToList();
            var pageSize = Math.Max(1, query?.PageSize ?? 20);
            var page = Math.Max(1, query?.PageNum ?? 1);
            var pois = found.Skip((page - 1) * pageSize).Take(pageSize).ToList();
            Console.WriteLine($"[map] POI search \"{keyword}\"" + (bound?.Center == null ? "" : $" within {bound.Range} m of {bound.Center}") + $": {pois.Count} found");
            return new PoiResult(query, pois, (found.Count + pageSize - 1) / pageSize);
        }

        [Register("com/amap/api/services/poisearch/PoiSearch$Query", DoNotGenerateAcw = true)]
        public class Query : Java.Lang.Object
        {
            public Query(string query, string ctgr) : this(query, ctgr, "")
            {
            }

            public Query(string query, string ctgr, string city)
            {
                QueryString = query ?? "";
                Category = ctgr ?? "";
                City = city ?? "";
            }

            public string QueryString { get; }
            public string Category { get; }
            public string City { get; }
            public int PageSize { get; set; } = 20;
            public int PageNum { get; set; } = 1;
            public bool DistanceSort { get; set; } = true;
        }

        /// <summary>A circle (centre, radius in metres) to search in.</summary>
        [Register("com/amap/api/services/poisearch/PoiSearch$SearchBound", DoNotGenerateAcw = true)]
        public class SearchBound : Java.Lang.Object
        {
            public SearchBound(LatLonPoint center, int radiusInMeters) : this(center, radiusInMeters, true)
            {
            }

            public SearchBound(LatLonPoint center, int radiusInMeters, bool isDistanceSort)
            {
                Center = center;
                Range = radiusInMeters;
                IsDistanceSort = isDistanceSort;
            }

            public LatLonPoint Center { get; }
            public int Range { get; }
            public bool IsDistanceSort { get; }
        }

        [Register("com/amap/api/services/poisearch/PoiSearch$OnPoiSearchListener", "", "")]
        public interface IOnPoiSearchListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnPoiSearched(PoiResult result, int rCode);

            void OnPoiItemSearched(PoiItem item, int rCode);
        }
    }

    [Register("com/amap/api/services/poisearch/PoiResult", DoNotGenerateAcw = true)]
    public class PoiResult : Java.Lang.Object
    {
        internal PoiResult(PoiSearch.Query query, IList<PoiItem> pois, int pageCount)
        {
            Query = query;
            Pois = pois;
            PageCount = pageCount;
        }

        public PoiSearch.Query Query { get; }
        public IList<PoiItem> Pois { get; }
        public int PageCount { get; }
    }
}
