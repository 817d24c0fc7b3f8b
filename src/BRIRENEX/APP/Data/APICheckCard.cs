/*
 * Looks up a card's status by its ICCSN over HTTP. The ICCSN selects one of two JSON services, and
 * each reply is turned into an ApiCheckCard. Any failure is kept in a static message that
 * getErrorMessage returns after the call has returned null.
 */
using System.Text.Json;
using BRIRENEX.APP.Models;

namespace BRIRENEX.APP.Data;

public static class APICheckCard
{
    static string addr = "https://kms.cherry-service.de/KMS/Checkcard";
    static string addrOrga = "https://kms.stolleundheinz.com/cms/card/check";
    /// <summary>
    /// Shared across calls and cleared at the start of each lookup, so it holds only the last
    /// lookup's error.
    /// </summary>
    static string _errormessage = null;

    /// <summary>
    /// Returns null whenever no status was obtained; the caller must then read getErrorMessage
    /// before the next lookup clears it.
    /// </summary>
    public static ApiCheckCard getSmcKtstatus(string iccsn)
    {
        ApiCheckCard retModelRaw = null;
        ApiCheckCardOrga retModelOrga = null;

        _errormessage = null;
        using System.Net.WebClient request = new();
        try
        {
            string url = String.Empty;

            // Matching uses Contains, so the number may appear anywhere in the ICCSN, and this
            // first branch wins if an ICCSN contains both kinds of number.
            if (iccsn.Contains("8027600360") || iccsn.Contains("8027688360"))
            {
                // A stored CheckCardAddress parameter overrides the built-in endpoint, because
                // getParameter yields null when that parameter is absent.
                url = $"{Parameter.getParameter("CheckCardAddress") ?? addr}?iccsn={iccsn}";

                using Stream s = request.OpenRead(url);
                using StreamReader sr = new StreamReader(s);

                retModelRaw = JsonSerializer.Deserialize<ApiCheckCard>(sr.ReadToEnd());

                s.Close();
                sr.Close();
            }
            else if (iccsn.Contains("8027600355") || iccsn.Contains("8027688355"))
            {
                url = $"{Parameter.getParameter("CheckCardAddressOrga") ?? addrOrga}?user=ingenico&iccsn={iccsn}";

                using Stream s = request.OpenRead(url);
                using StreamReader sr = new StreamReader(s);

                retModelOrga = JsonSerializer.Deserialize<ApiCheckCardOrga>(sr.ReadToEnd());

                // The second service's reply supplies only a status, so the result is built from
                // the requested ICCSN plus that status.
                retModelRaw = new ApiCheckCard()
                {
                    ICCSN = iccsn,
                    Status = retModelOrga.status
                };

                s.Close();
                sr.Close();
            }
            else
            {
                _errormessage = "Unbekannte Karte";
            }
        }
        catch (Exception ex)
        {
            _errormessage = ex.Message;
        }

        return retModelRaw;
    }

    public static string getErrorMessage()
    {
        return _errormessage;
    }


}
