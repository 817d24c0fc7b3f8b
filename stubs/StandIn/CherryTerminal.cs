// Stand-in for a Cherry card terminal's WebSocket API (placeholder).
namespace StandIn;

public static class CherryTerminal
{
    public static Task Run(HttpContext ctx, Terminal t) { ctx.Response.StatusCode = 501; return Task.CompletedTask; }
}
