// Stand-in for the licence server: it always refuses, with a GetLicenceFileResponse whose Error is set.
namespace StandIn;

public static class LicenceServer
{
    public static void Map(WebApplication app)
    {
        app.MapPost("/lizenzserver/api/GetLicenceFile", (HttpRequest req) => Results.Json(new
        {
            Error = new
            {
                Errorcode = string.IsNullOrEmpty(req.Headers.Authorization) ? 401 : 403,
                Errormessage = "Lizenzserver (Stand-in): Keine Lizenz für dieses Token."
            }
        }));
    }
}
