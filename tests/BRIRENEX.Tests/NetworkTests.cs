using System.Net;
using BRIRENEX.APP.Services;
using Xunit;

namespace BRIRENEX.Tests;

public class NetworkTests
{
    [Fact]
    public void CidrExpandsToEveryAddressOfTheSubnet()
    {
        // A /24 gives all 256 addresses, network and broadcast included, whatever host part is
        // given (.77 here).
        var list = Network.getIpList("10.1.2.77/24");
        Assert.Equal(256, list.Count);
        Assert.Equal(IPAddress.Parse("10.1.2.0"), list[0]);
        Assert.Equal(IPAddress.Parse("10.1.2.255"), list[255]);
        Assert.Equal(4, Network.getIpList("10.1.2.4/30").Count);
        // An address without a prefix is not a subnet and gives an empty list, not a list of one.
        Assert.Empty(Network.getIpList("10.1.2.0"));
    }

    [Fact]
    public void OwnAddressIsTheOneInsideTheList()
    {
        Assert.Equal(IPAddress.Loopback, Network.GetOwnIpAddress(Network.getIpList("127.0.0.0/24")));
        Assert.True(Network.IsCIDR(Network.GetOwnSubnet()));
    }

    [Fact]
    public void ValidationRejectsMalformedValues()
    {
        Assert.True(Network.IsIpAddress("192.168.0.1"));
        Assert.False(Network.IsIpAddress("192.168.0.256"));
        Assert.False(Network.IsIpAddress("192.168.0"));
        Assert.True(Network.IsCIDR("10.0.0.0/8"));
        Assert.False(Network.IsCIDR("10.0.0.0/33"));
        Assert.False(Network.IsCIDR("10.0.0.0"));
    }

    [Fact]
    public async Task PingReturnsOnlyTheHostsThatAnswered()
    {
        var replies = await Network.PingAsync(new List<IPAddress> { IPAddress.Loopback }, 256, 500);
        Assert.Single(replies);
        Assert.Equal(IPAddress.Loopback, replies[0].Address);
    }
}
