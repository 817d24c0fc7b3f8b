// Stand-in: answers the SICCT discovery datagram (A0 ...) of a terminal on its IP, UDP 4742.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace StandIn;

public static class Sicct
{
    public const int Port = 4742;

    public static async Task Serve(Terminal t, CancellationToken ct)
    {
        using var udp = new UdpClient(new IPEndPoint(IPAddress.Parse(t.Ip), Port));
        while (!ct.IsCancellationRequested)
        {
            UdpReceiveResult r;
            try { r = await udp.ReceiveAsync(ct); } catch (OperationCanceledException) { break; }
            var q = r.Buffer;
            if (q.Length < 16 || q[0] != 0xA0) continue;
            // The request names the tool's address and port (bytes 8-11, 14-15).
            var to = new IPEndPoint(new IPAddress(q[8..12]), q[14] << 8 | q[15]);
            var answer = Answer(t);
            await udp.SendAsync(answer, answer.Length, to);
        }
    }

    /// <summary>A1 len, 80 version 1.20, 81 IP, 83 MAC, 84 name, 82 port.</summary>
    public static byte[] Answer(Terminal t)
    {
        var body = new List<byte> { 0x80, 0x02, 0x01, 0x14, 0x81, 0x04 };
        body.AddRange(IPAddress.Parse(t.Ip).GetAddressBytes());
        var mac = t.Mac.Split(':').Select(h => Convert.ToByte(h, 16)).ToArray();
        body.Add(0x83); body.Add((byte)mac.Length); body.AddRange(mac);
        var name = Encoding.UTF8.GetBytes(t.Name);
        body.Add(0x84); body.Add((byte)name.Length); body.AddRange(name);
        body.AddRange(new byte[] { 0x82, 0x02, Port >> 8, Port & 0xFF });
        return new byte[] { 0xA1, (byte)body.Count }.Concat(body).ToArray();
    }
}
