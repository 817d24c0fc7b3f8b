/*
 * Shows the stored licence and activates a new one from a token. OnInitializedAsync loads the
 * stored licence file, and showLicence verifies one of its two tokens for the selected view. The
 * activation token comes either from a picked file (importFile) or from typed input (TokenUpdate).
 * requestLicence exchanges that token with the licence API, verifies both returned tokens, stores
 * the result and reloads the page state. One modal dialog serves every step, with its content
 * chosen by showModalDialogType.
 */
using LizenzServer.Data;
using LizenzServer.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using BRIRENEX.APP.Data;

namespace BRIRENEX.GO.Components.Pages
{
    [Route("/lizenz")]
    public partial class Lizenz
    {
        [Inject] private NavigationManager navigationManager { get; set; }
        [Inject] private IJSRuntime js { get; set; }

        /// <summary>
        /// Selects the modal content: 1 for import and 2 for activation. It is set to 3 whenever
        /// response holds a result or error message for the user.
        /// </summary>
        private int showModalDialogType;
        private string response;
        private string modaltitle;
        private string ImportFile;
        private string ImportFileName;

        private LizenzDatei lizenzDatei;
        private List<JWTKTPaket> JWTKTPakete;
        private List<JWTInstallation> JWTInstallationen;
        private DateTime? lizenzGueltigkeit;
        private string lizenzName;

        /// <summary>
        /// Tells showLicence which token to verify: "Pakete" reads PackageToken and
        /// "Kartenterminals" reads CardterminalToken. Any other value leaves both lists unchanged.
        /// </summary>
        private string lizenzTyp = "Pakete";
        private string errormessage;
        private string Token;
        private bool showRequestLicenceButton = false;

        private ModalDialog ModalDialog { get; set; }

        /// <summary>
        /// requestLicence also calls this after storing a licence, so the page picks up the new
        /// licence without navigating away.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            (lizenzDatei, lizenzName, errormessage) = LizenzApi.StoredLicence.GetStoredLicence(false);
            // Verifies the token for the view last selected, which starts as "Pakete".
            showLicence(lizenzTyp);
        }
        private void showImportLicence()
        {
            modaltitle = "Lizenz importieren";
            showModalDialogType = 1;
            ModalDialog.Open("");
        }

        /// <summary>
        /// Clears the token, the button flag and any picked file so that a previous attempt does
        /// not carry into the new dialog.
        /// </summary>
        private void showRequestLicence()
        {
            modaltitle = "Lizenz aktivieren";
            showModalDialogType = 2;
            Token = null;
            showRequestLicenceButton = false;
            ImportFile = null;
            ModalDialog.Open("");
        }

