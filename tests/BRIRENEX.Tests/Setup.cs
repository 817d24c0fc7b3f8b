using System.Runtime.CompilerServices;
using System.Text.Json;
using BRIRENEX.APP.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRIRENEX.Tests;

/// <summary>
/// Points HOME at a temp folder before the program's classes touch their files, and starts the
/// stand-in (terminals, card check, licence server) once for the whole run. The environment
/// variable BRIRENEX_TEST_NET (default 0) moves the stand-in to 127.0.N.x and port 5080+N, so two
/// test runs on one machine don't meet.
/// </summary>
public static class Setup
{
    public static readonly int Net = int.TryParse(Environment.GetEnvironmentVariable("BRIRENEX_TEST_NET"), out int n) ? n : 0;
    public static readonly string Services = $"http://127.0.0.1:{5080 + Net}";
    public static readonly string Subnet = $"127.0.{Net}.0/24";
    public static readonly string Home = Path.Combine(Path.GetTempPath(), "brirenex-tests-" + Environment.ProcessId);
    public static readonly List<StandIn.Terminal> Terminals = JsonSerializer.Deserialize<List<StandIn.Terminal>>(
        File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "terminals.json")).Replace("127.0.0.", $"127.0.{Net}."));
    public static StandIn.Terminal Orga => Terminals.First(t => t.IsOrga);
    public static StandIn.Terminal Cherry => Terminals.First(t => !t.IsOrga);

    [ModuleInitializer]
    public static void Init()
    {
        // $HOME/.config must exist, or the program's ApplicationData folder comes back empty.
        Directory.CreateDirectory(Path.Combine(Home, ".config"));
        Environment.SetEnvironmentVariable("HOME", Home);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
    }

    private static readonly Lazy<WebApplication> standIn = new(() =>
    {
        var file = Path.Combine(Home, "terminals.json");
        File.WriteAllText(file, JsonSerializer.Serialize(Terminals));
        return StandIn.Program.Start(file, Services);
    });

    /// <summary>
    /// Starts the stand-in on first use and points the parameters at this machine: subnet
    /// 127.0.N.0/24, own UDP port 4743+N. Call it in every test that needs a terminal or service.
    /// </summary>
    public static void StandInRunning()
    {
        _ = standIn.Value;
        Parameter.setParameter("CurrentStandardSubnet", Subnet, null, true);
        Parameter.setParameter("CurrentStandardOwnPort", (4743 + Net).ToString(), null, true);
    }

    /// <summary>The stand-in's state of a terminal (the live object the stand-in keeps).</summary>
    public static StandIn.Terminal Live(StandIn.Terminal t) => StandIn.Program.Terminals.First(x => x.Ip == t.Ip);
}
