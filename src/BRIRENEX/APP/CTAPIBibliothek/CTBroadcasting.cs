/*
 * Discovers card terminals over UDP: it builds a TLV request carrying this host's IPv4 address and
 * TCP port, sends it to a terminal, and parses TLV replies that start with 0xA1 into
 * CardterminalBCResponse objects. All sending and receiving share one static UdpClient, so Open
 * must run before SendUniCast, SendAndReceiveUniCast or StartUdpListener. StartUdpListener and
 * StopUdpListener form a pair: the first starts a background receive loop that fills a shared
 * result list, and the second waits, cancels that loop and returns the list.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using BRIRENEX.APP.Models;

namespace BRIRENEX.APP.CTAPIBibliothek
{
    public static class CTBroadcasting
    {

        /// <summary>
        /// Shared by every send and receive method; stays null until Open runs.
        /// </summary>
        private static UdpClient _udpClient;

        private static CancellationTokenSource _cancellationTokenSource;

        private static Task _udpTask;


        /// <summary>
        /// Close clears this list; the listener methods collect into _CardterminalBCResponses
        /// instead.
        /// </summary>
        public static List<CardterminalBCResponse> _bcResponses = new List<CardterminalBCResponse>();
        private static List<CardterminalBCResponse> _CardterminalBCResponses = new List<CardterminalBCResponse>();

        /// <summary>
        /// TLV-Daten Objekt für BC-Message
        /// </summary>
        /// <param name="ownIPAddress"></param>
        /// <param name="ownPort"></param>
        /// <returns></returns>
        public static byte[] getCTBroadcastingMessage(System.Net.IPAddress ownIPAddress, ushort ownPort = 4742)
        {

            var ipAddressBytes = ownIPAddress.GetAddressBytes();



            // The outer length 0x0E (14) covers the three inner TLVs: 4 bytes of version, 6 of
            // address and 4 of port, giving a 16-byte message.
            List<byte> daten = new List<byte>
            {

                0xa0, //Application Tag - Card Terminal Broadcasting message ID
                0x0E, // Länge

                0x80, //Protocol Version Number
                0x02,
                0x01, //Major
                0x14, //Minor

                0x81, //IP-Address
                0x04,

            };


            foreach (byte b in ipAddressBytes)
            {
                daten.Add(b);
            }

            daten.Add(0x82);
            daten.Add(0x02);

            // The port is sent big-endian, so 4742 (0x1286) becomes the bytes 0x12, 0x86 after
            // reversing on a little-endian machine.
            byte[] bytes = BitConverter.GetBytes(ownPort);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }

            daten.AddRange(bytes);

            return daten.ToArray();

        }

        /// <summary>
        /// Reads the version and IP address at fixed offsets, assuming the same leading layout as
        /// the request. It then finds the MAC, name and port tags in that order, each search
        /// starting after the previous value.
        /// </summary>
        public static CardterminalBCResponse AnalyzeResponse(byte[] response)
        {
            if (response == null || response.Length < 12)
                throw new FormatException("Card terminal response is too short.");

            CardterminalBCResponse bc = new CardterminalBCResponse();
            //Get Version
            bc.protocollVersion = response[4] + "." + response[5];
            //Get IP
            bc.ipAddress = response[8] + "." + response[9] + "." + response[10] + "." + response[11];

            int i = 12;

            //Save at least one MAC-Address (usually only one is/can be
            //provided)
            i = FindTag(response, i, 0x83);
            // The MAC bytes are printed as hex and joined with colons, for example
            // 00:1A:2B:3C:4D:5E.
            bc.macAddress = BitConverter.ToString(response, i + 2,
                             response[i + 1]).Replace('-', ':').ToUpper();

            // Skips the tag byte, the length byte and the value, so the next search starts after
            // this TLV.
            i = i + response[i + 1] + 2;

            //Save sICCT-Terminal name
            i = FindTag(response, i, 0x84);
            bc.sicctTerminalname = Encoding.UTF8.GetString(response, i + 2,
                                             response[i + 1]);

            i = i + response[i + 1] + 2;

            //Save TCP-Port
            i = FindTag(response, i, 0x82);
            // A port value longer than four bytes could not fit in an int, so it is rejected
            // before parsing.
            if (response[i + 1] > sizeof(int))
                throw new FormatException("Card terminal response contains an invalid port.");

            // The port bytes are parsed as one hex number, so 0x12 0x86 gives "1286", which is
            // 4742.
            string sPort = BitConverter.ToString(response, i + 2, response[i + 1]).Replace("-", "");
            bc.tcpPort = int.Parse(sPort, System.Globalization.NumberStyles.HexNumber);

            return bc;
        }

        /// <summary>
        /// Scans forward byte by byte for the tag. It throws if the tag is absent, or if its length
        /// byte or declared value would run past the end of the buffer.
        /// </summary>
        private static int FindTag(byte[] response, int start, byte tag)
        {
            int i = start;
            while (i < response.Length && response[i] != tag)
                i++;
            if (i + 1 >= response.Length || i + 2 + response[i + 1] > response.Length)
                throw new FormatException("Card terminal response is malformed.");
            return i;
        }

        /// <summary>
        /// Sends the request and returns without waiting for a reply; any answer is picked up by a
        /// listener started with StartUdpListener.
        /// </summary>
        public static void SendUniCast(IPAddress ownIPAddress, int ownTcpPort, string ipAddress, int ktTcpPort, int timeout)
        {
            // Geben Sie die Broadcast-Adresse und den Port an

            _udpClient.Client.SendTimeout = timeout;

            IPEndPoint ktEndPoint = new IPEndPoint(IPAddress.Parse(ipAddress), ktTcpPort);
            byte[] data = getCTBroadcastingMessage(ownIPAddress, (ushort)ownTcpPort);
            _udpClient.Send(data, data.Length, ktEndPoint);

        }




        /// <summary>
        /// Returns after starting the loop. Each reply is parsed and kept only if its IP is still
        /// in ipAddressRange, and that IP is then removed from the caller's list, so later replies
        /// from the same terminal are ignored.
        /// </summary>
        public static async Task StartUdpListener(List<string> ipAddressRange)
        {
            _cancellationTokenSource = new CancellationTokenSource();
            // Clearing the list resets the results, and it is the same instance an earlier
            // StopUdpListener returned.
            _CardterminalBCResponses.Clear();
            _udpTask = Task.Run(async () =>
            {
                while (!_cancellationTokenSource.IsCancellationRequested)
                {
                    try
                    {
                        var result = await _udpClient.ReceiveAsync(_cancellationTokenSource.Token);
                        byte[] response = result.Buffer;

                        if (response.Length > 0)
                        {
                            if (response[0] == 0xa1)
                            {
                                CardterminalBCResponse bCResponse = AnalyzeResponse(response);
                                if (ipAddressRange.Contains(bCResponse.ipAddress))
                                {
                                    _CardterminalBCResponses.Add(bCResponse);
                                    ipAddressRange.Remove(bCResponse.ipAddress);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
            });
        }

        /// <summary>
        /// The delay gives terminals timeout milliseconds to answer before the loop is cancelled
        /// and awaited.
        /// </summary>
        public static async Task<List<CardterminalBCResponse>> StopUdpListener(int timeout)
        {
            // Warte auf den Timeout
            await Task.Delay(timeout);

            // Stoppe den Listener
            _cancellationTokenSource.Cancel();
            _udpTask.Wait();

            // Rückgabe der gesammelten Antworten
            return _CardterminalBCResponses;
        }

        /// <summary>
        /// Blocks until a parsed reply from ipAddress arrives. It skips malformed or unrelated
        /// packets, and returns null when Receive times out and throws.
        /// </summary>
        public static CardterminalBCResponse SendAndReceiveUniCast(System.Net.IPAddress ownIPAddress, int ownTcpPort, string ipAddress, int ktTcpPort, int timeout)
        {
            // Geben Sie die Broadcast-Adresse und den Port an
            IPEndPoint ktEndPoint = new IPEndPoint(IPAddress.Parse(ipAddress), ktTcpPort);

            IPEndPoint remoteIpEndPoint = new IPEndPoint(IPAddress.Any, 0);
            byte[] data = getCTBroadcastingMessage(ownIPAddress, (ushort)ownTcpPort);
            _udpClient.Send(data, data.Length, ktEndPoint);



            try
            {
                while (true)
                {
                    _udpClient.Client.ReceiveTimeout = timeout;
                    byte[] response = _udpClient.Receive(ref remoteIpEndPoint);
                    if (response.Length > 0)
                    {
                        if (response[0] == 0xa1)
                        {
                            CardterminalBCResponse bCResponse;
                            try
                            {
                                bCResponse = AnalyzeResponse(response);
                            }
                            catch (FormatException)
                            {
                                continue;
                            }

                            if (bCResponse.ipAddress == ipAddress)
                                return bCResponse;


                        }
                    }
                }

            }
            catch (Exception ex)
            {
            }

            return null;
        }


        public static void Open(int port = 4742)
        {
            // Reuses an existing client, so repeated calls do not try to bind the port again.
            if (_udpClient == null || _udpClient.Client == null)
            {
                _udpClient = new UdpClient(port, System.Net.Sockets.AddressFamily.InterNetwork);
            }
        }

        public static void Close()
        {
            if (_udpClient != null)
            {
                // Closes the shared socket; a later Open is needed before sending or receiving
                // again.
                _udpClient.Close();
                _bcResponses.Clear();
            }
        }
    }
}
