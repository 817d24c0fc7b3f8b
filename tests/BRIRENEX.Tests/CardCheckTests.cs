/*
 * Checks APICheckCard.getSmcKtstatus against the card-check services Setup provides, after the
 * constructor points both configured check addresses at them. A known ICCSN comes back active,
 * with certificates only for the Cherry card, while an unknown number gives null and leaves its
 * reason in getErrorMessage.
 */
using BRIRENEX.APP.Data;
using Xunit;

namespace BRIRENEX.Tests;

public class CardCheckTests
{
    public CardCheckTests()
    {
        Setup.StandInRunning();
        Parameter.setParameter("CheckCardAddress", Setup.Services + "/KMS/Checkcard");
        Parameter.setParameter("CheckCardAddressOrga", Setup.Services + "/cms/card/check");
    }

    [Fact]
    public void EachServiceAnswersForItsCard()
    {
        var cherry = APICheckCard.getSmcKtstatus(Setup.Cherry.Iccsn);
        Assert.Equal(Setup.Cherry.Iccsn, cherry.ICCSN);
        Assert.Equal("aktiv", cherry.Status);
        Assert.NotEmpty(cherry.Zertifikate);

        var orga = APICheckCard.getSmcKtstatus(Setup.Orga.Iccsn);
        Assert.Equal(Setup.Orga.Iccsn, orga.ICCSN);
        Assert.Equal("aktiv", orga.Status);
        Assert.Null(orga.Zertifikate);
    }

    [Fact]
    public void UnknownCardsGiveAnError()
    {
        // Each null result leaves its own message behind, so each check of getErrorMessage must
        // follow its call: the first two numbers give a message containing 404, the third exactly
        // Unbekannte Karte.
        Assert.Null(APICheckCard.getSmcKtstatus("80276003609999999999"));
        Assert.Contains("404", APICheckCard.getErrorMessage());
        Assert.Null(APICheckCard.getSmcKtstatus("80276883559999999999"));
        Assert.Contains("404", APICheckCard.getErrorMessage());
        Assert.Null(APICheckCard.getSmcKtstatus("80276001230000000001"));
        Assert.Equal("Unbekannte Karte", APICheckCard.getErrorMessage());
    }
}
