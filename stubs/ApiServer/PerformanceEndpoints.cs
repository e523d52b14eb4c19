// Stand-in for the app's REST server: the goals, sale volumes, points mall, salary, chefs and shop review of jobs 11, 12, 13 and 15.
namespace ApiServer;

public static class PerformanceEndpoints
{
    public static void Map(WebApplication app)
    {
    }
}
