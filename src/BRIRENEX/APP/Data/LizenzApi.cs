/*
 * Fetches a licence file from a licence server over HTTP, keeps a licence object encrypted on
 * disk, and splits a token that may carry a server URL. getLicenceFileAsync first passes the token
 * through JWTToken.getURL. That call may point the shared client at a URL embedded as a fourth
 * dot-separated part, and it strips that part before the token is sent as a Bearer header.
 * StoredLicence encrypts with AES-GCM under a key hashed from the file path and records the
 * licence name as a parameter, which GetStoredLicence later uses to find the file. Both methods
 * share the cached object and the iv field in memory.
 */
using LizenzServer.Models;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using BRIRENEX.GO.Data;
using static BRIRENEX.APP.Data.LizenzApi;

namespace BRIRENEX.APP.Data
{
    public class LizenzApi
    {
        /// <summary>
        /// Shared by every call on this instance; getLicenceFileAsync changes its BaseAddress and
        /// default Authorization header, and those settings stay in place for later calls.
        /// </summary>
        HttpClient _client;
        public LizenzApi()
        {
            _client = new HttpClient();
            // Default target, used when the token carries no URL part.
            _client.BaseAddress = new Uri("https://lizenzserver.example/lizenzserver/api/GetLicenceFile");
        }

        /// <summary>
        /// Returns the parsed response and an error text, and both can be set together when the
        /// server answers with a success status but reports an error in its body. Non-success
        /// statuses, server errors and exceptions all come back as text rather than as a thrown
        /// exception.
        /// </summary>
        public async Task<(GetLicenceFileResponse?, string?)> getLicenceFileAsync(string authToken)
        {
            string? errorMessage = null;
            GetLicenceFileResponse? response = null;

            try
            {
                (string? url, string base64Token) = JWTToken.getURL(authToken);
                if (url != null)
                {
                    _client.BaseAddress = new Uri(url);
                }

                _client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", base64Token);

                // An empty relative URI makes the POST go to BaseAddress itself, so the full
                // endpoint URL has to live in BaseAddress.
                var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, "");

                var res = await _client.SendAsync(httpRequestMessage);
                if (res.IsSuccessStatusCode)
                {
                    response = await (res.Content.ReadFromJsonAsync<GetLicenceFileResponse?>());
                    if (response?.Error != null)
                    {
                        errorMessage = $"Fehler => {response.Error.Errorcode}: {response.Error.Errormessage}";
                    }
                }
                else
                {
                    // Status code name and body text are joined without a separator, e.g. a 404
                    // with body "x" gives "NotFoundx".
                    errorMessage = res.StatusCode + res.Content.ReadAsStringAsync().Result;
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }
            return (response, errorMessage);
        }

        public static class StoredLicence
        {
            /// <summary>
            /// In-memory copy of the licence last stored or loaded; GetStoredLicence returns it
            /// without touching the disk unless it is null or a reload is requested.
            /// </summary>
            private static LizenzDatei? lizenzDatei = null;
            /// <summary>
            /// Nonce used for both encryption and decryption; StoreLicence overwrites it with the
            /// second value returned by the encryption, and GetStoredLicence decrypts with whatever
            /// value it holds at that moment.
            /// </summary>
            private static byte[] iv = new byte[] { 0x01, 0x20, 0x03, 0x40, 0x03, 0x20, 0x10, 0x00, 0x01, 0x20, 0x03, 0x40 };
            public static void StoreLicence(LizenzDatei lDatei, string lizenzName)
            {
                try
                {
                    string fileName = lizenzName + ".lic";
                    string filePath = System.IO.Path.Combine(environment.getStdDirectory(), fileName);
                    // The key is the 32-byte SHA-256 of the full file path, so the same licence
                    // name in another standard directory gives a different key, and reading needs
                    // exactly the same path.
                    var keyData = System.Security.Cryptography.SHA256.HashData(Encoding.UTF8.GetBytes(filePath));
                    string json = JsonSerializer.Serialize(lDatei);
                    using (FileStream encFileStream = File.Create(filePath))
                    {
                        var res = GCMAES.encryptDataWithAESGCM(new UTF8Encoding(true).GetBytes(json), keyData, iv);
                        encFileStream.Write(res.Item1, 0, res.Item1.Length);
                        iv = res.Item2;
                    }

                    // Runs only after the file is written; since exceptions are swallowed, a
                    // failed write leaves the stored name and the cache unchanged and reports
                    // nothing to the caller.
                    Parameter.setParameter("LicenceName", lizenzName, "Lizenz", true, true);
                    lizenzDatei = lDatei;
                }
                catch (Exception)
                {
                }
            }

