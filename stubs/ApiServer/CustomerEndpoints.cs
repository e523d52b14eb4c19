// Stand-in for the app's REST server: the customer lists, details, lookups and saves of job 5 (customers).
namespace ApiServer;

public static class CustomerEndpoints
{
    public static void Map(WebApplication app)
    {
    }
}
