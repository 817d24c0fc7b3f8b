using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace BRIRENEX.APP.Services;

/// <summary>
/// The machine's own network: its subnet, address and gateway, the addresses of a subnet, and
/// the ping over them.
/// </summary>
public static class Network
{
    /// <summary>IPv4 addresses of the interfaces that are up, with their prefix lengths; loopback last.</summary>
    private static IEnumerable<UnicastIPAddressInformation> ownAddresses()
    {
        return NetworkInterface.GetAllNetworkInterfaces()
            .Where(n => n.OperationalStatus == OperationalStatus.Up || n.NetworkInterfaceType == NetworkInterfaceType.Loopback)
            .OrderBy(n => n.NetworkInterfaceType == NetworkInterfaceType.Loopback)
            .SelectMany(n => n.GetIPProperties().UnicastAddresses)
            .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
    }

    /// <summary>The own IPv4 subnet as CIDR, e.g. 10.1.2.0/24.</summary>
    public static string GetOwnSubnet()
    {
        var own = ownAddresses().FirstOrDefault();
        if (own == null) return "127.0.0.0/24";
        uint mask = own.PrefixLength == 0 ? 0 : uint.MaxValue << (32 - own.PrefixLength);
        return new IPAddress(toBytes(toUInt(own.Address) & mask)) + "/" + own.PrefixLength;
    }

    /// <summary>Every address of a CIDR subnet, network and broadcast included; empty for bad input.</summary>
    public static List<IPAddress> getIpList(string subnet)
    {
        List<IPAddress> list = new();
        if (!IsCIDR(subnet)) return list;
        var parts = subnet.Split('/');
        int prefix = int.Parse(parts[1]);
        uint mask = prefix == 0 ? 0 : uint.MaxValue << (32 - prefix);
        uint first = toUInt(IPAddress.Parse(parts[0])) & mask;
        ulong count = 1UL << (32 - prefix);
        for (ulong i = 0; i < count; i++)
        {
            list.Add(new IPAddress(toBytes((uint)(first + i))));
        }
        return list;
    }

    /// <summary>The machine's own address inside the list, else its first own IPv4 address.</summary>
    public static IPAddress GetOwnIpAddress(List<IPAddress> list)
    {
        var own = ownAddresses().Select(a => a.Address).ToList();
        return own.FirstOrDefault(a => list.Contains(a)) ?? own.FirstOrDefault() ?? IPAddress.Loopback;
    }

    /// <summary>Pings every address, at most <paramref name="parallel"/> at once; the replies of the hosts that answered.</summary>
    public static async Task<List<PingReply>> PingAsync(List<IPAddress> list, int parallel, int timeoutMs)
    {
        List<PingReply> replies = new();
        using var gate = new SemaphoreSlim(parallel);
        var tasks = list.Select(async ip =>
        {
            await gate.WaitAsync();
            try
            {
                using var ping = new Ping();
                var reply = await ping.SendPingAsync(ip, timeoutMs);
                if (reply.Status == IPStatus.Success)
                {
                    lock (replies) replies.Add(reply);
                }
            }
            catch (Exception) { }
            finally { gate.Release(); }
        });
        await Task.WhenAll(tasks);
        return replies;
    }

    /// <summary>The default gateway of the first interface that has one, else "".</summary>
    public static string GetDefaultGateway()
    {
        return NetworkInterface.GetAllNetworkInterfaces()
            .Where(n => n.OperationalStatus == OperationalStatus.Up)
            .SelectMany(n => n.GetIPProperties().GatewayAddresses)
            .Select(g => g.Address)
            .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork)?.ToString() ?? "";
    }

    public static bool IsCIDR(string value)
    {
        var parts = value?.Split('/');
        return parts?.Length == 2 && IsIpAddress(parts[0]) && int.TryParse(parts[1], out int prefix) && prefix >= 0 && prefix <= 32 && parts[1].All(char.IsDigit);
    }

    public static bool IsIpAddress(string value)
    {
        var parts = value?.Split('.');
        return parts?.Length == 4 && parts.All(p => p.Length > 0 && p.Length <= 3 && p.All(char.IsDigit) && int.Parse(p) <= 255);
    }

    private static uint toUInt(IPAddress ip)
    {
        var b = ip.GetAddressBytes();
        return (uint)(b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]);
    }

    private static byte[] toBytes(uint v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
}
