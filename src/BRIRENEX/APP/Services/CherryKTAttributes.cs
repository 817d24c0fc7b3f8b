using BRIRENEX.APP.CTAPIBibliothek;
using BRIRENEX.APP.Data;
using BRIRENEX.APP.Models;
using System.Globalization;
using System.Text.Json;

namespace BRIRENEX.APP.Services
{
    /// <summary>
    /// Static helpers for administering one Cherry card terminal per call, the counterpart of
    /// OrgaKTAttributes. Each public method opens its own websocket (wss://IP:443, subprotocol
    /// "cobra"), logs in with the parameters "CardTerminal_&lt;Devicename&gt;_User" and
    /// "CardTerminal_&lt;Devicename&gt;_Password", sends its requests and logs out. Every answer
    /// carries its error text in payload.error; null there means success. Exceptions are caught,
    /// callers learn about errors through the return value and getErrorMessage.
    /// </summary>
    static class CherryKTAttributes
    {
        /// <summary>
        /// Holds the last error of every method that reports through it, shared by all callers.
        /// </summary>
        private static string _errormessage;

        /// <summary>
        /// Returns the pending error once and clears it.
        /// </summary>
        public static string getErrorMessage() { var m = _errormessage; _errormessage = null; return m; }

        /// <summary>
        /// Connects and logs in. Returns the session id, or null with the terminal's error text.
        /// </summary>
        private static async Task<(CherryCTAPIBibliothek ctapi, string sessionId, string error)> Login(string ipAddress, string Devicename, int timeout = 5000)
        {
            CherryCTAPIBibliothek ctapi = new CherryCTAPIBibliothek();
            await ctapi.CreateClient("wss://" + ipAddress + ":443", timeout, "cobra");
            await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
            string error = Error(ctapi);
            return (ctapi, error == null ? Payload<CTAPILoginResponse>(ctapi).sessionId : null, error);
        }

        /// <summary>
        /// The error text of the last answer, null on success.
        /// </summary>
        private static string Error(CherryCTAPIBibliothek ctapi)
        {
            string responseMessage = ctapi.GetResponseMessage();
            if (responseMessage == null)
            {
                return "Keine Antwort vom Kartenterminal.";
            }
            CTAPIMessage message = JsonSerializer.Deserialize<CTAPIMessage>(responseMessage);
            if (message.payload is not JsonElement payload || payload.ValueKind != JsonValueKind.Object)
            {
                return "Unbekannte Antwort vom Kartenterminal.";
            }
            return payload.TryGetProperty("error", out JsonElement error) && error.ValueKind == JsonValueKind.String ? error.GetString() : null;
        }

        /// <summary>
        /// The payload of the last answer as T.
        /// </summary>
        private static T Payload<T>(CherryCTAPIBibliothek ctapi)
        {
            CTAPIMessage message = JsonSerializer.Deserialize<CTAPIMessage>(ctapi.GetResponseMessage());
            return JsonSerializer.Deserialize<T>(message.payload.ToString());
        }

        /// <summary>
        /// True when the last answer has no error; otherwise the error goes to _errormessage.
        /// </summary>
        private static bool Ok(CherryCTAPIBibliothek ctapi)
        {
            string error = Error(ctapi);
            if (error != null)
            {
                _errormessage = error;
            }
            return error == null;
        }

