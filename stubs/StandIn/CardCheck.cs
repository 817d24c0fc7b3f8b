// Stand-in for the card makers' online card check (placeholder, filled by the card-check issue).
namespace StandIn;

public static class CardCheck
{
    public static void Map(WebApplication app) { }
}
