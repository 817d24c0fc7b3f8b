// Stand-in for what can't be had on this machine, all on loopback: the card terminals of
// terminals.json (SICCT discovery on UDP 4742, terminal API on wss://IP:443), the card makers'
// online card check and the licence server (HTTP on 127.0.0.1).
// Start: dotnet run --project stubs/StandIn [-- --http http://127.0.0.1:5080]  (needs root for port 443)
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;

namespace StandIn;

public static class Program
{
    /// <summary>The terminals served, with their live state.</summary>
    public static List<Terminal> Terminals { get; private set; }

    public static async Task Main(string[] args)
    {
        var http = args.SkipWhile(a => a != "--http").Skip(1).FirstOrDefault() ?? "http://127.0.0.1:5080";
        var app = Start(Path.Combine(AppContext.BaseDirectory, "terminals.json"), http);
        await app.WaitForShutdownAsync();
    }

    /// <summary>Starts every part; the terminals of the file, the HTTP services at httpUrl.</summary>
    public static WebApplication Start(string terminalsFile, string httpUrl)
    {
        var terminals = Terminals = JsonSerializer.Deserialize<List<Terminal>>(File.ReadAllText(terminalsFile));
        var cert = SelfSigned();
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k =>
        {
            var uri = new Uri(httpUrl);
            k.Listen(IPAddress.Parse(uri.Host), uri.Port);
            foreach (var t in terminals)
                k.Listen(IPAddress.Parse(t.Ip), 443, l => l.UseHttps(cert));
        });
        var app = builder.Build();
        app.UseWebSockets();
        app.Use(async (ctx, next) =>
        {
            var t = ctx.Connection.LocalPort == 443 ? terminals.FirstOrDefault(x => x.Ip == ctx.Connection.LocalIpAddress?.MapToIPv4().ToString()) : null;
            if (t == null) { await next(); return; }
            if (!ctx.WebSockets.IsWebSocketRequest) { ctx.Response.StatusCode = 400; return; }
            if (t.IsOrga) await OrgaTerminal.Run(ctx, t);
            else await CherryTerminal.Run(ctx, t);
        });
        LicenceServer.Map(app);
        CardCheck.Map(app);
        var cts = new CancellationTokenSource();
        app.Lifetime.ApplicationStopping.Register(cts.Cancel);
        foreach (var t in terminals) _ = Sicct.Serve(t, cts.Token);
        app.StartAsync().GetAwaiter().GetResult();
        return app;
    }

    static X509Certificate2 SelfSigned()
    {
        using var rsa = RSA.Create(2048);
        var req = new CertificateRequest("CN=StandIn", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        using var c = req.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
        return X509CertificateLoader.LoadPkcs12(c.Export(X509ContentType.Pfx), null);
    }
}
