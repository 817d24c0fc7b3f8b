/*
 * Validates licence JWTs against an embedded RSA public key and reads their lic claim.
 * ConfirmJWTLizenz checks the package token against a fixed issuer, stores that issuer and the
 * expiry as parameters, and returns installations. ConfirmJWTKTLizenz checks the card-terminal
 * token against the issuer read back from that parameter, so it relies on the package token having
 * been confirmed first. KtIsLicensed and PackageLicenseParameter load the stored licence file, run
 * these checks and reduce the result to a terminal serial number or a min/max count. They turn any
 * failure into null or zeros.
 */
using LizenzServer.Models;
using Microsoft.IdentityModel.Tokens;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Cryptography;
using System.Security.Claims;
using System.Text.Json;
using BRIRENEX.APP.Data;

namespace LizenzServer.Data;

public static class JWTLizenz
{

    /// <summary>
    /// Base64 SubjectPublicKeyInfo RSA key. Every token checked here must be signed with the
    /// matching private key.
    /// </summary>
    private static string _publicKeyLicence = "MIIBIjANBgkqhkiG9w0CTPMIVWOTVH6QKJTAIlSUAMLUoJkajrretiEL21ocPXGNeZFIaXlnDAWOMOjGpeNUdd+7HhGfWOC/uBi51gthd3tCzVAG0uNU/kGnu3W2eAizzKKkdm94+nT2yWej0snmrlD3Yit/RrnNdXcIUOoDQGAnTmDonzjbIsaRk49Urq5K4UNJgJF1aT+OkIqkX0lNcYVnRmg+soQOdHsWl3kwk/VaaNKV3I+KPgGbUuKCjbvE8Ly+/WfSayafv1YRZUOcg7aMTKV3yRQb+SeKwsiagNGo6pMkWe9/Ds8mjiC+94QahIO3tmyA8LBUMZvp/V+MerIsBwO4kHAkAb0UwllXH6B1YZ9grjallqsOx53vwKy+VKXISFHL";
    public static (List<JWTInstallation> Installationen, DateTime? Gueltigkeit) ConfirmJWTLizenz(string token)
    {
        var Issuer = "Cherry";
        var installationsname = "BRIRENEX.GO";
        var publickeybytes = Convert.FromBase64String(_publicKeyLicence);
        RSA rsa = RSA.Create();
        rsa.ImportSubjectPublicKeyInfo(publickeybytes, out _);

        try
        {
           
            // Audience is not checked. A token that has expired, has another issuer or is signed
            // with another key makes ValidateToken throw.
            var valParam = new TokenValidationParameters
            {
                ValidateIssuer = true,
                ValidIssuer = Issuer,
                ValidateAudience = false,
                ValidateLifetime = true,
                IssuerSigningKey = new RsaSecurityKey(rsa),
                ValidateIssuerSigningKey = true
            };
            var handler = new JwtSecurityTokenHandler();

            var claimsPrinzipal = handler.ValidateToken(token, valParam, out var validatedToken);

            // The lic claim holds a JSON array of installations, which is deserialized here. A
            // missing claim leaves the list null.
            var liclist = claimsPrinzipal.FindFirstValue("lic");
            List<JWTInstallation>? installationsList = null;
            if(liclist != null)
            {
                installationsList = JsonSerializer.Deserialize<List<JWTInstallation>>(liclist);
            }
            // exp is in Unix seconds. For example, exp 86400 gives the epoch plus one day, in UTC.
            var exp = int.Parse(claimsPrinzipal.FindFirstValue("exp"));
            var dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime gueltigkeit = dtDateTime.AddSeconds(exp);
            // Stores the issuer and the expiry (formatted dd.MM.yyyy) as parameters.
            // ConfirmJWTKTLizenz later reads LicenceIssuer back as its expected issuer.
            Parameter.setParameter("LicenceIssuer", Issuer, "Lizenzherausgeber", true, true);
            Parameter.setParameter("LicenceValidity", gueltigkeit.ToString("dd.MM.yyyy"), "Lizenz gültig bis", true, true);
            // Only installations named BRIRENEX.GO are returned; null if the token has no "lic"
            // claim.
            return (installationsList?.Where(i => i.Installationsname == installationsname).ToList(), gueltigkeit);
        }
        catch (Exception)
        {
            // Rethrows unchanged; KtIsLicensed and PackageLicenseParameter catch it.
            throw;
        }
    }