            public static (LizenzDatei? store, string? licenceName, string? error) GetStoredLicence(bool restore = false)
            {
                string? errorMessage = null;
                string? lizenzName = Parameter.getParameter("LicenceName");

                try
                {
                    // Without a stored name nothing is read and the cached value, possibly null,
                    // is returned; when a cache exists the file is read only if restore is true.
                    if (lizenzName != null && (lizenzDatei == null || restore))
                    {
                        string fileName = lizenzName + ".lic";
                        string filePath = System.IO.Path.Combine(environment.getStdDirectory(), fileName);
                        var keyData = System.Security.Cryptography.SHA256.HashData(Encoding.UTF8.GetBytes(filePath));
                        var dencData = GCMAES.decryptDataWithAESGCM(File.ReadAllBytes(filePath), keyData, iv);
                        string json = Encoding.UTF8.GetString(dencData);
                        lizenzDatei = JsonSerializer.Deserialize<LizenzDatei>(json);
                    }
                }
                catch (Exception ex)
                {
                    // On failure the previous cache value is still returned alongside the message.
                    errorMessage = ex.Message;
                }
                return (lizenzDatei, lizenzName, errorMessage);
            }
        }

        public static class JWTToken
        {
            /// <summary>
            /// True only when the string has at least three dot-separated parts and every part
            /// decodes as base64url; fewer than three parts, or the first part that fails to
            /// decode, gives false.
            /// </summary>
            public static bool isJwt(string jwtStr)
            {
                bool res = false;

                string[] splits = jwtStr.Split(".");
                if (splits.Count() >= 3)
                {
                    foreach (var split in splits)
                    {
                        res = isBase64(split);
                        if (res == false)
                        {
                            break;
                        }
                    }
                }

                return (res);
            }

            public static bool isBase64(string base64Str)
            {
                try
                {
                    // Pads to a multiple of four and maps base64url characters back to standard
                    // base64 before decoding: length 6 adds (18 % 4) = 2 '=' to reach 8, length 7
                    // adds 1, length 5 adds 3, and length 8 adds none.
                    var data1 = System.Convert.FromBase64String(base64Str.PadRight(base64Str.Length + (base64Str.Length * 3) % 4, '=').Replace('_', '/').Replace('-', '+'));
                    return (true);
                }
                catch (Exception)
                {
                    return (false);
                }
            }

            /// <summary>
            /// A token with a fourth part, like "a.b.c.d", yields the UTF-8 text decoded from "d"
            /// as the URL and "a.b.c" as the token, and any fifth or later part is dropped. With
            /// three or fewer parts, or when the fourth part fails to decode, the URL is null and
            /// the token comes back unchanged.
            /// </summary>
            public static (string? wsUrl, string base64Token) getURL(string jwtStr)
            {
                string? wsUrl = null;
                string[] components = jwtStr.Split(".");
                if (components.Count() > 3)
                {
                    try
                    {
                        string str = components[3];
                        string urlDecodedString = str.PadRight(str.Length + (str.Length * 3) % 4, '=');
                        urlDecodedString = urlDecodedString.Replace('_', '/').Replace('-', '+');
                        wsUrl = Encoding.UTF8.GetString(Convert.FromBase64String(urlDecodedString));
                        jwtStr = $"{components[0]}.{components[1]}.{components[2]}";
                    }
                    catch (Exception)
                    {
                        return (null, jwtStr);
                    }
                }
                return (wsUrl, jwtStr);
            }
        }
    }
}
