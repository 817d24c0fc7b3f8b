// Stand-in for the card makers' online card check: answers from cards.json by ICCSN, at
// /KMS/Checkcard?iccsn= (the Cherry form, the card record as it is) and
// /cms/card/check?user=..&iccsn= (the ORGA form: valid, status, validTo, worked out from the record).
// An unknown ICCSN gets 404.
using System.Text.Json;

namespace StandIn;

public static class CardCheck
{
    public class Certificate
    {
        public string Zertifikatsname { get; set; }
        public string Ablaufdatum { get; set; }
        public string Hash { get; set; }
    }

    public class Card
    {
        public string ICCSN { get; set; }
        public string Status { get; set; }
        public string StatusInformation { get; set; }
        public string Generation { get; set; }
        public List<Certificate> Zertifikate { get; set; }
    }

    // The names as written, not the web default camelCase: the program reads them case-sensitively.
    static readonly JsonSerializerOptions plain = new();

    public static void Map(WebApplication app)
    {
        var cards = JsonSerializer.Deserialize<List<Card>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "cards.json")));

        app.MapGet("/KMS/Checkcard", (string iccsn) =>
            cards.FirstOrDefault(c => c.ICCSN == iccsn) is Card card
                ? Results.Json(card, plain)
                : Results.NotFound());

        app.MapGet("/cms/card/check", (string iccsn) =>
        {
            var card = cards.FirstOrDefault(c => c.ICCSN == iccsn);
            if (card == null) return Results.NotFound();
            // The card holds until its first certificate runs out.
            var validTo = card.Zertifikate.Min(z => DateTime.Parse(z.Ablaufdatum));
            return Results.Json(new { valid = card.Status == "aktiv" && validTo > DateTime.Today, status = card.Status, validTo = validTo.ToString("yyyy-MM-dd") }, plain);
        });
    }
}