    /// <summary>
    /// Same validation as ConfirmJWTLizenz, but for the card-terminal token and without writing any
    /// parameters. Here lic is read as a list of terminals.
    /// </summary>
    public static (List<JWTKTPaket>? KTList, DateTime? Gueltigkeit) ConfirmJWTKTLizenz(string token)
    {
        // The expected issuer comes from the LicenceIssuer parameter that ConfirmJWTLizenz sets,
        // so the package token must be confirmed first for this check to match.
        var Issuer = Parameter.getParameter("LicenceIssuer");
        var publickeybytes = Convert.FromBase64String(_publicKeyLicence);
        RSA rsa = RSA.Create();
        rsa.ImportSubjectPublicKeyInfo(publickeybytes, out _);

        try
        {
            var valParam = new TokenValidationParameters
            {
                ValidateIssuer = true,
                ValidIssuer = Issuer,
                ValidateAudience = false,
                ValidateLifetime = true,
                IssuerSigningKey = new RsaSecurityKey(rsa),
                ValidateIssuerSigningKey = true
            };

            var handler = new JwtSecurityTokenHandler();

            var claimsPrinzipal = handler.ValidateToken(token, valParam, out var validatedToken);

            var liclist = claimsPrinzipal.FindFirstValue("lic");
            List<JWTKTPaket>? ktList = null;
            if(liclist != null)
            {
                ktList = JsonSerializer.Deserialize<List<JWTKTPaket>>(liclist);
            }
            var exp = int.Parse(claimsPrinzipal.FindFirstValue("exp"));
            var dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            var gueltigkeit = dtDateTime.AddSeconds(exp);
            return (ktList, gueltigkeit);

        }
        catch (Exception)
        {
            throw;
        }
    }
    /// <summary>
    /// Returns the licensed serial number for a terminal given either by serial number (exact
    /// match) or by MAC address (case-insensitive, so AA:BB matches aa:bb). Returns null when no
    /// licence is stored, the stored licence reports an error, validation throws or nothing
    /// matches.
    /// </summary>
    public static string? KtIsLicensed(string Kt)
    {
        string kt = null;

        var (licenceFile, _, errorMessage) = LizenzApi.StoredLicence.GetStoredLicence();
       
        if(errorMessage == null && licenceFile != null)
        {
            try
            {
                var (ktLicenceList, ktGueltigkeit) = ConfirmJWTKTLizenz(licenceFile.CardterminalToken);

                if (ktLicenceList != null && ktGueltigkeit != null)
                {
                    kt = ktLicenceList.Where(p => p.Seriennummer == Kt || p.MACAdresse.ToLower() == Kt.ToLower()).Select(p => p.Seriennummer).FirstOrDefault();
                }
                
            }
            catch (Exception)
            {
                //mach nichts
            }
        }
        return kt;
    }

    /// <summary>
    /// Looks up the min and max counts for a package category in the package token. Returns (0, 0)
    /// when no licence is stored, validation fails or the category is absent.
    /// </summary>
    public static (int minCount, int maxCount) PackageLicenseParameter(string Paketkategorie)
    {
        int minCount= 0;
        int maxCount = 0;

        var (licenceFile, _, errorMessage) = LizenzApi.StoredLicence.GetStoredLicence();

        if (errorMessage == null && licenceFile != null)
        {
            var installationsname = "BRIRENEX.GO";
            try
            {
                // As a side effect, this also refreshes the LicenceIssuer and LicenceValidity
                // parameters.
                var (installationen, gueltigkeit) = ConfirmJWTLizenz(licenceFile.PackageToken);

                if (installationen != null && gueltigkeit != null)
                {
                    // Only the first matching installation is examined. If it lacks the category,
                    // pak is null even when a later installation has it.
                    var pak = installationen.Where(p => p.Installationsname == installationsname).Select(p => p.Pakete.Where(k => k.PaketKategorie == Paketkategorie).FirstOrDefault()).FirstOrDefault();
                    if (pak != null)
                    {
                        minCount = pak.MinAnzahl;
                        maxCount = pak.MaxAnzahl;
                    }
                }

            }
            catch (Exception)
            {
                //mach nichts
            }

        }


        return (minCount, maxCount);
    }


}
