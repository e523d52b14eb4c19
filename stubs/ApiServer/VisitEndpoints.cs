// Stand-in for the app's REST server: the visits, visit plans, attendance, photo uploads and information collection of jobs 6 and 10.
namespace ApiServer;

public static class VisitEndpoints
{
    public static void Map(WebApplication app)
    {
    }
}
