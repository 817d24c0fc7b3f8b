/*
 * Code-behind for a page that shows and changes the settings of one card terminal.
 * OnInitializedAsync loads all device attributes into kt from the terminal named by the ipAddress
 * and sicctTerminalname parameters. Each open method sets action, modalTitle, message and, for
 * plain confirmations, submitaction, then opens the shared ModalDialog. The matching handler then
 * calls OrgaKTAttributes with the values held in kt and writes the result into message, or sets
 * action to -1 and fills errormessage. After a setter fails, most handlers read the error text
 * from OrgaKTAttributes.getErrorMessage rather than from the call's own result. The firmware
 * update and the remote PIN and pairing flows take several steps and keep a session or a cancel
 * flag between them.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using BRIRENEX.APP.Services;

namespace BRIRENEX.GO.Components.Pages;

public partial class DetailsOrga
{
    private string modalTitle="Terminal-Management-System";
    /// <summary>
    /// Placeholder shown until an update file is picked; openUpdate puts this same text back for
    /// every new update dialog.
    /// </summary>
    private string updateFileName ="Datei auswählen durch Anklicken...";
    private string wireguardFileName="Konfigurationsdatei auswählen durch Anklicken...";

    [Inject] private IJSRuntime JSRuntime { get; set; }
    [Inject] private NavigationManager navigationManager { get; set; }
    /// <summary>
    /// Initialized with null! only to satisfy the compiler; every dialog handler calls Open or
    /// Close on it, so it must be set before any handler runs.
    /// </summary>
    private ModalDialog ModalDialog { get; set; } = null!;

    /// <summary>
    /// Together with ipAddress, used only by the loads; later calls address the terminal through
    /// kt.net_lan_ipAddr and kt.sys_terminalName.
    /// </summary>
    [Parameter] public string sicctTerminalname { get; set; }
    [Parameter] public string ipAddress { get; set; }

    /// <summary>
    /// Dialog state set by the handlers: -1 error, 0 waiting or result, 1 confirmation for
    /// submitaction, 2 update, 3 pairing delete, 4 reboot, 5 password, 6 and 62 remote PIN, 7 card
    /// status, 8 WireGuard file, 9 and 92 remote pairing, 12 update imported.
    /// </summary>
    private int action;
    /// <summary>
    /// Device attributes that the page edits in place; the setters send the values held here when
    /// the user confirms.
    /// </summary>
    private APP.Models.OrgaCTAPIDevicePropertyList kt;
    private string loaderror;
    private string message;
    private string errormessage;
    private string buttonmessage;
    /// <summary>
    /// Key chosen by an open method; setKTAttribute receives it as its argument and picks its
    /// branch by it.
    /// </summary>
    private string submitaction;
    private string deletePairingAbfrage;
    /// <summary>
    /// Either "Dhcp" or "StaticIp"; the network submit sends true for DHCP only when the value
    /// equals "Dhcp".
    /// </summary>
    private string dhcp;
    private string NeustartAbfrage;
    private string remotePassword;
    private string smcbPin;
    private string smcbIccsn;
    private string updateFile;
    /// <summary>
    /// Holds the session id from the import step, which UpdateSubmit and UpdateBreak pass on; it
    /// stays null until an import has returned.
    /// </summary>
    private APP.Models.OrgaCTAPIUpdateResult updateResponse;
    private string deviceName;
    private string newIpAddress;
    private APP.Models.OrgaCTAPIPairingBlocks pairingBlocks;
    /// <summary>
    /// With keyid, remembered by openDeletePairing for deletePairingBlock; 0 stands for all blocks,
    /// or for the whole block in keyid's case.
    /// </summary>
    private int blockid;
    private int keyid;
    /// <summary>
    /// Shared by the remote PIN and remote pairing flows; its value when the final confirm call
    /// runs decides whether the operation is completed or cancelled.
    /// </summary>
    private bool cancel;
    private APP.Models.ApiCheckCard checkCard;
    /// <summary>
    /// Toggled by askWgForShortInfo; it is reset to false whenever the configuration changes, so
    /// that the next toggle queries the terminal again.
    /// </summary>
    private bool showWgShortInfo;
    private string wireguardFile;

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        // The load waits for the result before kt is read, so kt must not be null here; the 5000
        // argument is passed through unchanged.
        kt = await OrgaKTAttributes.getDeviceAllInfo(ipAddress, sicctTerminalname, 5000);
        // getDeviceAllInfo reports failure in errormessage of the returned object, so null here
        // means the load succeeded.
        loaderror = kt.errormessage;
        if (loaderror == null)
        {
            deviceName = kt.sys_terminalName;
            newIpAddress = kt.net_lan_ipAddr;
            // Compared with true so that a null DHCP flag counts as a static address.
            if (kt.net_lan_dhcpEnabled == true)
                dhcp = "Dhcp";
            else
                dhcp = "StaticIp";
        }


    }

    /// <summary>
    /// Loads the attributes and copies them into the edit fields, then calls OnInitializedAsync,
    /// which loads and copies them again; the second load's values are the ones that remain.
    /// </summary>
    private async Task ReInitializeAttributes()
    {
        kt = null;
        kt = await OrgaKTAttributes.getDeviceAllInfo(ipAddress, sicctTerminalname, 5000);
        loaderror = kt.errormessage;
        if (loaderror == null)
        {
            deviceName = kt.sys_terminalName;
            newIpAddress = kt.net_lan_ipAddr;
            if (kt.net_lan_dhcpEnabled == true)
                dhcp = "Dhcp";
            else
                dhcp = "StaticIp";
        }
        await OnInitializedAsync();
    }

    /// <summary>
    /// Only prepares the confirmation dialog; nothing is sent to the terminal until setKTAttribute
    /// runs with submitaction "config".
    /// </summary>
    private void openConfig()
    {
        action = 1;
        modalTitle = "Allgemeine Parameter setzen";
        message = "Wollen Sie die eingestellten allgemeinen Parameter für das Kartenterminal " + kt.sys_terminalName + " setzen?";
        buttonmessage = "Allgemeine Parameter setzen";
        submitaction = "config";
        ModalDialog.Open("");
    }
    private void openNetwork()
    {
        action = 1;
        modalTitle = "Netzwerkeinstellung";
        message = "Wollen Sie die Netzwerkeinstellung für das Kartenterminal " + kt.sys_terminalName + " setzen?";
        buttonmessage = "Netzwerkeinstellung setzen";
        submitaction = "network";
        ModalDialog.Open("");
    }

    /// <summary>
    /// Lets the user pick a firmware file through the platform file picker: extension .dfu on
    /// Windows, type application/octet-stream on Android. Only the path is stored here; the file is
    /// read in setUpdate.
    /// </summary>
    private async Task importFile()
    {
        var customFileType = new FilePickerFileType(new Dictionary<DevicePlatform, IEnumerable<string>>
            {
                { DevicePlatform.WinUI, new[] { ".dfu" } },
                { DevicePlatform.Android, new[] { "application/octet-stream" } },
            });

        var opts = new PickOptions
        {
            PickerTitle = "Wählen Sie eine Update-Datei aus",
            FileTypes = customFileType
        };
        try
        {
            FileResult result = await FilePicker.PickAsync(opts);
            // A cancelled pick returns null, which keeps any earlier selection.
            if (result != null)
            {
                updateFileName = result.FileName;
                updateFile = result.FullPath;
            }
        }
        catch (Exception e)
        {
            errormessage = "Fehler beim Lesen der Update-Datei: " + e.Message;
            action = -1;
            updateFileName = "Update-Datei auswählen durch Anklicken...";
            updateFile = null;
        }
    }

    /// <summary>
    /// Clears any earlier selection so that a file from a previous dialog cannot be imported by
    /// mistake.
    /// </summary>
    private void openUpdate()
    {

        updateFile = null;
        updateFileName = "Datei auswählen durch Anklicken...";
        action = 2;
        modalTitle = "Firmware-Update";
        ModalDialog.Open("");
    }

    /// <summary>
    /// First update step: reads the chosen file into memory and uploads it, keeping the returned
    /// session for the install or abort step. Without a file it only reports an error.
    /// </summary>
    private async Task setUpdate()
    {
        action = 0;
        message = "Bitte warten...";
        if (updateFile == null)
        {
            action = -1;
            errormessage = "Es wurde keine Datei angegeben.";
        }
        else
        {
            try
            {
                using var filestream = File.Open(updateFile, FileMode.Open, FileAccess.Read);
                // The whole file is read at once into a buffer sized from the stream length.
                var fileBytes = new byte[filestream.Length];
                filestream.Read(fileBytes, 0, (int)filestream.Length);
                MemoryStream assetstream = new MemoryStream();
                assetstream.Write(fileBytes, 0, fileBytes.Length);
                updateResponse = await OrgaKTAttributes.ImportUpdateFile(kt.net_lan_ipAddr, kt.sys_terminalName, assetstream);
                errormessage = OrgaKTAttributes.getErrorMessage();
                // Success is judged by the service's error text, not by updateResponse; on success
                // action 12 lets the user continue with install or abort.
                if (errormessage == null)
                {
                    action = 12;
                    message = "Update erfolgreich importiert.";
                }
                else
                    action = -1;
            }
            catch (Exception e)
            {
                errormessage = e.Message;
                action = -1;
            }
        }
        ModalDialog.Open("");
    }

    /// <summary>
    /// Second update step: starts installation of the imported update by its session id. If no
    /// import has happened, updateResponse is null, and the resulting exception is caught and shown
    /// as an error.
    /// </summary>
    private async Task UpdateSubmit()
    {
        action = 0;
        message = "Bitte warten...";

        try
        {
            updateResponse = await OrgaKTAttributes.UpdateInstall(updateResponse.sessionid);
            errormessage = OrgaKTAttributes.getErrorMessage();
            if (errormessage == null)
            {
                // On success action stays 0, so the dialog shows this message.
                message = "Update erfolgreich initiiert.";
            }
            else
                action = -1;
        }
        catch (Exception e)
        {
            errormessage = e.Message;
            action = -1;
        }
        ModalDialog.Open("");
    }

    /// <summary>
    /// Aborts the imported update by its session id. A false result means failure, and only then is
    /// the error text fetched.
    /// </summary>
    private async Task UpdateBreak()
    {
        action = 0;
        message = "Bitte warten...";

        try
        {
            if (await OrgaKTAttributes.UpdateAbort(updateResponse.sessionid))
            {
                message = "Update abgebrochen.";
            }
            else
            {
                errormessage = OrgaKTAttributes.getErrorMessage();
                action = -1;
            }
        }
        catch (Exception e)
        {
            errormessage = e.Message;
            action = -1;
        }
        ModalDialog.Open("");
    }

    private void openKonnektorInterface()
    {
        action = 1;
        modalTitle = "Konnektor Interface Parameter setzen";
        message = "Wollen Sie die eingestellten Konnektor Interface Parameter für das Kartenterminal " + kt.sys_terminalName + " setzen?";
        buttonmessage = "Parameter setzen ";
        submitaction = "konnektorInterface";
        ModalDialog.Open("");
    }

    private void openSICCT()
    {
        action = 1;
        modalTitle = "SICCT Parameter setzen";
        message = "Wollen Sie die eingestellten SICCT Parameter für das Kartenterminal " + kt.sys_terminalName + " setzen?";
        buttonmessage = "SICCT Parameter setzen";
        submitaction = "sicct";
        ModalDialog.Open("");
    }

    private void openNoise()
    {
        action = 1;
        modalTitle = "Tonparameter setzen";
        message = "Wollen Sie die eingestellten Tonparameter für das Kartenterminal " + kt.sys_terminalName + " setzen?";
        buttonmessage = "Tonparameter setzen";
        submitaction = "noise";
        ModalDialog.Open("");
    }

    private void openRemoteParameter()
    {
        action = 1;
        modalTitle = "Remote Einstellung setzen";
        message = "Wollen Sie die Remote Einstellung für das Kartenterminal " + kt.sys_terminalName + " setzen?";
        buttonmessage = "Remote Einstellung setzen";
        submitaction = "remoteparameter";
        ModalDialog.Open("");
    }

    /// <summary>
    /// Maps a stored mode code to a display label: "1" gives PIN-Pad, "2" gives WEB-Service, and
    /// any other value, null included, gives Deaktiviert.
    /// </summary>
    private string getRemotePinKind(string k)
    {
        string retVal = "Deaktiviert";
        if (k == "1")
        {
            retVal = "PIN-Pad";
        }
        else if (k == "2")
        {
            retVal = "WEB-Service";
        }
        return retVal;
    }

    private void openNTP()
    {
        action = 1;
        modalTitle = "NTP Parameter setzen";
        message = "Wollen Sie die eingestellten NTP Parameter für das Kartenterminal " + kt.sys_terminalName + " setzen?";
        buttonmessage = "NTP Parameter setzen";
        submitaction = "ntp";
        ModalDialog.Open("");
    }

    /// <summary>
    /// Sends one group of settings, selected by the submitaction argument, to the terminal. Each
    /// branch calls a setter that returns true on success and otherwise shows the service's error
    /// text. An unknown key leaves action 0 with the waiting message.
    /// </summary>
    private async Task setKTAttribute(string submitaction)
    {
        action = 0;
        message = "Bitte warten...";

        if (submitaction == "config")
        {
            // The edited deviceName is sent as the new name, while kt.sys_terminalName still names
            // the terminal for this call.
            if (await OrgaKTAttributes.SetConfig(kt.net_lan_ipAddr, kt.sys_terminalName, deviceName, kt.net_hostname, kt.gui_idleMessage, kt.gui_kioskModeEnabled, kt.gui_smkt_expirationWarningEnabled, kt.sicct_tls_caList))
            {
                action = 0;
                message = "Die allgemeinen Parameter wurden gesetzt.";  // Boarding wird geändert
                // Updates the locally stored record for this address with the new name and idle
                // message, only after the terminal has accepted them.
                APP.Services.Boarding.newConfig(kt.net_lan_ipAddr, deviceName, kt.gui_idleMessage);
            }
            else
            {
                action = -1;
                errormessage = OrgaKTAttributes.getErrorMessage();
            }
        }
        else if (submitaction == "network")
        {
            // The terminal is still reached at its current address; the new address and the DHCP
            // choice go as values.
            if (await OrgaKTAttributes.SetNetworkConfig(kt.net_lan_ipAddr, kt.sys_terminalName, newIpAddress, dhcp == "Dhcp", kt.net_lan_subnetMask, kt.net_dns, kt.net_lan_gatewayIpAddr))
            {
                action = 0;
                // Later calls must use the new address, so kt is updated once the change has been
                // accepted.
                kt.net_lan_ipAddr = newIpAddress;
                message = "Die Netzwerkeinstellung wurde gesetzt.";
            }
            else
            {
                action = -1;
                errormessage = OrgaKTAttributes.getErrorMessage();
            }
        }
        else if (submitaction == "konnektorInterface")
        {
            // The interval values are cast from their stored form to int, so they must have been
            // loaded; a null value makes the cast throw.
            if (await OrgaKTAttributes.SetKonnektorInterface(kt.net_lan_ipAddr, kt.sys_terminalName, (int)kt.sicct_announcementIntervalSec, kt.sicct_ipAddrUnicast, (int)kt.sicct_keepAliveIntervalSec, (int)kt.sicct_keepAliveTimeoutSec))
            {
                action = 0;
                message = "Die Konnektor Interface Parameter wurden gesetzt.";
            }
            else
            {
                action = -1;
                errormessage = OrgaKTAttributes.getErrorMessage();
            }
        }
        else if (submitaction == "sicct")
        {
            // Flags that were never loaded are sent as false; the numeric fields are cast and must
            // be present.
            if (await OrgaKTAttributes.SetSicctParameter(kt.net_lan_ipAddr, kt.sys_terminalName, kt.sicct_adminSessionEnabled.GetValueOrDefault(), kt.sicct_access_setStatusEnabled.GetValueOrDefault(), kt.sicct_access_downloadEnabled.GetValueOrDefault(), (int)kt.sicct_blockReadTimeoutSec, (int)kt.sicct_messageReadTimeoutSec, (int)kt.sicct_maxErrors, (int)kt.sicct_tls_acceptTimeoutSec))
            {
                action = 0;
                message = "Die SICCT Parameter wurden gesetzt.";
            }
            else
            {
                action = -1;
                errormessage = OrgaKTAttributes.getErrorMessage();
            }
        }
        else if (submitaction == "wireguardparameter")
        {
            // Without a loaded configuration the tunnel is sent as disabled with an empty
            // configuration.
            if (kt.net_vpn_client_configuration == null)
            {
                kt.net_vpn_client_enabled = false;
                kt.net_vpn_client_configuration = "";
            }
            if (await OrgaKTAttributes.SetWireguard(kt.net_lan_ipAddr, kt.sys_terminalName, kt.net_vpn_client_enabled.GetValueOrDefault(), kt.net_vpn_client_configuration))
            {
                action = 0;
                message = "Wireguard-Parameter wurden gesetzt.";
            }
            else
            {
                action = -1;
                errormessage = OrgaKTAttributes.getErrorMessage();
            }
            // Hides the short info whether or not the call succeeded, so the next toggle queries
            // the terminal again.
            showWgShortInfo = false;
        }
        else if (submitaction == "ntp")
        {
            if (await OrgaKTAttributes.SetNTPParameter(kt.net_lan_ipAddr, kt.sys_terminalName, kt.sys_ntp_enabled.GetValueOrDefault(), kt.sys_ntp_serverIpAddr, kt.sys_locale_timeZone))
            {
                action = 0;
                message = "Die NTP Parameter wurden gesetzt.";  // Boarding wird geändert
                // Updates the locally stored NTP state for this address once the terminal has
                // accepted it.
                APP.Services.Boarding.newNtp(kt.net_lan_ipAddr, kt.sys_ntp_enabled.GetValueOrDefault());
            }
            else
            {
                action = -1;
                errormessage = OrgaKTAttributes.getErrorMessage();
            }
        }
        else if (submitaction == "remoteparameter")
        {
            // Remote PIN and remote pairing are set in two calls. Pairing is tried only after the
            // PIN call succeeds, and its result is added to the PIN message with a <br /> tag.
            if (await OrgaKTAttributes.SetRemotePin(kt.net_lan_ipAddr, kt.sys_terminalName, kt.rmi_smcb_pinEnabled.GetValueOrDefault()))
            {
                if (kt.rmi_smcb_pinEnabled.GetValueOrDefault())
                    message = "Remot PIN wurde eingeschaltet.";
                else
                    message = "Remote PIN wurde ausgeschaltet.";

                if (await OrgaKTAttributes.SetRemotePairing(kt.net_lan_ipAddr, kt.sys_terminalName, kt.rmi_pairingEHealthTerminal_enabled.GetValueOrDefault()))
                {
                    if (kt.rmi_pairingEHealthTerminal_enabled.GetValueOrDefault())
                        message += "<br />Remote Pairing wurde eingeschaltet.";
                    else
                        message += "<br />Remote Pairing wurde ausgeschaltet.";
                }
                else
                {
                    // The PIN message stays in place while action -1 reports that the pairing call
                    // failed.
                    action = -1;
                    errormessage = OrgaKTAttributes.getErrorMessage();
                }
            }
            else
            {
                action = -1;
                errormessage = OrgaKTAttributes.getErrorMessage();
            }
        }
        else if (submitaction == "noise")
        {
            if (await OrgaKTAttributes.SetSoundParameter(kt.net_lan_ipAddr, kt.sys_terminalName, kt.sound_keyClickEnabled.GetValueOrDefault(), kt.sound_acousticSignalingEnabled.GetValueOrDefault(), kt.sound_jingleEnabled.GetValueOrDefault(), (int)kt.sound_volume, (int)kt.sound_pinNoiseVolume))
            {
                action = 0;
                message = "Tonparameter wurden gesetzt.";
            }
            else
            {
                action = -1;
                errormessage = OrgaKTAttributes.getErrorMessage();
            }
        }
    }

    /// <summary>
    /// Builds the delete question from the ids: (0, any) asks about all blocks, (2, 0) about block
    /// 2, and (2, 5) about key 5 in block 2.
    /// </summary>
    private void openDeletePairing(int blockid, int keyid)
    {
        action = 3;
        modalTitle = "Pairing-Schlüssel löschen";
        if (blockid == 0)
            deletePairingAbfrage = "Wollen Sie alle Pairing-Blöcke löschen?";
        else if (keyid == 0)
            deletePairingAbfrage = $"Wollen Sie den Block {blockid} löschen?";
        else
            deletePairingAbfrage = $"Wollen Sie den Schlüssel {keyid} im Block {blockid} löschen?";
        this.blockid = blockid;
        this.keyid = keyid;
        ModalDialog.Open("");
    }

    /// <summary>
    /// Deletes what openDeletePairing asked about: a single key when keyid is set, otherwise the
    /// block, where block 0 stands for all blocks. The returned block list replaces
    /// kt.pairingblocks, and a null result means failure.
    /// </summary>
    private async Task deletePairingBlock()
    {
        if (keyid != 0)
            pairingBlocks = await OrgaKTAttributes.DeletePairingKey(kt.net_lan_ipAddr, kt.sys_terminalName, blockid, keyid);
        else
            pairingBlocks = await OrgaKTAttributes.DeletePairingBlock(kt.net_lan_ipAddr, kt.sys_terminalName, blockid);

        if (pairingBlocks == null)
        {
            action = -1;
            errormessage = OrgaKTAttributes.getErrorMessage();
        }
        else
        {
            action = 0;
            kt.pairingblocks = pairingBlocks;
            if (blockid == 0)
                message = "Alle Pairingschlüssel und -blöcke wurden gelöscht.";
            else if (keyid == 0)
                message = $"Der Paringblock {blockid} wurde gelöscht.";
            else
                message = $"Der der Schlüssel {keyid} im Paringblock {blockid} wurde gelöscht.";
        }
    }

    /// <summary>
    /// Only asks for confirmation; the reboot is sent by setReboot.
    /// </summary>
    private void openReboot()
    {
        action = 4;
        modalTitle = "Kartenterminal neu starten";
        NeustartAbfrage = "Wollen Sie das Kartenterminal " + kt.sys_terminalName + " neu starten?";

        ModalDialog.Open("");
    }

    private async Task setReboot()
    {
        action = 0;
        message = "Bitte warten...";

        if (await OrgaKTAttributes.SetRebootKT(kt.net_lan_ipAddr, kt.sys_terminalName))
        {
            message = "Das Kartenterminal wird neu gestartet.";
        }
        else
        {
            action = -1;
            errormessage = OrgaKTAttributes.getErrorMessage();
        }
    }

    /// <summary>
    /// Fills the password field with the stored parameter for this terminal; for terminal name KT1
    /// the key is "CardTerminal_KT1_Password".
    /// </summary>
    private void openPassword()
    {
        action = 5;
        modalTitle = "Neues Passwort setzen";
        remotePassword = APP.Data.Parameter.getParameter("CardTerminal_"+kt.sys_terminalName+"_Password");
        ModalDialog.Open("");
    }

    /// <summary>
    /// Sends the password currently in remotePassword, which may be the prefilled value or one the
    /// user has edited.
    /// </summary>
    private async Task setPassword()
    {
        action = 0;
        message = "Bitte warten...";

        if (await OrgaKTAttributes.SetPassword(kt.net_lan_ipAddr, kt.sys_terminalName, remotePassword))
        {
            message = "Das Passwort wurde neu gesetzt.";
        }
        else
        {
            action = -1;
            errormessage = OrgaKTAttributes.getErrorMessage();
        }
    }

    /// <summary>
    /// With no card reported, the dialog opens with action 0 and only a notice. Otherwise the first
    /// reported card is preselected by its ICCSN.
    /// </summary>
    private void openRemoteVerify()
    {
        if (kt.cardInfos == null || kt.cardInfos.cardInfos.Count()==0)
        {
            action = 0;
            message = "Es ist keine SMC-B im Kartenterminal " + kt.sys_terminalName + " gesteckt!";
        } else {
            smcbIccsn = kt.cardInfos.cardInfos[0].iccsn;
            action = 6;
            cancel = false;
            modalTitle = "Remote-PIN-Verifikation";
            message = "Wählen Sie die SMC-B aus und geben zunächst vor dem Starten der Remote-PIN-Eingabe deren SMC-B-PIN ein.";
        }
        ModalDialog.Open("");
    }

    /// <summary>
    /// Sets cancel and closes the dialog; a running setRemotePinVerify reads the flag only when it
    /// reaches SetSMCBPin.
    /// </summary>
    private async Task RemoteVerifyCancel()
    {
        if (!cancel)
        {
            cancel = true;
        }
        ModalDialog.Close();
    }

    /// <summary>
    /// Remote PIN verification: opens a session with the terminal, waits in a polling request for
    /// the connector to start, then hands over the PIN. An empty PIN only shows a prompt and leaves
    /// action unchanged.
    /// </summary>
    private async Task setRemotePinVerify()
    {
        if (smcbPin == null || smcbPin.Length == 0)
        {
            message = "Geben Sie die SMC-PIN ein!";
        }
        else
        {
            action = 62;
            message = "Starten Sie jetzt die PIN-Verifikation am Konnektor...";
            var orgaRemotePin = new APP.Services.OrgaSmcbRemotePin();
            // Reset so that a cancel left from an earlier run does not abort this one.
            cancel = false;
            var responseOpen = await orgaRemotePin.SMCBAuthentifizierungOpen(kt.net_lan_ipAddr, kt.sys_terminalName, null);
            if (responseOpen)
            {
                // Call SMCBAuthentifizierungRequest inclusive polling
                message = await orgaRemotePin.SMCBAuthentifizierungRequest(smcbIccsn, 300);
                errormessage = orgaRemotePin.getErrorMessage();
                if (errormessage != null)
                {
                    action = -1;
                    // Set so that the following SetSMCBPin call ends the session instead of
                    // entering the PIN.
                    cancel = true;
                }
                else
                {
                    action = 0;
                }
                // Runs after both success and error, and its result replaces the request's
                // message.
                message = await orgaRemotePin.SetSMCBPin(smcbPin, smcbIccsn, cancel);
            }
            else
            {
                action = -1;
                errormessage = orgaRemotePin.getErrorMessage();
            }
        }
    }

    private void RemotePairingCancel()
    {
        cancel = true;
        message = null; // null is needed to stop polling!
        ModalDialog.Close();
    }

    /// <summary>
    /// Resets cancel so that a new pairing run starts without a pending cancel.
    /// </summary>
    private void openRemotePairing()
    {
        action = 9;
        cancel = false;
        modalTitle = "Remote Pairing";
        message = "Starten Sie den Remote Pairing Vorgang durch Klicken auf \"Pairing Starten\".";
        ModalDialog.Open("");
    }

    /// <summary>
    /// Remote pairing: opens a pairing session, polls for the connector, then confirms or, if
    /// cancel is set, rejects the pairing. PairingClose runs whether or not the session opened.
    /// </summary>
    private async Task setRemotePairing()
    {
        action = 92;
        message = "Starten Sie jetzt den Pairing-Vorgang am Konnektor...";
        var orgaPairing = new APP.Services.OrgaRemotePairing();
        var pairingOpen = await orgaPairing.PairingOpen(kt.net_lan_ipAddr, kt.sys_terminalName);
        if (pairingOpen)
        {
            // Call PairingRequest inclusive polling for 60 sec
            var pairingreq = await orgaPairing.PairingRequest(60);
            errormessage = orgaPairing.getErrorMessage();
            if (errormessage == null)
            {
                message = pairingreq;
                action = 0;
            }
            else
            {
                action = -1;
                // Set so that ConfirmPairing rejects the pairing; its result then replaces the
                // pairing message.
                cancel = true;
            }
            // Call ConfirmPairing
            message = await orgaPairing.ConfirmPairing(cancel);
        }
        else
        {
            errormessage = orgaPairing.getErrorMessage();
            action = -1;
        }
        orgaPairing.PairingClose();
    }
    
    /// <summary>
    /// Looks up the status of the terminal's gSMC-KT by its ICCSN; the lookup itself is not
    /// awaited. A non-null result shows the status view (action 7), and null shows the lookup's
    /// error.
    /// </summary>
    private async Task openCheckCard()
    {
        modalTitle = "Status gSMC-KT";
        action = 0;
        message = "Bitte warten...";
    
        checkCard = APP.Data.APICheckCard.getSmcKtstatus(kt.card_smkt_iccsn);

        if (checkCard != null)
        {
            action = 7;
        }
        else
        {
            action = -1;
            errormessage = APP.Data.APICheckCard.getErrorMessage();
        }
        
        ModalDialog.Open("");
    }

    /// <summary>
    /// Only prepares the confirmation; setKTAttribute sends the tunnel flag and configuration held
    /// in kt.
    /// </summary>
    private void openWireguardParameter()
    {
        action = 1;
        modalTitle = "Wireguard-Parameter setzen";
        message = "Wollen Sie die Wireguard-Parameter für das Kartenterminal " + kt.sys_terminalName + " setzen?";
        buttonmessage = "Wireguard-Parameter setzen";
        submitaction = "wireguardparameter";
        ModalDialog.Open("");
    }

    /// <summary>
    /// Clears any earlier file choice, so that readWireguardFile has nothing to read until a new
    /// file is picked.
    /// </summary>
    private void openWireguardFile()
    {
        action = 8;
        modalTitle = "Wireguard-Konfigurationsdatei einlesen";
        wireguardFileName = "Konfigurationsdatei auswählen durch Anklicken...";
        wireguardFile = null;
        ModalDialog.Open("");
    }

    /// <summary>
    /// Toggles the short info view. Showing it first asks the terminal for the short info,
    /// configuration and enabled flag, then stores them in kt; hiding it makes no call.
    /// </summary>
    private async Task askWgForShortInfo()
    {
        if (!showWgShortInfo)
        {
            (var shortinfo, var configuration, var enabled) = await OrgaKTAttributes.GetWireguard(kt.net_lan_ipAddr, kt.sys_terminalName);
            // A null enabled flag is taken as a failed query, and the values loaded before stay.
            // A flag that was never loaded is set to false so that a later submit sends a defined
            // value.
            if (enabled == null)
            {
                errormessage = OrgaKTAttributes.getErrorMessage();
                action = -1;
                ModalDialog.Open("");
                // Run after the dialog opens; it only fills in a flag that was never loaded.
                kt.net_vpn_client_enabled ??= false;
            } else {
                kt.net_vpn_client_configuration = configuration;
                if (shortinfo != null && shortinfo.Length>0)
                {
                    showWgShortInfo = !showWgShortInfo;
                    kt.net_vpn_client_enabled = enabled;
                    kt.net_vpn_shortInfo = shortinfo;
                } else {
                    showWgShortInfo = !showWgShortInfo;
                    kt.net_vpn_client_enabled = enabled;
                    // Stands in when the terminal returned the configuration but no short info.
                    kt.net_vpn_shortInfo = "Keine Kurzinfo empfangen!";
                }
            }
        } else {
            showWgShortInfo = !showWgShortInfo;
        }
    }

    /// <summary>
    /// Lets the user pick a WireGuard configuration: extension .conf on Windows, type
    /// application/text on Android. Only the path is kept; readWireguardFile reads the file.
    /// </summary>
    private async Task importwgFile()
    {
        var customFileType = new FilePickerFileType(new Dictionary<DevicePlatform, IEnumerable<string>>
            {
                { DevicePlatform.WinUI, new[] { ".conf" } },
                { DevicePlatform.Android, new[] { "application/text" } },
            });

        var opts = new PickOptions
        {
            PickerTitle = "Wählen Sie eine Wireguard-Konfigurationsdatei aus",
            FileTypes = customFileType
        };
        try
        {
            FileResult result = await FilePicker.PickAsync(opts);
            if (result != null)
            {
                wireguardFileName = result.FileName;
                wireguardFile = result.FullPath;
            }
        }
        catch (Exception e)
        {
            errormessage = "Fehler beim Lesen der Wireguard-Konfigurationsdatei: " + e.Message;
            action = -1;
            modalTitle = "Wireguard-Konfigurationsdatei einlesen";
            wireguardFileName = "Konfigurationsdatei auswählen durch Anklicken...";
            wireguardFile = null;
        }
    }

    /// <summary>
    /// Replaces kt's WireGuard configuration with the whole text of the chosen file. The change
    /// reaches the terminal only through the wireguardparameter submit.
    /// </summary>
    private void readWireguardFile()
    {
        if (wireguardFile != null)
        {
            try
            {
                using (StreamReader reader = new StreamReader(wireguardFile))
                {
                    kt.net_vpn_client_configuration = reader.ReadToEnd();
                    // The short info belonged to the previous configuration, so it is hidden and
                    // queried again on the next toggle.
                    showWgShortInfo = false;
                }
            }
            catch (Exception e)
            {
                errormessage = e.Message;
                action = -1;
            }
        }
        // A read error stays shown, and without a chosen file the dialog stays open; only a file
        // read without error reports success.
        if (wireguardFile != null && action != -1)
        {
            action = 0;
            message = "Wireguard-Daten wurden aus " + wireguardFileName + " eingelesen.";
        }
        ModalDialog.Open("");
    }

    /// <summary>
    /// Hands kt to BricksOperation.getScriptFromKT and, once that completes, moves to the relative
    /// page Skript.
    /// </summary>
    private async Task generateScript()
    {
        await APP.Data.BricksOperation.getScriptFromKT(kt);

        navigationManager.NavigateTo("Skript");
    }

}
