// Stand-in for an ORGA card terminal's WebSocket API (placeholder).
namespace StandIn;

public static class OrgaTerminal
{
    public static Task Run(HttpContext ctx, Terminal t) { ctx.Response.StatusCode = 501; return Task.CompletedTask; }
}
