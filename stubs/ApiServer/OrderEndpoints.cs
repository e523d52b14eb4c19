// Stand-in for the app's REST server: the order lists, cancelling, price approval, receivables, receipt codes and printing of jobs 7 and 16.
namespace ApiServer;

public static class OrderEndpoints
{
    public static void Map(WebApplication app)
    {
    }
}
