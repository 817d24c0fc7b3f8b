/*
 * Finds card terminals on a subnet, keeps them in one shared static list, and lets callers read
 * and update their idle text, version, NTP and WireGuard state. CardTerminalList pings the
 * addresses in blocks, and tryBoardingKT then identifies the terminals that answered, first by UDP
 * unicasts and then by per-vendor device APIs. The get*List methods query only licenced entries
 * whose field is still unset, and the matching reset* methods clear that field so the next query
 * asks the device again. The new* methods change only the cached entries. Errors are swallowed
 * into one message slot that getErrorMessage reads and clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using BRIRENEX.APP.Data;
using BRIRENEX.APP.Models;
using BRIRENEX.APP.CTAPIBibliothek;

namespace BRIRENEX.APP.Services;

/// <summary>
/// Every member is static, so all callers in the process share one terminal list and one error
/// slot.
/// </summary>
public  static class Boarding
{
    /// <summary>
    /// Cache of identified terminals. It is filled by CardTerminalList, replaced by
    /// sortCardTerminalList and emptied by DeleteCardTerminalList. An empty list is what triggers a
    /// new scan.
    /// </summary>
    private static List<CardterminalBCResponse> _ctIpaddresses = new List<CardterminalBCResponse>();
    /// <summary>
    /// Holds one slot, so only one CardTerminalList call can be inside the scan section at a time.
    /// </summary>
    private static SemaphoreSlim _semaphoreUDP = new SemaphoreSlim(1);
    /// <summary>
    /// Holds the message of the most recent caught exception. A later failure overwrites an earlier
    /// one that was never read.
    /// </summary>
    private static string _errormessage;

    /// <summary>
    /// Makes sure each discovered terminal name has its own admin user and password parameters.
    /// Values already stored for a name are kept. Missing ones are copied from the standard
    /// parameters. CardTerminalList calls storeAllParameter afterwards to write them out.
    /// </summary>
    private static void setParameter(string deviceName)
    {
        string TerminalAdminUser = Parameter.getParameter($"CardTerminal_{deviceName}_User");
        if (TerminalAdminUser == null)
        {
            TerminalAdminUser = Parameter.getParameter($"CardTerminalStandardAdminUser");
            Parameter.setParameter($"CardTerminal_{deviceName}_User", TerminalAdminUser, $"Administrationsbenutzer für { deviceName}", false, false);
        }
        string TerminalAdminPW = Parameter.getParameter($"CardTerminal_{deviceName}_Password");
        if (TerminalAdminPW == null)
        {
            TerminalAdminPW = Parameter.getParameter($"CardTerminalStandardPassword");
            Parameter.setParameter($"CardTerminal_{deviceName}_Password", TerminalAdminPW, $"Administrationspasswort für { deviceName}", false, false);
        }
    }


    /// <summary>
    /// Reads and then clears the stored message, so a second call returns null until a new error is
    /// caught.
    /// </summary>
    public static string getErrorMessage()
    {
        string errormsg = _errormessage;
        _errormessage = null;
        return errormsg;
    }

   





    /// <summary>
    /// Removes colons and splits the text into blocks of blocklen characters. A space follows each
    /// block, and "&lt;br&gt; " follows every anzBloeckeProZeile-th block instead. The last piece
    /// is appended bare and may be shorter. With 40 characters and the defaults, the blocks are 16
    /// chars + " ", then 16 + "&lt;br&gt; ", then the last 8. An empty input gives
    /// "&lt;samp&gt;&lt;/samp&gt;".
    /// </summary>
    public static string block(string instr,int blocklen = 16,int anzBloeckeProZeile = 2)
    {
        int cut = 0;
        int blockcount = 1;
        string msg = "";
        instr = instr.Replace(":", "");
        while (cut < instr.Length)
        {
            if ((cut + blocklen) < instr.Length)
            {
                // Integer division, so blockcount equals anzBloeckeProZeile * z exactly when
                // blockcount is a multiple of anzBloeckeProZeile.
                int z = (blockcount / anzBloeckeProZeile);
                if (blockcount == (anzBloeckeProZeile * z))
                {
                    msg += instr.Substring(cut, blocklen) + "<br> ";
                }
                else
                msg += instr.Substring(cut, blocklen) + " ";
            }else
            {
                msg += instr.Substring(cut);
            }
            cut += blocklen;
            blockcount++;
        }
        return $"<samp>{msg}</samp>";
    }

    /// <summary>
    /// Finds the first cached entry that matches both the old IP and the old name. Null arguments
    /// leave their fields as they are, and nothing happens if no entry matches.
    /// </summary>
    public static void changeAttributes(string oldIpAddress,string oldDeviceName,string ? idle = null,string ? newIpAddress =null,string ? newDeviceName = null )
    {
        var ki = _ctIpaddresses.Where(kt => kt.ipAddress == oldIpAddress).Where(kt => (kt.sicctTerminalname == oldDeviceName)).FirstOrDefault();
        if (ki != null)
        {
            if(idle !=null)
                ki.idle = idle;
            if (newIpAddress != null)
                ki.ipAddress = newIpAddress;

            if (newDeviceName != null)
                ki.sicctTerminalname = newDeviceName;
        }
    }

        /// <summary>
        /// Identifies terminals among the hosts that answered a ping, in two rounds. First, UDP
        /// unicasts are sent to every host while a listener collects replies until
        /// StopUdpListener(timeout) returns them. Second, each host with no kept UDP reply is
        /// probed through the Cherry API, then through the Orga API. In both rounds, at most
        /// unicastQueue tasks are started before the method waits for the whole batch.
        /// </summary>
        private static async Task<List<CardterminalBCResponse>> tryBoardingKT(List<PingReply> ReplyList,
                                                                      int unicastQueue,
                                                                      IPAddress myIpAddress,
                                                                      int myPort,
                                                                      int kttcpport,
                                                                      int timeout,
                                                                      int apitimeout)
    {

        List<CardterminalBCResponse> CardterminalBCResponses = new List<CardterminalBCResponse>();
        // The listener is given the pinged addresses before any unicast goes out, so replies that
        // arrive early are not missed.
        List<string> foundIPAddresses = ReplyList.Select(ip => ip.Address.ToString()).ToList();

        List<Task> tasks = new List<Task>();
        CTBroadcasting.Open(myPort);
        // The port is closed even when a send or the listener stop throws, so the next block can
        // open it again.
        try
        {
            CTBroadcasting.StartUdpListener(foundIPAddresses);

            foreach (var theIPAddress in ReplyList)
            {
                void tryBoardingTask()
                {
                    // Each unicast tells the terminal this host's address and port, so the answer
                    // comes back to the listener opened on myPort.
                    CTBroadcasting.SendUniCast(myIpAddress, myPort, theIPAddress.Address.ToString(), kttcpport, timeout);
                }
                Task tsk = Task.Run(tryBoardingTask);
                tasks.Add(tsk);
                if (tasks.Count >= unicastQueue)
                {
                    await Task.WhenAll(tasks.ToArray());
                    tasks.Clear();
                }
            }

            await Task.WhenAll(tasks.ToArray());
            tasks.Clear();
            CardterminalBCResponses.AddRange(await CTBroadcasting.StopUdpListener(timeout));
        }
        finally
        {
            CTBroadcasting.Close();
        }

        foreach (var serviceDevice in CardterminalBCResponses)
        {
            // The vendor is derived from the MAC address. Replies whose MAC maps to the unknown
            // provider are dropped on the next line, and those hosts are then probed again through
            // the vendor APIs.
            serviceDevice.device = MACAddress.GetProviderFromMac(serviceDevice.macAddress);
        }

        CardterminalBCResponses.RemoveAll(a => a.device == MACAddress.getProviderUnknown());

        // Only addresses that survived the vendor filter count as found. Every other pinged host
        // goes through the API round.
        foundIPAddresses = CardterminalBCResponses.Select(ip => ip.ipAddress).ToList();
       
        foreach (var theIPAddress in ReplyList.Where(ip=>!foundIPAddresses.Contains(ip.Address.ToString())))
        {
            async Task tryBoardingTask()
            {
                // A Cherry answer counts only when it carries an IP address and no error.
                // Otherwise the Orga UDP-info call is tried with the "anonymous" user and an empty
                // password.
                CTAPIGetDeviceStatusResponse GetDeviceStatusResponse = await CherryKTAttributes.getDeviceStatus(theIPAddress.Address.ToString(),apitimeout);
                if ((GetDeviceStatusResponse.ipAddress != null) && (GetDeviceStatusResponse.error == null))
                {
                    // The probes run on several pool threads at once, so the list is locked for
                    // each Add.
                    lock (CardterminalBCResponses) CardterminalBCResponses.Add(
                        new CardterminalBCResponse() { 
                            ipAddress = theIPAddress.Address.ToString(), 
                            macAddress = GetDeviceStatusResponse.macAddress, 
                            sicctTerminalname = GetDeviceStatusResponse.deviceName,
                            tcpPort  = kttcpport,
                            device = MACAddress.getProviderCherry()
                        }
                        );
                }
                else
                {
                    OrgaCTAPIDevicePropertyList orgaGetDeviceResponse = await OrgaKTAttributes.getUdpInfo(theIPAddress.Address.ToString(), "anonymous", "",apitimeout);
                    if (orgaGetDeviceResponse.errormessage == null)
                    {
                        lock (CardterminalBCResponses) CardterminalBCResponses.Add(
                            new CardterminalBCResponse()
                            {
                                ipAddress = theIPAddress.Address.ToString(),
                                macAddress = orgaGetDeviceResponse.net_lan_macAddr.ToUpper(),
                                sicctTerminalname = orgaGetDeviceResponse.sys_terminalName,
                                tcpPort = orgaGetDeviceResponse.sicct_udpPort,
                                activeInterface = "ethernet",
                                version = $"{orgaGetDeviceResponse.sys_firmwareVersion}:{orgaGetDeviceResponse.vendor_hardwareVersion}",
                                device = MACAddress.getProviderWorldline()
                            }
                            );
                    }
                }
            }
            Task tsk = Task.Run(tryBoardingTask);
            tasks.Add(tsk);
            if (tasks.Count >= unicastQueue)
            {
                await Task.WhenAll(tasks.ToArray());
                tasks.Clear();
            }
        }

        // Waits for the last, partial batch so that every probe has added its entry before the
        // list is returned.
        await Task.WhenAll(tasks.ToArray());
        tasks.Clear();

        return CardterminalBCResponses;
    }

    /// <summary>
    /// The timeout applies to both the UDP listener and the API probes. When maxLicenceAnzahl is
    /// null, no entry is marked licenced here.
    /// </summary>
    public static async Task<List<CardterminalBCResponse>> CardTerminalList(string subnet,int? maxLicenceAnzahl = null ,int timeout=2000)
    {
        // Serializes scans so two callers never probe the network at once. A scan runs only while
        // the cached list is empty. Otherwise the cached list is returned unchanged, so
        // DeleteCardTerminalList() must run first to force a rescan. The inner catch ensures
        // Release is reached.
        // Waits without blocking the calling thread, so a second scan started from the UI
        // thread can't hold up the continuations of the first.
        await _semaphoreUDP.WaitAsync();
        if (!_ctIpaddresses.Any())
        {
            try
            {
                // If the subnet yields no addresses, the scan is skipped and the list stays empty,
                // so the next call scans again.
                List<IPAddress> theListofIPs = Network.getIpList(subnet);
                if (theListofIPs.Count > 0)
                {
                    // 4742 is the port sent to each terminal. The same value is used for the local
                    // listener port unless the CurrentStandardOwnPort parameter holds a valid
                    // integer.
                    int kttcpport = 4742;
                    IPAddress myIpAddress = Network.GetOwnIpAddress(theListofIPs);
                    int myPort = 4742;

                    string ownPortStr = Parameter.getParameter("CurrentStandardOwnPort");
                    if(ownPortStr != null)
                    {
                        if(int.TryParse(ownPortStr,out int tmp ))
                        {
                            myPort = tmp;
                        }
                    }

                    int queueUnicasts = 10;
                    int udptimeout = timeout;
                    int apitimeout = timeout;
                    int subnetPartCount = 256;
                    // The address list is probed in blocks of 256. For example, 1024 addresses
                    // give 4 blocks, each pinged with up to 256 requests in flight and a 500 ms
                    // timeout; a rest of fewer than 256 addresses makes one more block.
                    int subnetsParts = (theListofIPs.Count + subnetPartCount - 1)/subnetPartCount;
                   for(int i=0;i<subnetsParts;i++)
                    {
                        List<PingReply> ReplyList = await Network.PingAsync(theListofIPs.Skip(i*subnetPartCount).Take(subnetPartCount).ToList(), subnetPartCount, 500);
                        if (ReplyList.Count > 0)
                        {
                            try
                            {
                                // A failure while identifying one block is swallowed, so terminals
                                // from that block are not added but later blocks are still
                                // scanned. Parameters are stored once per block, after each name
                                // has been seeded.
                                List<CardterminalBCResponse> cardterminals = await tryBoardingKT(ReplyList, queueUnicasts, myIpAddress, myPort, kttcpport, udptimeout, apitimeout);
                                _ctIpaddresses.AddRange(cardterminals);
                                foreach (var ct in cardterminals)
                                {
                                    setParameter(ct.sicctTerminalname);
                                }
                                Data.Parameter.storeAllParameter();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }

                // The first maxLicenceAnzahl entries in list order are marked licenced. For
                // example, 5 terminals and a limit of 3 license the first three, while a limit of
                // 10 licenses all five. Only licenced entries are touched by the get*, reset* and
                // new* methods.
                if (maxLicenceAnzahl != null)
                {
                    for (int i = 0; i < maxLicenceAnzahl && i < _ctIpaddresses.Count; i++)
                    {
                        _ctIpaddresses[i].licenced = true;
                    }
                }

            }
            catch (Exception ex)
            {
                _errormessage = ex.GetBaseException().Message;
            }
        }
        _semaphoreUDP.Release();
        return _ctIpaddresses;
    }


    /// <summary>
    /// Fetches idle-screen text for licenced entries whose idle field is null or "???". One pool
    /// task runs per entry, and Task.WaitAll blocks the calling thread until all of them finish. An
    /// exception from any task arrives as an AggregateException, and only its innermost message is
    /// kept. Entries are changed in place in the shared list.
    /// </summary>
    public static async Task<List<CardterminalBCResponse>> getIdleList()
    {
        if (_ctIpaddresses.Any())
        {
            try
            {

                List<Task> tasks = new List<Task>();
                foreach (var addr in _ctIpaddresses.Where(a => a.licenced).Where(a => a.idle == null || a.idle == "???"))
                {
                    Task tsk = Task.Run(async () =>
                    {
                        if(addr.device == MACAddress.getProviderCherry())
                        {
                            CTAPIDeviceInformationResponse response = await CherryKTAttributes.getDeviceShortInfo(addr.ipAddress, addr.sicctTerminalname);
                            if (response.error == null)
                            {
                                // Cherry entries also record whether a peer IP is set, as
                                // conConnected, and the serial number. These are only updated when
                                // the response has no error.
                                addr.idle = CherryKTAttributes.setIdleCr(response.idleScreenMessage);
                                addr.conConnected = (response.sicctPeerIp != null && response.sicctPeerIp.Length > 0);
                                addr.serialnumber = response.deviceSerialNumber;
                            }
                        }else if (addr.device == MACAddress.getProviderWorldline())
                        {
                            addr.idle = await OrgaKTAttributes.GetIdleScreen(addr.ipAddress, addr.sicctTerminalname, false);
                        }

                        // "???" marks a failed read and keeps the entry in the filter above, so
                        // the next call tries it again.
                        if (addr.idle == null)
                            addr.idle = "???";
                    });
                    tasks.Add(tsk);
                }
                Task.WaitAll(tasks.ToArray());
             }
            catch (Exception ex)
            {
                _errormessage = ex.GetBaseException().Message;
            }
        }
        return _ctIpaddresses;
    }


    /// <summary>
    /// Fetches firmware and hardware versions for licenced entries whose version is still null.
    /// Once a version is set, it is not read again. Like getIdleList, it waits with Task.WaitAll
    /// and keeps only the innermost exception message.
    /// </summary>
    public static async Task<List<CardterminalBCResponse>> getVersionList()
    {
        if (_ctIpaddresses.Any())
        {
            try
            {

                List<Task> tasks = new List<Task>();
                foreach (var addr in _ctIpaddresses.Where(a => a.licenced).Where(a => a.version == null))
                {
                    Task tsk = Task.Run(async () =>
                    {
                        if (addr.device == MACAddress.getProviderCherry())
                        {
                            CTAPIDeviceInformationResponse response = await CherryKTAttributes.getDeviceShortInfo(addr.ipAddress, addr.sicctTerminalname);
                            if (response.error == null)
                            {
                                // Only the part of hwVersion before the first ';' is kept. For
                                // example, fwVersion "2.1" with hwVersion "B;rev3" gives "2.1:B".
                                addr.version = $"{response.fwVersion}:{response.hwVersion.Split(';')[0]}";
                                addr.activeInterface = response.activeInterface;
                                addr.serialnumber = response.deviceSerialNumber;
                            }
                        }
                        else if (addr.device == MACAddress.getProviderWorldline())
                        {
                            // The Worldline query uses a fixed 5000 ms timeout instead of the scan
                            // timeout.
                            OrgaCTAPIDevicePropertyList response = await OrgaKTAttributes.getDeviceInfo(addr.ipAddress, addr.sicctTerminalname, 5000);
                            if (response.errormessage == null)
                            {
                                addr.version = $"{response.sys_firmwareVersion}:{response.vendor_hardwareVersion}";
                                addr.activeInterface = "ethernet";
                                addr.serialnumber = response.vendor_serialNumber;
                            }
                        }
                    });
                    tasks.Add(tsk);
                }
                Task.WaitAll(tasks.ToArray());
            }
            catch (Exception ex)
            {
                _errormessage = ex.GetBaseException().Message;
            }
        }
        return _ctIpaddresses;
    }

    /// <summary>
    /// Clears the idle text of licenced entries, so the next getIdleList call reads every licenced
    /// terminal again.
    /// </summary>
    public static void resetIdleList()
    {
        if (_ctIpaddresses.Any())
        {
            try
            {
                foreach (var addr in _ctIpaddresses.Where(a => a.licenced).Where(a => a.idle !=null))
                {
                    addr.idle = null;
                }
            }
            catch (Exception ex)
            {
                _errormessage = ex.GetBaseException().Message;
            }
        }
    }
    /// <summary>
    /// Reads NTP state only for licenced entries still marked inactive. An entry that is once set
    /// to true is skipped until resetNtpList. For Cherry terminals, a null response leaves the flag
    /// unchanged, and only the value "on" counts as active.
    /// </summary>
    public static async Task<List<CardterminalBCResponse>> getNtpList()
    {
        if (_ctIpaddresses.Any())
        {
            try
            {

                List<Task> tasks = new List<Task>();
                foreach (var addr in _ctIpaddresses.Where(a => a.licenced).Where(a => a.ntpActive == false))
                {
                    Task tsk = Task.Run(async () =>
                    {
                        if (addr.device == MACAddress.getProviderCherry())
                        {
                            CTAPIGetNtpConfigurationResponse response = await CherryKTAttributes.GetNTPConfiguration(addr.ipAddress, addr.sicctTerminalname);
                            if (response != null)
                            {
                                addr.ntpActive = (response.active == "on");
                            }
                        }
                        else if (addr.device == MACAddress.getProviderWorldline())
                        {
                            addr.ntpActive = await OrgaKTAttributes.GetNTPParameter(addr.ipAddress, addr.sicctTerminalname);
                        }
                    });
                    tasks.Add(tsk);
                }
                Task.WaitAll(tasks.ToArray());
            }
            catch (Exception ex)
            {
                _errormessage = ex.GetBaseException().Message;
            }
        }
        return _ctIpaddresses;
    }

    /// <summary>
    /// Sets ntpActive back to false on licenced entries, so the next getNtpList call asks every
    /// licenced terminal again.
    /// </summary>
    public static void resetNtpList()
    {
        if (_ctIpaddresses.Any())
        {
            try
            {
                foreach (var addr in _ctIpaddresses.Where(a => a.licenced).Where(a => a.ntpActive ==  true))
                {
                     addr.ntpActive = false;
                }
            }
            catch (Exception ex)
            {
                _errormessage = ex.GetBaseException().Message;
            }
        }
    }

    /// <summary>
    /// Reads WireGuard state for licenced entries still marked inactive. Only Cherry terminals are
    /// queried, and Worldline entries keep their current flag. A Cherry status counts as active
    /// only when it is "up".
    /// </summary>
    public static async Task<List<CardterminalBCResponse>> getVpnList()
    {
        if (_ctIpaddresses.Any())
        {
            try
            {

                List<Task> tasks = new List<Task>();
                foreach (var addr in _ctIpaddresses.Where(a => a.licenced).Where(a => a.wgActive == false))
                {
                    Task tsk = Task.Run(async () =>
                    {
                        if (addr.device == MACAddress.getProviderCherry())
                        {
                            CTAPIGetWireguardInformationResponse response = await CherryKTAttributes.GetWireguardInfo(addr.ipAddress, addr.sicctTerminalname);
                            if (response != null)
                            {
                                addr.wgActive = (response.status == "up");
                            }
                        }else if(addr.device == MACAddress.getProviderWorldline())
                        {

                        }
                     });
                    tasks.Add(tsk);
                }
                Task.WaitAll(tasks.ToArray());
            }
            catch (Exception ex)
            {
                _errormessage = ex.GetBaseException().Message;
            }
        }
        return _ctIpaddresses;
    }

    /// <summary>
    /// Sets wgActive back to false on licenced entries, so the next getVpnList call queries them
    /// again.
    /// </summary>
    public static void resetVpnList()
    {
        if (_ctIpaddresses.Any())
        {
            try
            {
                foreach (var addr in _ctIpaddresses.Where(a => a.licenced).Where(a => a.wgActive))
                {
                    addr.wgActive = false;
                }
            }
            catch (Exception ex)
            {
                _errormessage = ex.GetBaseException().Message;
            }
        }
    }

    
    /// <summary>
    /// Changes only the cached entry, the first licenced one with this IP. The idle text is
    /// formatted by the vendor's setIdleCr, and the Worldline version also takes the current
    /// ntpActive flag. For other vendors, only the name changes.
    /// </summary>
    public static async void newConfig(string IpAddress,string newdeviceName , string idleScreenMessage)
    {
        if (_ctIpaddresses.Any())
        {
            var addr = _ctIpaddresses.Where(a => a.licenced).Where(a => a.ipAddress == IpAddress).FirstOrDefault();
            if (addr != null)
            {
                if (addr.device == MACAddress.getProviderCherry())
                {
                    addr.idle = CherryKTAttributes.setIdleCr(idleScreenMessage);
                }
                else if (addr.device == MACAddress.getProviderWorldline())
                {
                    addr.idle = OrgaKTAttributes.setIdleCr(idleScreenMessage, addr.ntpActive);
                }
                addr.sicctTerminalname = newdeviceName;
            }

        }
    }

    /// <summary>
    /// For Cherry terminals, only the cached flag is set. For Worldline terminals, the idle text is
    /// re-read from the device first, then the flag is stored. Because the method is async void,
    /// callers cannot await it or see its exceptions.
    /// </summary>
    public static async void newNtp(string IpAddress, bool ntpActive)
    {
        if (_ctIpaddresses.Any())
        {
            var addr = _ctIpaddresses.Where(a => a.licenced).Where(a => a.ipAddress == IpAddress).FirstOrDefault();
            if (addr != null)
            {
                if (addr.device == MACAddress.getProviderCherry())
                {
                    addr.ntpActive = ntpActive;
                }else if(addr.device == MACAddress.getProviderWorldline())
                {
                    addr.idle = await OrgaKTAttributes.GetIdleScreen(addr.ipAddress, addr.sicctTerminalname,false);
                    addr.ntpActive = ntpActive;
                }

            }

        }
    }
    /// <summary>
    /// Clearing idle makes the next getIdleList call read this terminal's idle screen again.
    /// </summary>
    public static async void newVpn(string IpAddress, bool wgActive)
    {
        if (_ctIpaddresses.Any())
        {
            var addr = _ctIpaddresses.Where(a => a.licenced).Where(a => a.ipAddress == IpAddress).FirstOrDefault();
            if (addr != null)
            {
                addr.wgActive = wgActive;
                addr.idle = null;
            }
        }
    }


    /// <summary>
    /// Replaces the cache with a new list holding the given entries in the caller's order. Later
    /// changes to the caller's list do not reach the cache, but the entry objects themselves are
    /// shared.
    /// </summary>
    public static void sortCardTerminalList(List<BRIRENEX.APP.Models.CardterminalBCResponse> cardTerminals)
    {
        _ctIpaddresses = new List<BRIRENEX.APP.Models.CardterminalBCResponse>();
        _ctIpaddresses.AddRange(cardTerminals);
    }

    /// <summary>
    /// Returns the live cached list, not a copy, so changes made by the caller affect every other
    /// user of this class.
    /// </summary>
    public static List<BRIRENEX.APP.Models.CardterminalBCResponse> getCardTerminalList()
    {
        return _ctIpaddresses;
    }

    /// <summary>
    /// After clearing, the next CardTerminalList call performs a full scan.
    /// </summary>
    public static void DeleteCardTerminalList()
    {
        _ctIpaddresses.Clear();
    }

    public static void DeleteCardTerminalList(string ctname)
    {
        // Removes only the first entry with this name. First throws InvalidOperationException when
        // no entry has the name.
        _ctIpaddresses.Remove(_ctIpaddresses.Where(c => c.sicctTerminalname == ctname).First());

    }
}