        private async Task importFile()
        {
            // Maps each platform to its filter: the .lic extension on WinUI and a generic binary
            // MIME type on Android. No other platform has an entry.
            var customFileType = new FilePickerFileType(
                    new Dictionary<DevicePlatform, IEnumerable<string>>
                    {
                { DevicePlatform.WinUI, new[] { ".lic" } },
                { DevicePlatform.Android, new[] { "application/octet-stream" } },
                    });
            PickOptions options = new()
            {
                PickerTitle = "Wählen Sie eine Lizenzdatei aus",
                FileTypes = customFileType,
            };
            try
            {
                // A cancelled picker yields null, and every field then stays as it was.
                var result = await FilePicker.PickAsync(options);
                if (result != null)
                {
                    ImportFileName = result.FileName;
                    ImportFile = result.FullPath;

                    using (var sourceStream = new FileStream(
                            ImportFile,
                            FileMode.Open, FileAccess.Read))
                    {
                        try
                        {

                            byte[] bytes = new byte[sourceStream.Length];
                            sourceStream.Read(bytes, 0, (int)sourceStream.Length);

                            // The file is accepted only when its whole UTF-8 text passes the JWT
                            // check. The text is kept untrimmed; requestLicence trims it before
                            // sending.
                            var text = System.Text.Encoding.UTF8.GetString(bytes);
                            if (LizenzApi.JWTToken.isJwt(text))
                            {
                                Token = text;
                                showRequestLicenceButton = true;
                            }
                            else
                            {
                                response = "Fehler beim Lesen der Lizenzdatei: Der Inhalt hat nicht das richtige Format.";
                                showModalDialogType = 3;
                                showRequestLicenceButton = false;
                                ImportFileName = null;
                                ImportFile = null;
                            }
                            return;
                        }
                        catch (Exception ex)
                        {
                            // This catch covers reading and decoding only. The outer catch covers
                            // the picker itself and opening the stream, and it resets the same
                            // fields.
                            response = "Fehler beim Lesen der Lizenzdatei: " + ex.Message;
                            showModalDialogType = 3;
                            showRequestLicenceButton = false;
                            ImportFileName = null;
                            ImportFile = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                response = "Fehler beim Lesen der Lizenzdatei: " + ex.Message;
                showModalDialogType = 3;
                showRequestLicenceButton = false;
                ImportFileName = null;
                ImportFile = null;
            }
        }

        /// <summary>
        /// Does nothing while no token has been picked or typed.
        /// </summary>
        private async Task requestLicence()
        {
            if (Token != null)
            {
                // Hides the button for the duration of the request, so a second click cannot start
                // a second request.
                showRequestLicenceButton = false;
                var api = new LizenzApi();
                (GetLicenceFileResponse licence, response) = await api.getLicenceFileAsync(Token.Trim());
                // A non-null response is the API's error text, shown as is. When both the licence
                // and the response are null, no message is set.
                if (response != null)
                {
                    showModalDialogType = 3;
                }
                else
                {
                    if (licence != null)
                    {
                        var lk = licence.LicenceFile;
                        if (lk != null)
                        {
                            try
                            {
                                (var installationen, DateTime? validTo) = LizenzServer.Data.JWTLizenz.ConfirmJWTLizenz(lk.PackageToken);
                                (var pakete, validTo) = LizenzServer.Data.JWTLizenz.ConfirmJWTKTLizenz(lk.CardterminalToken);
                                // One non-empty list is enough to store the licence. For example,
                                // zero installations and two card-terminal packages still counts
                                // as a licence.
                                if (installationen.Count > 0 || pakete.Count > 0)
                                {
                                    LizenzApi.StoredLicence.StoreLicence(lk, licence.LicenceName);
                                    response = "Lizenz " + licence.LicenceName + " ist gültig bis " + validTo.Value.ToString("dd.MM.yyyy");
                                }
                                else
                                {
                                    response = "Es wurden keine BRIRENEX.GO-Lizenzen in der Rückantwort gefunden.";
                                }
                                showModalDialogType = 3;
                                // Reloads the stored licence and re-verifies the current view, so
                                // the displayed lists and validity date match the newly stored
                                // file.
                                await OnInitializedAsync();
                            }
                            catch (Exception ex)
                            {
                                response = "Fehler bei der Lizenzprüfung: " + ex.Message;
                                showModalDialogType = 3;
                            }
                        }
                        else
                        {
                            response = "Die Lizenzdatei konnte nicht ausgelesen werden";
                            showModalDialogType = 3;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Switches the view and verifies only the selected token. On failure the error goes to
        /// errormessage and the lists keep their earlier values.
        /// </summary>
        private void showLicence(string lizenztyp)
        {
            lizenzTyp = lizenztyp;
            try
            {

                if (lizenzDatei != null)
                {

                    if (lizenzTyp == "Pakete")
                    {
                        (JWTInstallationen, lizenzGueltigkeit) = JWTLizenz.ConfirmJWTLizenz(lizenzDatei.PackageToken);
                    }
                    else if (lizenzTyp == "Kartenterminals")
                    {
                        (JWTKTPakete, lizenzGueltigkeit) = JWTLizenz.ConfirmJWTKTLizenz(lizenzDatei.CardterminalToken);
                    }
                }
            }
            catch (Exception ex)
            {
                errormessage = ex.Message;
            }
        }

        private void TokenUpdate(ChangeEventArgs e)
        {
            // The button appears only for input longer than one character, so an empty or
            // single-character field keeps it hidden.
            Token = e.Value.ToString();
            if (Token == null || Token.Length <= 1)
                showRequestLicenceButton = false;
            else
                showRequestLicenceButton = true;

        }

    }
}
