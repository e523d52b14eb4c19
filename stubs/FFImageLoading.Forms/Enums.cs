// Stand-in for FFImageLoading: the cache and loading enums that CachedImage's properties take.
namespace FFImageLoading.Cache
{
    public enum CacheType
    {
        Memory,
        Disk,
        All,
        None
    }
}

namespace FFImageLoading.Work
{
    public enum LoadingPriority
    {
        Lowest = -8,
        Low = -4,
        Normal = 0,
        High = 4,
        Highest = 8
    }

    /// <summary>A transformation applied to a loaded image; its key tells transformed results apart.</summary>
    public interface ITransformation
    {
        string Key { get; }
    }
}

namespace FFImageLoading.Transformations
{
    using FFImageLoading.Work;

    /// <summary>Crops the image to a circle, with an optional border.</summary>
    public class CircleTransformation : ITransformation
    {
        public CircleTransformation() : this(0d, null)
        {
        }

        public CircleTransformation(double borderSize, string borderHexColor)
        {
            BorderSize = borderSize;
            BorderHexColor = borderHexColor;
        }

        public double BorderSize { get; set; }
        public string BorderHexColor { get; set; }

        public string Key => $"CircleTransformation,borderSize={BorderSize},borderHexColor={BorderHexColor}";
    }
}
