// Stand-in for the app's REST server: the stock, stock transfers, activities, activity checks, coupons and offers of jobs 8 and 9.
namespace ApiServer;

public static class ProductEndpoints
{
    public static void Map(WebApplication app)
    {
    }
}
