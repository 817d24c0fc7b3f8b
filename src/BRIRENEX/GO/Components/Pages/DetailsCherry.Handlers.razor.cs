/*
 * Code-behind for a card terminal details page that loads one terminal's settings, lets the user
 * edit copies of them, and writes changes back through CherryKTAttributes and related helpers.
 * Most actions run in two steps: an open* method sets action, modalTitle, the prompt text and
 * often submitaction, then opens ModalDialog; a later set* or submit method calls the terminal and
 * sets action and message or errormessage with the outcome. The loaded attributes live in kt;
 * initParameter splits some of them into editable fields, and the set* methods copy those fields
 * back into kt only after the terminal accepts them. Every error path sets action to -1 together
 * with errormessage.
 */
using BRIRENEX.APP.Data;
using BRIRENEX.APP.Models;
using BRIRENEX.APP.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace BRIRENEX.GO.Components.Pages;

public partial class DetailsCherry
{
	[Inject]
	private IJSRuntime JSRuntime { get; set; }
	[Inject]
	private NavigationManager navigationManager { get; set; }

	private ModalDialog ModalDialog { get; set; }
    [Parameter]
	public string sicctTerminalname { get; set; }
    [Parameter]
    public string ipAddress { get; set; }

	private string modalTitle = "Terminal-Management-System";
	private string updateFileName = "Update-Datei auswählen durch Anklicken...";
	private string wireguardFileName = "Konfigurationsdatei auswählen durch Anklicken...";
	/// <summary>
	/// Both values are taken once, when the component is created, in local time, and are not
	/// refreshed afterwards.
	/// </summary>
	private string ntpDate = DateTime.Now.ToString("dd.MM.yyyy");
    private string ntpTime = DateTime.Now.ToString("HH:mm");

	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();
		// Any later handler relies on kt being set; editable fields are filled only when the load
		// reports no error.
		kt = await CherryKTAttributes.getDeviceInfo(ipAddress, sicctTerminalname, 5000);
		loaderror = kt.errormessage;
		if (loaderror == null)
		{
			initParameter();
		}
	}
	private async Task ReInitializeAttributes()
	{
		// kt is null while the reload is awaited, so nothing reads the previous attributes during
		// that time.
		kt = null;
		kt = await CherryKTAttributes.getDeviceInfo(ipAddress, sicctTerminalname, 5000);
		loaderror = kt.errormessage;
		if (loaderror == null)
		{
			initParameter();
		}                        
	}
	/// <summary>
	/// Copies terminal values into editable fields so the user can change them without touching kt
	/// until a submit succeeds. Expects kt.remotePin to hold at least four characters, one per
	/// slot; "1203" gives slots "1", "2", "0", "3".
	/// </summary>
	void initParameter()
	{
		remotePinSlot1 = kt.remotePin.Substring(0, 1);
		remotePinSlot2 = kt.remotePin.Substring(1, 1);
		remotePinSlot3 = kt.remotePin.Substring(2, 1);
		remotePinSlot4 = kt.remotePin.Substring(3, 1);

        brightness = kt.brightness;
        // Integer division splits seconds into minutes and the remainder: 135 gives 2 minutes and
        // 15 seconds, and the screen branch of setKTAttribute rebuilds 2 * 60 + 15 = 135.
        screentimeoutMin = kt.screentimeout / 60;
        screentimeoutSec = kt.screentimeout - screentimeoutMin * 60;
        touchsound = kt.touchSound == "on";
        pineingabe = kt.Pineingabe == "scrambled";
                newDevicename = kt.deviceName;
                newIpAddress = kt.ipAddress;
                // Without WireGuard information, wireguardStatus keeps whatever value it had
                // before.
                if (kt.wireguardInfos != null)
                {
                    wireguardStatus = kt.wireguardInfos.status == "up";
                }
                ntpActive = kt.ntpActive == "on";
	}
    void openConfig()
    {
        // submitaction is stored here and later passed to setKTAttribute, which picks its branch
        // by this exact string.
        action = 1;
        modalTitle = "Allgemeine Parameter";
		message = $"Wollen Sie die allgemeinen Parameter für das Kartenterminal {kt.deviceName} setzen?";
		buttonmessage = "Allgemeine Parameter setzen";
		submitaction = "config";
		ModalDialog.Open("");
    }
	void openNetwork()
	{
		action = 1;
		modalTitle = "Netzwerkeinstellung";
		message = $"Wollen Sie die Netzwerkeinstellung für das Kartenterminal {kt.deviceName} setzen?";
		buttonmessage = "Netzwerkeinstellung setzen";
		submitaction = "network";
		ModalDialog.Open("");
	}
	private async Task triggerPing()
	{
		// The interim text stays visible until the ping call returns and its result replaces it.
		kt.pingstatus.pingResult = "Bitte warten...";
		kt.pingstatus.pingResult = await CherryKTAttributes.GetPingStatus(kt.ipAddress, kt.deviceName, kt.pingstatus.lastIp);
	}
    private async Task importFile()
    {

		// The picker filters by extension on WinUI and by MIME type on Android.
		var fileType = new FilePickerFileType(
			new Dictionary<DevicePlatform, IEnumerable<string>>
		{
			{ DevicePlatform.WinUI, new[] {".bin"} },
			{ DevicePlatform.Android, new[] {"application/octet-stream"} }, // MIME type
														});
		PickOptions pickOptions = new()
		{
			PickerTitle = "Wählen Sie eine Update-Datei aus",
			FileTypes = fileType,
		};
		try
		{
			var res = await FilePicker.PickAsync(pickOptions);
			// A cancelled pick returns null and leaves any earlier selection in place.
			if (res != null)
			{
				updateFileName = res.FileName;
				updateFile = res.FullPath;
			}
		}
		catch (Exception ex)
		{
			// On a picker failure, the selection is reset to the placeholder so setUpdate cannot
			// use a stale path.
			errormessage = "Fehler beim Lesen der Update-Datei: " + ex.Message;
			action = -1;
			updateFileName = "Update-Datei auswählen durch Anklicken...";
			updateFile = null;
		}
	}
	private void openUpdate()
	{
		// Clears the previous URL and file so every update dialog starts empty.
		updateFile = null;
		updateFileName = "Datei auswählen durch Anklicken...";
		updateUrl = null;
		action = 2;
		modalTitle = "Firmware-Update";
		ModalDialog.Open("");
	}
	private async Task setUpdate()
	{
		action = 0;
		message = "Bitte warten...";
		// With neither a URL nor a file, only the error is set and the dialog is reopened to show
		// it.
		if ((updateUrl == null) || (updateUrl.Length == 0))
		{
			if (updateFile == null)
			{
				action = -1;
				errormessage = "Es wurde weder eine URL noch eine Datei angegeben.";
			}
		}
		// A non-empty URL takes precedence; a chosen file is used only when no URL was entered.
		if (!string.IsNullOrEmpty(updateUrl))
		{
			if (await CherryKTAttributes.InitiateUpdate(kt.ipAddress, kt.deviceName, updateUrl))
			{
				action = 12;
				message = "Update erfolgreich initiiert.";
			}
			else
			{
				action = -1;
				errormessage = CherryKTAttributes.getErrorMessage();
			}
		}
		else if (updateFile != null)
		{
			using FileStream filestream = new FileStream(updateFile, FileMode.Open, FileAccess.Read);
			try
			{
				// Reads the whole update file into memory and sends its bytes in a single import
				// call.
				byte[] filebytes = new byte[filestream.Length];
				filestream.Read(filebytes, 0, (int)filestream.Length);
				if (await CherryKTAttributes.ImportUpdateFile(kt.ipAddress, kt.deviceName, filebytes))
				{
					action = 12;
					message = "Update erfolgreich importiert.";
				}
				else
				{
					errormessage = CherryKTAttributes.getErrorMessage();
					action = -1;
				}
			}
			catch (Exception ex)
			{
				errormessage = ex.Message;
				action = -1;
			}
		}
		// The dialog is reopened whatever the outcome, so success, error or the missing-input
		// message is shown.
		ModalDialog.Open("");
	}
	private async Task getUpdateStatus()
	{
		action = 0;
		message = "Bitte warten...";
		modalTitle = "Update-Status abfragen";
		// A null status is the failure signal; the error text then comes from
		// CherryKTAttributes.getErrorMessage.
		message = await CherryKTAttributes.GetUpdateStatus(kt.ipAddress, kt.deviceName);
		if (message == null)
		{
			action = -1;
			errormessage = CherryKTAttributes.getErrorMessage();
		}
	}
	private void openAnnouncement()
	{
		action = 1;
		modalTitle = "Konnektorschnittstellenparameter setzen";
		message = $"Wollen Sie die Konnektorschnittstellenparameter für das Kartenterminal {kt.deviceName} setzen?";
		buttonmessage = "Konnektorschnittstellenparameter setzen";
		submitaction = "serviceannouncment";
		ModalDialog.Open("");
	}
	private void openRemotePin()
	{
		action = 1;
		modalTitle = "Remote Einstellung setzen";
		message = $"Wollen Sie die Remote Einstellung für das Kartenterminal {kt.deviceName} setzen?";
		buttonmessage = "Remote Einstellung setzen";
		submitaction = "remotepin";
		ModalDialog.Open("");
	}
    /// <summary>
    /// Maps the remote PIN mode code to display text: "1" gives PIN-Pad, "2" gives WEB-Service, and
    /// any other value, null included, gives Deaktiviert.
    /// </summary>
    private string getRemotePinKind(string k)
    {
        string res = "Deaktiviert";

        if (k == "1")
        {
            res = "PIN-Pad";
        }
        else if (k == "2")
        {
            res = "WEB-Service";
        }

        return res;
    }
    void openScreenParameter()
	{
		action = 1;
		modalTitle = "Bildschirmparameter setzen";
		message = $"Wollen Sie die Bildschirmparameter für das Kartenterminal {kt.deviceName} setzen?";
		buttonmessage = "Bildschirmparameter setzen";
		submitaction = "screenparameter";
		ModalDialog.Open("");
	}
    void openWireguardParameter()
    {
        action = 1;
        modalTitle = "Wireguard-Parameter setzen";
            message = $"Wollen Sie die Wireguard-Parameter für das Kartenterminal {kt.deviceName} setzen?";
		buttonmessage = "Wireguard-Parameter setzen";
		submitaction = "wireguardparameter";
		ModalDialog.Open("");
    }
	void openMultiWireguardParameter()
	{
		action = 1;
		modalTitle = "Wireguard-Konfigurationen setzen";
		message = $"Wollen Sie die Wireguard-Konfigurationen für das Kartenterminal {kt.deviceName} setzen?";
		buttonmessage = "Wireguard-Konfigurationen setzen";
		submitaction = "multiwireguardparameter";
		ModalDialog.Open("");
	}
	void openWireguardFile()
	{
		action = 8;
		modalTitle = "Wireguard-Konfigurationsdatei einlesen";
		wireguardFileName = "Konfigurationsdatei auswählen durch Anklicken...";
		wireguardFile = null;
		ModalDialog.Open("");
	}
	/// <summary>
	/// Converts the one-based number from the page to a zero-based list index: 1 gives 0.
	/// clearConfiguration, readWireguardFile and the multi-config code use this index.
	/// </summary>
	void changeWireguardIndex(int ind)
	{
		wgconfigindex = ind - 1;
	}
	void clearConfiguration()
	{
		kt.multiWireguardConfigs[wgconfigindex].config = "";
	}
	private async Task getMultiWireguardStatus()
	{
		// Status entries are matched to multiWireguardConfigs by position; when the status call
		// reports an error, nothing is changed.
		CTAPIGetDeviceStatusResponse ctapistatus = await CherryKTAttributes.getDeviceStatus(kt.ipAddress, 5000);
		if (ctapistatus.error == null)
		{
			kt.wireguardInfos.status = ctapistatus.wireguardStatus;
            wireguardStatus = kt.wireguardInfos.status == "up";
            for (int i = 0; i < ctapistatus.multiWireguardStatus.Count(); i++)
			{
				kt.multiWireguardConfigs[i].status = ctapistatus.multiWireguardStatus[i];
			}
		}
	}
	private async Task importwgFile()
	{

		// Same picker pattern as importFile, filtering for configuration files instead of update
		// images.
		var fileType = new FilePickerFileType(
			new Dictionary<DevicePlatform, IEnumerable<string>>
		{
			{ DevicePlatform.WinUI, new[] {".conf"} },
			{ DevicePlatform.Android, new[] {"application/text"} }, // MIME type
															});
		PickOptions pickOptions = new()
		{
			PickerTitle = "Wählen Sie eine Wireguard-Konfigurationsdatei aus",
			FileTypes = fileType,
		};
		try
		{
			var res = await FilePicker.PickAsync(pickOptions);
			if (res != null)
			{
				wireguardFileName = res.FileName;
				wireguardFile = res.FullPath;
			}
		}
		catch (Exception ex)
		{
			errormessage = "Fehler beim Lesen der Wireguard-Konfigurationsdatei: " + ex.Message;
			action = -1;
			modalTitle = "Wireguard-Konfigurationsdatei einlesen";
			wireguardFileName = "Konfigurationsdatei auswählen durch Anklicken...";
			wireguardFile = null;
		}
	}
	/// <summary>
	/// Returns the trimmed text after the first "=" on a "Key = value" line, or null when there is
	/// none. The split limit of two keeps "=" characters inside the value: "PresharedKey = ab=="
	/// gives "ab==". Trim also removes a trailing carriage return left by splitting on "\n".
	/// </summary>
	private string getWireguardParameter(string line)
	{
		string[] parts = line.Split("=", 2);
		if (parts.Count() > 1)
		{
			return parts[1].Trim();
		}
		return null;
	}
	/// <summary>
	/// Keeps only the comma-separated entries that Network.IsCIDR or Network.IsIpAddress accepts
	/// and joins them with commas; if none is accepted, the result is an empty string.
	/// </summary>
	private string proveWireguardParameter(string para)
	{
		string res = "";
		string[] kommaparts = para.Split(",");
		foreach (string part in kommaparts)
		{
			if (Network.IsCIDR(part) || Network.IsIpAddress(part))
			{
				if (res.Length > 1)
				{
					res += ",";
				}
				res += part;
			}
		}
		return res;
	}
	private void readWireguardFile()
	{
		if (wireguardFile != null)
		{
			try
			{
				using StreamReader stream = new StreamReader(wireguardFile);
				string fcontent = stream.ReadToEnd();
				// With multiple configurations, the file text is stored unparsed in the selected
				// slot; otherwise it is parsed into a fresh single WireGuard setting.
				if (kt.multiWireguardConfigs != null)
				{
					kt.multiWireguardConfigs[wgconfigindex].config = fcontent;
				}
				else
				{
					kt.wireguardInfos = new CTAPIGetWireguardInformationResponse();
					// Defaults apply unless the file has its own MTU or PersistentKeepalive line.
					kt.wireguardInfos.mtuSize = 1420;
					kt.wireguardInfos.persistentKeepaliveInterval = 25;
					string[] lines = fcontent.Split("\n");
					foreach (string line in lines)
					{
						// Matching uses the start of the raw line, so an indented key does not
						// match and that line is ignored.
						if (line.StartsWith("PrivateKey"))
						{
							// Private and preshared keys go into page fields, not kt, and switch
							// wireguardShowKeys on so the wireguardparameter submit sends them.
							wireguardClientPrivateKey = getWireguardParameter(line);
							wireguardShowKeys = true;
						}
						else if (line.StartsWith("DNS"))
						{
							string dnsPara = proveWireguardParameter(getWireguardParameter(line));
							if ((dnsPara != null) && (dnsPara.Length > 1))
							{
								// Several DNS lines are merged into one comma-separated list.
								if ((kt.wireguardInfos.dnsIps != null) && (kt.wireguardInfos.dnsIps.Length > 0))
								{
									kt.wireguardInfos.dnsIps += ",";
								}
								kt.wireguardInfos.dnsIps += dnsPara;
							}
							else
							{
								kt.wireguardInfos.dnsIps += String.Empty;
							}
						}
						else if (line.StartsWith("PresharedKey"))
						{
							wireguardPresharedKey = getWireguardParameter(line);
							wireguardShowKeys = true;
						}
						else if (line.StartsWith("PublicKey"))
						{
							kt.wireguardInfos.peerPublicKey = getWireguardParameter(line);
						}
						else if (line.StartsWith("Address"))
						{
							kt.wireguardInfos.clientIp = proveWireguardParameter(getWireguardParameter(line));
						}
						else if (line.StartsWith("AllowedIPs"))
						{
							kt.wireguardInfos.allowedIps = proveWireguardParameter(getWireguardParameter(line));
						}
						else if (line.StartsWith("Endpoint"))
						{
							kt.wireguardInfos.peerAddress = getWireguardParameter(line);
						}
						else if (line.StartsWith("PersistentKeepalive"))
						{
							// A value that is not a number makes int.Parse throw; the catch below
							// turns that into an error message.
							kt.wireguardInfos.persistentKeepaliveInterval = int.Parse(getWireguardParameter(line));
						}
						else if (line.StartsWith("MTU"))
						{
							kt.wireguardInfos.mtuSize = int.Parse(getWireguardParameter(line));
						}
                    }
				}
			}
			catch (Exception ex)
			{
				errormessage = ex.Message;
				action = -1;
			}
		}
		// A read error stays shown, and without a chosen file the dialog stays open; only a file
		// read without error reports success.
		if (wireguardFile != null && action != -1)
		{
			action = 0;
			message = $"Wireguard-Daten wurden aus {wireguardFileName} eingelesen.";
		}
		ModalDialog.Open("");
	}
	void openNTPParameter()
	{
		action = 1;
		modalTitle = "NTP-Parameter setzen";
		message = $"Wollen Sie die NTP-Parameter für das Kartenterminal {kt.deviceName} setzen?";
		buttonmessage = "NTP-Parameter setzen";
		submitaction = "ntpparameter";
		ModalDialog.Open("");
	}
    /// <summary>
    /// Sends the edits chosen by the submitaction string to the terminal. In each branch, kt or the
    /// Boarding records are updated only after the call reports success, so the page keeps showing
    /// the values the terminal actually holds.
    /// </summary>
    private async Task setKTAttribute(string submitaction)
    {
        action = 0;
        message = "Bitte warten...";

        if (submitaction == "config")
        {
            if (await CherryKTAttributes.SetConfig(kt.ipAddress, kt.deviceName, newDevicename, kt.idleScreenMessage, kt.kioskMode, kt.environment))
			{
				action = 0;
				message = "Die allgemeinen Parameter wurden gesetzt.";
				Boarding.newConfig(kt.ipAddress, newDevicename, kt.idleScreenMessage);
			}
			else
			{
				action = -1;
				errormessage = CherryKTAttributes.getErrorMessage();
			}
		}
		else if (submitaction == "network")
		{
			if (await CherryKTAttributes.SetNetworkConfig(kt.ipAddress, kt.deviceName, kt.activeInterface, newIpAddress, kt.networkMode, kt.ipNetmask, kt.dns1, kt.dns2, kt.gateway))
			{
				action = 0;
				// Later calls address the terminal at its new IP address.
				kt.ipAddress = newIpAddress;
				message = "Die Netzwerkeinstellung wurde gesetzt.";
			}
			else
			{
				action = -1;
				errormessage = CherryKTAttributes.getErrorMessage();
			}
		}
        else if (submitaction == "serviceannouncment")
        {
            if (await CherryKTAttributes.SetAnnouncementAndSignoff(kt.ipAddress, kt.deviceName, kt.serviceAnnouncementActive, kt.serviceAnnouncementIntervall, kt.serviceAnnouncementUnicast, kt.serviceAnnouncementPort, kt.serviceAnnouncementIpAddress, kt.terminalSignOffTimeout))
            {
                action = 0;
                message = "Die Konnektorschnittstellenparameter wurden gesetzt.";
            }
            else
            {
                action = -1;
                errormessage = CherryKTAttributes.getErrorMessage();
            }
        }
        else if (submitaction == "remotepin")
        {
            // The four slots are joined into one code for the call, and kt.remotePin is rebuilt
            // from them only after success.
            if (await CherryKTAttributes.SetRemote(kt.ipAddress, kt.deviceName, remotePinSlot1 + remotePinSlot2 + remotePinSlot3 + remotePinSlot4, kt.remotePairing))
            {
                action = 0;
                kt.remotePin = remotePinSlot1;
                kt.remotePin += remotePinSlot2;
                kt.remotePin += remotePinSlot3;
                kt.remotePin += remotePinSlot4;
                message = "Remote Einstellung wurde gesetzt.";
            }
            else
            {
                action = -1;
                errormessage = CherryKTAttributes.getErrorMessage();
            }
        }
        else if (submitaction == "screenparameter")
        {
            // Timeout is sent in seconds, rebuilt from the minute and second fields; the booleans
            // go back to the "on"/"off" and "scrambled"/"unscrambled" strings read in
            // initParameter.
            if (await CherryKTAttributes.SetScreenParameter(kt.ipAddress, kt.deviceName, brightness, screentimeoutMin * 60 + screentimeoutSec, touchsound ? "on" : "off", pineingabe ? "scrambled" : "unscrambled"))
            {
                action = 0;
                kt.brightness = brightness;
                kt.screentimeout = screentimeoutMin * 60 + screentimeoutSec;
                kt.touchSound = touchsound ? "on" : "off";
                kt.Pineingabe = pineingabe ? "scrambled" : "unscrambled";

                message = "Bildschirmparameter wurden gesetzt.";
            }
            else
            {
                action = -1;
                errormessage = CherryKTAttributes.getErrorMessage();
            }
        }
        else if (submitaction == "wireguardparameter")
        {
            // When keys are hidden, both are sent as null; when shown, a missing key is sent as an
            // empty string instead of null.
            if (!wireguardShowKeys)
            {
                wireguardPresharedKey = null;
                wireguardClientPrivateKey = null;
            }
            else
            {
                if (wireguardPresharedKey == null)
                {
                    wireguardPresharedKey = string.Empty;
                }
                if (wireguardClientPrivateKey == null)
                {
                    wireguardClientPrivateKey = string.Empty;
                }
            }
            if (await CherryKTAttributes.SetVPNConfiguration(kt.ipAddress, kt.deviceName, wireguardStatus, kt.wireguardInfos.peerAddress, kt.wireguardInfos.peerPublicKey, kt.wireguardInfos.allowedIps ?? string.Empty, kt.wireguardInfos.clientIp, kt.wireguardInfos.dnsIps ?? string.Empty, kt.wireguardInfos.persistentKeepaliveInterval, kt.wireguardInfos.mtuSize, wireguardPresharedKey, wireguardClientPrivateKey))
            {
                kt.wireguardInfos.information = "";
                action = 0;
                message = "Wireguard-Parameter wurden gesetzt.";
                Boarding.newVpn(kt.ipAddress, wireguardStatus);
            }
            else
            {
                action = -1;
                errormessage = CherryKTAttributes.getErrorMessage();
            }
        }
        else if (submitaction == "multiwireguardparameter")
        {
			// Only configurations that are empty or at least 50 characters long are copied into
			// the request; configurations of any other length are left out.
			List<CTAPIMultiWireguardConfiguration> mwgc = new List<CTAPIMultiWireguardConfiguration>();
			foreach (CTAPIMultiWireguardConfiguration mwc in kt.multiWireguardConfigs)
			{
				if ((mwc.config.Length <= 0) || (mwc.config.Length >= 50))
				{
					mwgc.Add(new CTAPIMultiWireguardConfiguration
					{
						config = mwc.config,
						index = mwc.index,
						name = mwc.name
					});
				}
			}
			if (await CherryKTAttributes.SetMultiWireguardConfiguration(kt.ipAddress, kt.deviceName, mwgc))
			{
				// A second call then sets the VPN mode and interface flags; success is reported
				// only when both calls succeed.
				CTAPISetVpnConfigurationRequest ctapi = new CTAPISetVpnConfigurationRequest
				{
					useVpn = wireguardStatus ? "wireguard" : "off",
					webinterfaceAlwaysOn = kt.wireguardInfos.webinterfaceAlwaysOn,
					sicctinterfaceLocal = kt.wireguardInfos.sicctinterfaceLocal
				};
				if (await CherryKTAttributes.SetVPNConfiguration(kt.ipAddress, kt.deviceName, ctapi))
				{
					action = 0;
					message = "Wireguard-Konfigurationen wurden gesetzt.";
					Boarding.newVpn(kt.ipAddress, wireguardStatus);
				}
				else
				{
					action = -1;
					errormessage = CherryKTAttributes.getErrorMessage();
				}
			}
			else
			{
				action = -1;
				errormessage = CherryKTAttributes.getErrorMessage();
			}
		}
        else if (submitaction == "ntpparameter")
        {
            if (await CherryKTAttributes.SetNTPConfiguration(kt.ipAddress, kt.deviceName, ntpActive ? "on" : "off", kt.ntpServerList, kt.ntpMinPollInterval.Value, kt.ntpMaxPollInterval.Value))
            {
                action = 0;
                message = "NTP-Parameter wurden gesetzt.";
                Boarding.newNtp(kt.ipAddress, ntpActive);
            }
            else
            {
                action = -1;
                errormessage = CherryKTAttributes.getErrorMessage();
            }
        }
    }
	/// <summary>
	/// blockid 0 means all blocks and keyid 0 means the whole block; the ids are stored for
	/// deletePairingBlock, which must run after this method.
	/// </summary>
	void openDeletePairing(int blockid, int keyid)
	{

		action = 3;
		modalTitle = "Pairing-Schlüssel löschen";

		if (blockid == 0)
		{
			deletePairingAbfrage = $"Wollen Sie alle Pairing-Blöcke löschen?";
		}
		else if (keyid == 0)
		{
			deletePairingAbfrage = $"Wollen Sie den Block {blockid} löschen?";
		}
		else
		{
			deletePairingAbfrage = $"Wollen Sie den Schlüssel {keyid} im Block {blockid} löschen?";
		}
		this.blockid = blockid;
		this.keyid = keyid;
		ModalDialog.Open("");
	}
	private async Task deletePairingBlock()
	{
		// A nonzero keyid deletes one key; otherwise the block is deleted, and a blockid of 0
		// takes the all-blocks path with the message shown below.
		if (keyid != 0)
		{
			pairingInfos = await CherryKTAttributes.DeletePairingKey(kt.ipAddress, kt.deviceName, blockid, keyid);
		}
		else
		{
			pairingInfos = await CherryKTAttributes.DeletePairingBlock(kt.ipAddress, kt.deviceName, blockid);
		}
		if ((pairingInfos == null) || (pairingInfos.error != null))
		{
			action = -1;
			errormessage = CherryKTAttributes.getErrorMessage();
		}
		else
		{
			action = 0;
			// On success, the returned pairing data replaces kt.pairinginfos, so the page shows
			// the terminal's state after the delete.
			kt.pairinginfos = pairingInfos;
			if (blockid == 0)
			{
				message = "Alle Pairingschlüssel und -blöcke wurden gelöscht.";
			}
			else if (keyid == 0)
			{
				message = $"Der Paringblock {blockid} wurde gelöscht.";
			}
			else
			{
				message = $"Der der Schlüssel {keyid} im Paringblock {blockid} wurde gelöscht.";
			}
		}
	}
	private void openReset()
	{
		action = 42;
		modalTitle = "Kartenterminal Werksreset";
			WerksresetAbfrage = $"Wollen Sie für das Kartenterminal { kt.deviceName} den Werksreset durchführen?";
		ModalDialog.Open("");
	}
	private async Task setReset()
	{
		action = 0;
		message = "Bitte warten...";
		// On success, action stays 0 and only the message changes.
		if (await CherryKTAttributes.SetFactoryResetKT(kt.ipAddress, kt.deviceName))
		{
			message = "Der Werksreset wird durchgeführt.";
		}
		else
		{
			action = -1;
			errormessage = CherryKTAttributes.getErrorMessage();
		}                        
	}
	private void openReboot()
	{
		action = 4;
		modalTitle = "Kartenterminal neu starten";
			NeustartAbfrage = $"Wollen Sie das Kartenterminal {kt.deviceName} neu starten?";
			ModalDialog.Open("");
	}
	private async Task setReboot()
	{
		action = 0;
		message = "Bitte warten...";
		if (await CherryKTAttributes.SetRebootKT(kt.ipAddress, kt.deviceName))
		{
			message = "Das Kartenterminal wird neu gestartet.";
		}
		else
		{
			action = -1;
			errormessage = CherryKTAttributes.getErrorMessage();
		}                        
	}
	private void openPassword()
	{
		action = 5;
		modalTitle = "Neues Passwort setzen";
		// Pre-fills the stored password for this terminal, looked up by device name: device "KT1"
		// uses the key "CardTerminal_KT1_Password".
		remotePassword = APP.Data.Parameter.getParameter($"CardTerminal_{kt.deviceName}_Password");
		ModalDialog.Open("");
	}
	private async Task setPassword()
	{
		action = 0;
		message = "Bitte warten...";
		if (await CherryKTAttributes.SetPassword(kt.ipAddress, kt.deviceName, remotePassword))
		{
			message = "Das Passwort wurde neu gesetzt.";
		}
		else
		{
			action = -1;
			errormessage = CherryKTAttributes.getErrorMessage();
		}
	}
	void openRemoteVerify()
	{
		action = 6;
		// Resets the cancel flag from any earlier run; RemoteVerifyCancel sets it again, and
		// setRemotePinVerify passes it on.
		cancel = false;
		modalTitle = "Remote PIN Verifikation";
		message = "Vor dem Starten der Remote PIN-Eingabe geben Sie zunächst die SMC-B-PIN ein.";
		ModalDialog.Open("");
	}
	void RemoteVerifyCancel()
	{
		cancel = true;
		message = null;

		ModalDialog.Close();
	}
	private async Task setRemotePinVerify()
	{
		// With no PIN entered, only a prompt is shown and no request is made.
		if ((smcbPin == null) || (smcbPin.Length == 0))
		{
			message = "Geben Sie die SMC-PIN ein!";
		}
		else
		{
			action = 62;
			message = "Starten Sie jetzt die PIN Verifikation am Konnektor...";
			CherrySmcbRemotePin remotePinVerify = new CherrySmcbRemotePin();
			// If the authentication request reports an error, cancel is set so that SetSMCBPin
			// below receives it; SetSMCBPin runs either way, and its result replaces the message.
			await remotePinVerify.SMCBAuthentifizierungRequest(kt.ipAddress, kt.deviceName, 300);
			errormessage = remotePinVerify.getErrorMessage();
			if (errormessage != null)
			{
				action = -1;
				cancel = true;
			}
			else
			{
				action = 0;
			}
			message = await remotePinVerify.SetSMCBPin(smcbPin, cancel);
			// The authentication session is closed after every attempt that got past the PIN
			// check.
			remotePinVerify.SMCBAuthentifizierungClose();
		}
	}
	void RemotePairingCancel()
	{
		cancel = true;
		message = null;
		ModalDialog.Close();
	}
	void openRemotePairing()
	{
		action = 9;
		cancel = false;
		modalTitle = "Remote Pairing";
		message = "Starten Sie den Remote Pairing Vorgang durch Klicken auf \"Pairing Starten\".";
		ModalDialog.Open("");

	}
	private async Task setRemotePairing()
	{
		action = 92;
		message = "Starten Sie jetzt den Pairing-Vorgang am Konnektor...";
		CherryRemotePairing remotePairing = new CherryRemotePairing();
		// Pairing steps run only when the channel opens; PairingClose below runs in both cases.
		if (await remotePairing.PairingOpen(kt.ipAddress, kt.deviceName))
		{
			string pairingResult = await remotePairing.PairingRequest(60);
			errormessage = remotePairing.getErrorMessage();
			if (errormessage == null)
			{
				message = pairingResult;
				action = 0;
			}
			else
			{
				action = -1;
				cancel = true;
			}
			// ConfirmPairing always runs after the request, with cancel set if the request failed;
			// its result overwrites the pairingResult message set above.
			message = await remotePairing.ConfirmPairing(cancel, 30);
		}
		else
		{
			errormessage = remotePairing.getErrorMessage();
			action = -1;
		}
		remotePairing.PairingClose();
	}
	private async Task openCheckCard()
	{
		modalTitle = "Status gSMC-KT";
		action = 0;
		message = "Bitte warten...";
		// Looks up the gSMC-KT status by the terminal's card serial number; a null result is
		// treated as failure.
		checkCard = APICheckCard.getSmcKtstatus(kt.smcktSerialNumber);
		if (checkCard != null)
		{
			action = 7;
		}
		else
		{
			action = -1;
			errormessage = APICheckCard.getErrorMessage();
		}
		ModalDialog.Open("");
	}
	private async Task generateScript()
	{
		// The script is built from kt before the page navigates to Skript.
		await BricksOperation.getScriptFromKT(kt);
		navigationManager.NavigateTo("Skript", false, false);
	}
}
