// Stand-in for the app's REST server: the object store (S3 API) that the app's log and image uploads go to (job 14).
namespace ApiServer;

public static class StorageEndpoints
{
    public static void Map(WebApplication app)
    {
    }
}