        /// <summary>
        /// Runs requests within one login and logs out afterwards. A failed login ends without a
        /// logout. Errors go to _errormessage; the result is what requests returns.
        /// </summary>
        private static async Task<bool> Session(string ipAddress, string Devicename, Func<CherryCTAPIBibliothek, string, Task<bool>> requests)
        {
            bool resp = false;
            try
            {
                var (ctapi, sessionId, error) = await Login(ipAddress, Devicename);
                if (sessionId == null)
                {
                    _errormessage = error;
                    return resp;
                }
                resp = await requests(ctapi, sessionId);
                await ctapi.Logout(sessionId);
            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            return resp;
        }

        /// <summary>
        /// One query within its own login. Returns null on every failure.
        /// </summary>
        private static async Task<T> Get<T>(string ipAddress, string Devicename, Func<CherryCTAPIBibliothek, string, Task> request) where T : class
        {
            T result = null;
            await Session(ipAddress, Devicename, async (ctapi, sessionId) =>
            {
                await request(ctapi, sessionId);
                if (Ok(ctapi))
                {
                    result = Payload<T>(ctapi);
                }
                return result != null;
            });
            return result;
        }

        /// <summary>
        /// Collects device information, display, PIN entry, service announcement, NTP, pairing,
        /// WireGuard and ping status within one login. Errors are written to errormessage of the
        /// returned object, which is never null. A failed device information query skips the rest.
        /// </summary>
        public static async Task<KartenterminalAttributes> getDeviceInfo(string ipAddress, string Devicename, int timeout = 5000)
        {
            KartenterminalAttributes kt = new KartenterminalAttributes { ipAddress = ipAddress, deviceName = Devicename };
            try
            {
                var (ctapi, sessionId, error) = await Login(ipAddress, Devicename, timeout);
                if (sessionId == null)
                {
                    kt.errormessage = error;
                    return kt;
                }
                await ctapi.GetDeviceInformation(sessionId);
                kt.errormessage = Error(ctapi);
                if (kt.errormessage == null)
                {
                    // The device information uses the same member names as KartenterminalAttributes.
                    kt = Payload<KartenterminalAttributes>(ctapi);
                    CTAPIDeviceInformationResponse info = Payload<CTAPIDeviceInformationResponse>(ctapi);
                    kt.ipAddress ??= ipAddress;
                    kt.deviceName ??= Devicename;
                    kt.remotePin = (info.remotepin1 ?? "0") + (info.remotepin2 ?? "0") + (info.remotepin3 ?? "0") + (info.remotepin4 ?? "0");
                    if (DateTime.TryParse(info.smcktExpirationDateAUT, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime expiration))
                    {
                        kt.smcktExpirationDate = expiration;
                    }

                    await ctapi.GetDisplaySettings(sessionId);
                    CTAPIGetDisplaySettingsResponse display = Read<CTAPIGetDisplaySettingsResponse>(ctapi, kt);
                    if (display != null)
                    {
                        kt.brightness = display.brightness;
                        kt.screentimeout = display.timeout;
                        kt.touchSound = display.touchSound;
                    }
                    await ctapi.GetPinEntry(sessionId);
                    kt.Pineingabe = Read<CTAPIGetPinEntryResponse>(ctapi, kt)?.mode;
                    await ctapi.GetServiceAnnouncement(sessionId);
                    CTAPIServiceAnnouncementResponse announcement = Read<CTAPIServiceAnnouncementResponse>(ctapi, kt);
                    if (announcement != null)
                    {
                        kt.serviceAnnouncementActive = announcement.active == "on";
                        kt.serviceAnnouncementIntervall = announcement.interval;
                        kt.serviceAnnouncementUnicast = announcement.unicast == "on";
                        kt.serviceAnnouncementPort = announcement.unicastPort;
                        kt.serviceAnnouncementIpAddress = announcement.unicastIp;
                    }
                    await ctapi.GetNtpConfiguration(sessionId);
                    CTAPIGetNtpConfigurationResponse ntp = Read<CTAPIGetNtpConfigurationResponse>(ctapi, kt);
                    if (ntp != null)
                    {
                        kt.ntpActive = ntp.active;
                        kt.ntpServerList = ntp.serverList;
                        kt.ntpMinPollInterval = ntp.minPollInterval;
                        kt.ntpMaxPollInterval = ntp.maxPollInterval;
                    }
                    await ctapi.GetPairingInformation(sessionId);
                    kt.pairinginfos = Read<CTAPIPairingInformationResponse>(ctapi, kt);
                    await ctapi.GetWireguardInformation(sessionId);
                    kt.wireguardInfos = Read<CTAPIGetWireguardInformationResponse>(ctapi, kt);
                    // configuration stays null on a terminal with a single WireGuard configuration.
                    await ctapi.GetMultiWireguardConfiguration(sessionId);
                    kt.multiWireguardConfigs = Read<CTAPIMultiWireguardConfigurationResponse>(ctapi, kt)?.configuration;
                    // The page pings the last target again, at first the last connector address.
                    await ctapi.GetPingStatus(sessionId, null);
                    kt.pingstatus = Read<CTAPIGetPingStatusResponse>(ctapi, kt) ?? new CTAPIGetPingStatusResponse();
                    kt.pingstatus.lastIp ??= kt.lastSicctPeerIp;
                }
                await ctapi.Logout(sessionId);
            }
            catch (Exception ex)
            {
                kt.errormessage = ex.Message;
            }
            return kt;
        }

        /// <summary>
        /// The payload of the last answer, or null with its error in kt.errormessage.
        /// </summary>
        private static T Read<T>(CherryCTAPIBibliothek ctapi, KartenterminalAttributes kt) where T : class
        {
            string error = Error(ctapi);
            if (error != null)
            {
                kt.errormessage = error;
                return null;
            }
            return Payload<T>(ctapi);
        }

        /// <summary>
        /// Device status without login, so it also probes hosts that have no stored credentials
        /// yet (network scan). Never null and never throws; errors go to error of the result.
        /// </summary>
        public static async Task<CTAPIGetDeviceStatusResponse> getDeviceStatus(string ipAddress, int timeout)
        {
            CTAPIGetDeviceStatusResponse status = new CTAPIGetDeviceStatusResponse();
            try
            {
                CherryCTAPIBibliothek ctapi = new CherryCTAPIBibliothek();
                await ctapi.CreateClient("wss://" + ipAddress + ":443", timeout, "cobra");
                await ctapi.GetDeviceStatus(null);
                status.error = Error(ctapi);
                if (status.error == null)
                {
                    status = Payload<CTAPIGetDeviceStatusResponse>(ctapi);
                    status.multiWireguardStatus ??= new List<string>();
                }
                await ctapi.Logout(null);
            }
            catch (Exception ex)
            {
                status.error = ex.Message;
            }
            return status;
        }

        /// <summary>
        /// Device information within one login. Never null; errors go to error of the result.
        /// </summary>
        public static async Task<CTAPIDeviceInformationResponse> getDeviceShortInfo(string ipAddress, string Devicename)
        {
            return await Get<CTAPIDeviceInformationResponse>(ipAddress, Devicename, (ctapi, sessionId) => ctapi.GetDeviceInformation(sessionId))
                ?? new CTAPIDeviceInformationResponse { error = getErrorMessage() };
        }

        /// <summary>
        /// Formats the idle text for the terminal list: a line break after the first 23
        /// characters, or appended if the text is shorter. Null stays null (not read).
        /// </summary>
        public static string setIdleCr(string idle)
        {
            if (idle == null)
            {
                return null;
            }
            string br = "<br />";
            return idle.Length > 23 ? idle.Substring(0, 23) + br + idle.Substring(23) : idle + br;
        }

        /// <summary>
        /// NTP configuration, null on failure.
        /// </summary>
        public static async Task<CTAPIGetNtpConfigurationResponse> GetNTPConfiguration(string ipAddress, string Devicename)
        {
            return await Get<CTAPIGetNtpConfigurationResponse>(ipAddress, Devicename, (ctapi, sessionId) => ctapi.GetNtpConfiguration(sessionId));
        }

        /// <summary>
        /// WireGuard information, null on failure.
        /// </summary>
        public static async Task<CTAPIGetWireguardInformationResponse> GetWireguardInfo(string ipAddress, string Devicename)
        {
            return await Get<CTAPIGetWireguardInformationResponse>(ipAddress, Devicename, (ctapi, sessionId) => ctapi.GetWireguardInformation(sessionId));
        }

        /// <summary>
        /// Pings targetIp from the terminal and waits (up to 10 s) for the result. Returns the
        /// result text, or the error text; never throws.
        /// </summary>
        public static async Task<string> GetPingStatus(string ipAddress, string Devicename, string targetIp)
        {
            string result = null;
            await Session(ipAddress, Devicename, async (ctapi, sessionId) =>
            {
                await ctapi.TriggerPing(sessionId, targetIp);
                if (!Ok(ctapi))
                {
                    return false;
                }
                int sequenceNumber = Payload<CTAPITriggerPingResponse>(ctapi).sequenceNumber;
                for (int i = 0; i < 20; i++)
                {
                    await ctapi.GetPingStatus(sessionId, sequenceNumber);
                    if (!Ok(ctapi))
                    {
                        return false;
                    }
                    CTAPIGetPingStatusResponse status = Payload<CTAPIGetPingStatusResponse>(ctapi);
                    if (status.status != "running")
                    {
                        result = status.pingResult;
                        return true;
                    }
                    await Task.Delay(500);
                }
                _errormessage = "Wartezeit wurde überschritten!";
                return false;
            });
            return result ?? getErrorMessage();
        }

        /// <summary>
        /// Starts a firmware update from a URL.
        /// </summary>
        public static async Task<bool> InitiateUpdate(string ipAddress, string Devicename, string updateUrl)
        {
            return await Session(ipAddress, Devicename, async (ctapi, sessionId) =>
            {
                await ctapi.InitiateFwUpdate(sessionId, updateUrl);
                return Ok(ctapi);
            });
        }

        /// <summary>
        /// Sends a firmware file in one message and starts the update.
        /// </summary>
        public static async Task<bool> ImportUpdateFile(string ipAddress, string Devicename, byte[] fileBytes)
        {
            return await Session(ipAddress, Devicename, async (ctapi, sessionId) =>
            {
                await ctapi.InitiateFwUpdateFromFile(sessionId, fileBytes);
                return Ok(ctapi);
            });
        }

        /// <summary>
        /// The update state as the terminal reports it, null on failure.
        /// </summary>
        public static async Task<string> GetUpdateStatus(string ipAddress, string Devicename)
        {
            return (await Get<CTAPIGetFwUpdateStateResponse>(ipAddress, Devicename, (ctapi, sessionId) => ctapi.GetFwUpdateState(sessionId)))?.state;
        }

        /// <summary>
        /// Sets device name with idle text, kiosk mode and (if given) the environment.
        /// </summary>
        public static async Task<bool> SetConfig(string ipAddress, string Devicename, string newDeviceName, string idleScreenMessage, bool kioskMode, string environment)
        {
            return await Session(ipAddress, Devicename, async (ctapi, sessionId) =>
            {
                await ctapi.SetDeviceName(sessionId, newDeviceName, idleScreenMessage);
                if (!Ok(ctapi))
                {
                    return false;
                }
                await ctapi.SetKioskMode(sessionId, kioskMode);
                if (!Ok(ctapi))
                {
                    return false;
                }
                if (environment != null)
                {
                    await ctapi.SetEnvironment(sessionId, environment);
                    return Ok(ctapi);
                }
                return true;
            });
        }

        /// <summary>
        /// Sets the network configuration of the interface; the connection uses the old address.
        /// </summary>
        public static async Task<bool> SetNetworkConfig(string ipAddress, string Devicename, string activeInterface, string newIpAddress, string networkMode, string ipNetmask, string dns1, string dns2, string gateway)
        {
            return await Session(ipAddress, Devicename, async (ctapi, sessionId) =>
            {
                await ctapi.SetNetworkConfiguration(sessionId, new CTAPINetworkConfigurationRequest
                {
                    activeInterface = activeInterface,
                    networkMode = networkMode,
                    ipAddress = newIpAddress,
                    ipNetmask = ipNetmask,
                    dns1 = dns1,
                    dns2 = dns2,
                    gateway = gateway
                });
                return Ok(ctapi);
            });
        }

        /// <summary>
        /// Sets the service announcement and, if given, the SICCT sign-off timeout.
        /// </summary>
        public static async Task<bool> SetAnnouncementAndSignoff(string ipAddress, string Devicename, bool active, int interval, bool unicast, int unicastPort, string unicastIp, int? terminalSignOffTimeout)
        {
            return await Session(ipAddress, Devicename, async (ctapi, sessionId) =>
            {
                await ctapi.SetServiceAnnouncement(sessionId, new CTAPIServiceAnnouncement
                {
                    active = active ? "on" : "off",
                    interval = interval,
                    unicast = unicast ? "on" : "off",
                    unicastPort = unicastPort,
                    unicastIp = unicastIp
                });
                if (!Ok(ctapi))
                {
                    return false;
                }
                if (terminalSignOffTimeout != null)
                {
                    await ctapi.SetTerminalSignOff(sessionId, terminalSignOffTimeout.Value);
                    return Ok(ctapi);
                }
                return true;
            });
        }

        /// <summary>
        /// Sets the four remote PIN slots (one character each, "0", "1" or "2") and the remote
        /// pairing switch.
        /// </summary>
        public static async Task<bool> SetRemote(string ipAddress, string Devicename, string remotePin, bool remotePairing)
        {
            return await Session(ipAddress, Devicename, async (ctapi, sessionId) =>
            {
                await ctapi.SetRemotePin(sessionId, new CTAPISetRemotePinRequest
                {
                    remotepin1 = remotePin.Substring(0, 1),
                    remotepin2 = remotePin.Substring(1, 1),
                    remotepin3 = remotePin.Substring(2, 1),
                    remotepin4 = remotePin.Substring(3, 1)
                });
                if (!Ok(ctapi))
                {
                    return false;
                }
                await ctapi.SetRemotePairing(sessionId, remotePairing);
                return Ok(ctapi);
            });
        }

        /// <summary>
        /// Sets brightness, screen timeout (seconds), touch sound and PIN entry mode.
        /// </summary>
        public static async Task<bool> SetScreenParameter(string ipAddress, string Devicename, int brightness, int timeout, string touchSound, string pinEntryMode)
        {
            return await Session(ipAddress, Devicename, async (ctapi, sessionId) =>
            {
                await ctapi.SetDisplaySettings(sessionId, new CTAPISetDisplaySettingsRequest { brightness = brightness, timeout = timeout, touchSound = touchSound });
                if (!Ok(ctapi))
                {
                    return false;
                }
                await ctapi.SetPinEntry(sessionId, pinEntryMode);
                return Ok(ctapi);
            });
        }

        /// <summary>
        /// Sets the single WireGuard configuration. The keys are sent first, and only when the
        /// caller shows them (null = not shown, leave them; "" = clear).
        /// </summary>
        public static async Task<bool> SetVPNConfiguration(string ipAddress, string Devicename, bool wireguardActive, string peerAddress, string peerPublicKey, string allowedIps, string clientIp, string dnsIps, int persistentKeepaliveInterval, int mtuSize, string peerPresharedKey, string clientPrivateKey)
        {
            return await Session(ipAddress, Devicename, async (ctapi, sessionId) =>
            {
                if (peerPresharedKey != null || clientPrivateKey != null)
                {
                    await ctapi.SetWireguardConfiguration(sessionId, new CTAPISetWireguardConfigurationRequest { peerPresharedKey = peerPresharedKey, clientPrivateKey = clientPrivateKey });
                    if (!Ok(ctapi))
                    {
                        return false;
                    }
                }
                await ctapi.SetVpnConfiguration(sessionId, new CTAPISetVpnConfigurationRequest
                {
                    useVpn = wireguardActive ? "wireguard" : "off",
                    wireguardPeerAddress = peerAddress,
                    wireguardPeerPublicKey = peerPublicKey,
                    wireguardAllowedIps = allowedIps,
                    wireguardClientIp = clientIp,
                    wireguardDnsIps = dnsIps,
                    wireguardPersistentKeepaliveInterval = persistentKeepaliveInterval,
                    wireguardMtuSize = mtuSize
                });
                return Ok(ctapi);
            });
        }

        /// <summary>
        /// Sends a VPN configuration request as it is (VPN mode and interface switches).
        /// </summary>
        public static async Task<bool> SetVPNConfiguration(string ipAddress, string Devicename, CTAPISetVpnConfigurationRequest request)
        {
            return await Session(ipAddress, Devicename, async (ctapi, sessionId) =>
            {
                await ctapi.SetVpnConfiguration(sessionId, request);
                return Ok(ctapi);
            });
        }

        /// <summary>
        /// Stores the WireGuard configurations by index; an empty config clears its slot.
        /// </summary>
        public static async Task<bool> SetMultiWireguardConfiguration(string ipAddress, string Devicename, List<CTAPIMultiWireguardConfiguration> configurations)
        {
            return await Session(ipAddress, Devicename, async (ctapi, sessionId) =>
            {
                await ctapi.SetMultiWireguardConfiguration(sessionId, configurations);
                return Ok(ctapi);
            });
        }

        /// <summary>
        /// Sets the NTP configuration (active "on"/"off").
        /// </summary>
        public static async Task<bool> SetNTPConfiguration(string ipAddress, string Devicename, string active, string serverList, int minPollInterval, int maxPollInterval)
        {
            return await Session(ipAddress, Devicename, async (ctapi, sessionId) =>
            {
                await ctapi.SetNtpConfiguration(sessionId, new CTAPISetNtpConfigurationRequest { active = active, serverList = serverList, minPollInterval = minPollInterval, maxPollInterval = maxPollInterval });
                return Ok(ctapi);
            });
        }

        /// <summary>
        /// Deletes one key of a pairing block and returns the pairing information read afterwards
        /// in the same session. Returns null when the delete or the re-read fails.
        /// </summary>
        public static async Task<CTAPIPairingInformationResponse> DeletePairingKey(string ipAddress, string Devicename, int blockId, int keyId)
        {
            CTAPIPairingInformationResponse pairing = null;
            await Session(ipAddress, Devicename, async (ctapi, sessionId) =>
            {
                await ctapi.DeletePairingKey(sessionId, blockId, keyId);
                if (Ok(ctapi))
                {
                    pairing = await ReadPairing(ctapi, sessionId);
                }
                return pairing != null;
            });
            return pairing;
        }

        /// <summary>
        /// Deletes one pairing block or, with blockId 0, every block in use at that moment, and
        /// returns the pairing information read afterwards. Null on failure.
        /// </summary>
        public static async Task<CTAPIPairingInformationResponse> DeletePairingBlock(string ipAddress, string Devicename, int blockId)
        {
            CTAPIPairingInformationResponse pairing = null;
            await Session(ipAddress, Devicename, async (ctapi, sessionId) =>
            {
                List<int> blockIds = new List<int> { blockId };
                if (blockId == 0)
                {
                    CTAPIPairingBlocks blocks = (await ReadPairing(ctapi, sessionId))?.pairingBlocks;
                    if (blocks == null)
                    {
                        return false;
                    }
                    blockIds = new[] { blocks.pairingBlock1, blocks.pairingBlock2, blocks.pairingBlock3 }
                        .Select((block, i) => block?.isUsed == true ? i + 1 : 0).Where(id => id > 0).ToList();
                }
                foreach (int id in blockIds)
                {
                    await ctapi.DeletePairingBlock(sessionId, id);
                    if (!Ok(ctapi))
                    {
                        return false;
                    }
                }
                pairing = await ReadPairing(ctapi, sessionId);
                return pairing != null;
            });
            return pairing;
        }

        private static async Task<CTAPIPairingInformationResponse> ReadPairing(CherryCTAPIBibliothek ctapi, string sessionId)
        {
            await ctapi.GetPairingInformation(sessionId);
            return Ok(ctapi) ? Payload<CTAPIPairingInformationResponse>(ctapi) : null;
        }

        /// <summary>
        /// Factory reset, authorised with the stored admin password.
        /// </summary>
        public static async Task<bool> SetFactoryResetKT(string ipAddress, string Devicename)
        {
            return await Session(ipAddress, Devicename, async (ctapi, sessionId) =>
            {
                await ctapi.FactoryReset(sessionId, Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                return Ok(ctapi);
            });
        }

        /// <summary>
        /// Reboot, authorised with the stored admin password.
        /// </summary>
        public static async Task<bool> SetRebootKT(string ipAddress, string Devicename)
        {
            return await Session(ipAddress, Devicename, async (ctapi, sessionId) =>
            {
                await ctapi.Reboot(sessionId, Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                return Ok(ctapi);
            });
        }

        /// <summary>
        /// Changes the admin password on the terminal and then in the stored parameters. A null or
        /// empty new password is rejected before any connection is made.
        /// </summary>
        public static async Task<bool> SetPassword(string ipAddress, string Devicename, string newpassword)
        {
            if (string.IsNullOrEmpty(newpassword))
            {
                _errormessage = "Bitte geben Sie das Admin-Passwort ein.";
                return false;
            }
            return await Session(ipAddress, Devicename, async (ctapi, sessionId) =>
            {
                await ctapi.SetLoginCredentials(sessionId, Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"), newpassword);
                if (!Ok(ctapi))
                {
                    return false;
                }
                // Stored only after the terminal confirmed the change.
                Parameter.setParameter("CardTerminal_" + Devicename + "_Password", newpassword, "Administrationspasswort für " + Devicename, false, true);
                return true;
            });
        }
    }
}
