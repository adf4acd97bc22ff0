/*
 * Drives a bridge's Wi-Fi setup over UDP port 48899 at the setup address. SearchBridgeConnections
 * has the bridge scan for networks and fills the static ListOfNetworks from the reply. LinkBridge
 * sends the chosen network's name and password, then switches the bridge to station mode and
 * restarts it, returning the ID it reported or "Failed". Both calls share one static receiver and
 * static flags. Each call attaches its own handler for its duration and detaches it before
 * returning, so the two calls are meant to run one at a time.
 */
using Sockets.Plugin;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using Sockets.Plugin.Abstractions;
using System.Linq;

namespace Mi_LightPCL
{
    public class Networks
    {
        /// <summary>
        /// Secure is false only for the exact text "NONE".
        /// </summary>
        public Networks(String ssid, Int32 signal, String securityType)
        {
            SSID = ssid;
            Signal = signal;
            if (securityType == "NONE") { Secure = false; } else { Secure = true; }
            SecurityType = securityType;
        }

        public String SSID { get; set; }
        public Int32 Signal { get; set; }
        public Boolean Secure { get; set; }
        public String SecurityType { get; set; }

        public static List<Networks> ListOfNetworks = new List<Networks>();

        /// <summary>
        /// Networks are compared by SSID only, so the first report of a network keeps its signal
        /// and security, and later duplicates are dropped.
        /// </summary>
        public static void AddIfNotExists(String ssid, Int32 signal, String securityType)
        {
            foreach (Networks network in ListOfNetworks)
            {
                if (network.SSID == ssid)
                {
                    return;
                }
            }
            ListOfNetworks.Add(new Networks(ssid, signal, securityType));
        }

        //Linking specific
        public static async Task<String> LinkBridge(String ssid, String securityType, String Password)
        {
            // MacID and PasswordValid are static and carry over between calls, so they are reset
            // first. The commands then go out one by one with short pauses between them.
            try
            {
                MacID = "";
                PasswordValid = true;
                await client.StartListeningAsync(48899);
                
                client.MessageReceived += OnLinkMessageReceived;
                await client.SendToAsync(BridgeCommands.LinkWifi, Globals.SetupAddress, 48899);
                await Task.Delay(100);
                await client.SendToAsync(BridgeCommands.EnterAdminMode, Globals.SetupAddress, 48899);
                await Task.Delay(100);
                await client.SendToAsync(BridgeCommands.SetSSID(ssid), Globals.SetupAddress, 48899);
                await Task.Delay(100);
                if (securityType.Contains("NONE"))
                {
                    await client.SendToAsync(BridgeCommands.SetPasswordOpen, Globals.SetupAddress, 48899);
                }
                else
                {
                    await client.SendToAsync(BridgeCommands.SetPasswordSecure(securityType, Password), Globals.SetupAddress, 48899);
                }
                // The one-second wait gives the bridge time to answer the password. A reply
                // containing "+ERR=-4" clears PasswordValid, and the link stops with "Failed"
                // before the mode is switched.
                await Task.Delay(1000);
                if (PasswordValid == false)
                {
                    client.MessageReceived -= OnLinkMessageReceived;
                    await client.StopListeningAsync();
                    return "Failed";
                }
                await client.SendToAsync(BridgeCommands.SetModeSTA, Globals.SetupAddress, 48899);
                await Task.Delay(100);
                await client.SendToAsync(BridgeCommands.Restart, Globals.SetupAddress, 48899);
                await Task.Delay(100);
                await client.SendToAsync(BridgeCommands.QuitAdminMode, Globals.SetupAddress, 48899);
                await Task.Delay(1000);
                client.MessageReceived -= OnLinkMessageReceived;
                await client.StopListeningAsync();
                // MacID holds the ID from the last reply that matched the address-and-ID pattern,
                // or "" if none arrived.
                return MacID;
            }
            catch (Exception ex)
            {
                // On failure the handler is removed and listening stops, so the shared receiver
                // starts without a stale handler on the next call.
                client.MessageReceived -= OnLinkMessageReceived;
                await client.StopListeningAsync();
                return "Failed";
            }
        }

        private static void OnLinkMessageReceived(object sender, UdpSocketMessageReceivedEventArgs args)
        {
            var s = Encoding.UTF8.GetString(args.ByteData, 0, args.ByteData.Length);
            if (s.Contains("+ERR=-4"))
            {
                PasswordValid = false;
            }
            Regex reg = new Regex(@"^(?<ip>\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b),.*(?<id>[0-9a-zA-Z]{12}).*$");
            var matches = reg.Match(s);
            if (matches.Success)
            {
                MacID = matches.Groups["id"].Value;
            }
        }

        
        //Connection specific
        private static UdpSocketReceiver client = new UdpSocketReceiver();
        private static String MacID = "";
        private static Boolean PasswordValid = true;
        private static Boolean ListReceived = false;

        public static async Task<Boolean> SearchBridgeConnections()
        {
            // Listening starts outside the try, so a failure here reaches the caller instead of
            // returning false.
            await client.StartListeningAsync(48899);

            try
            {
                // ListOfNetworks is cleared, so after a call it holds only this scan's results.
                ListReceived = false;
                ListOfNetworks.Clear();
                client.MessageReceived += OnConnectionMessageReceived;
                await client.SendToAsync(BridgeCommands.LinkWifi, Globals.SetupAddress, 48899);
                await Task.Delay(100);
                await client.SendToAsync(BridgeCommands.EnterAdminMode, Globals.SetupAddress, 48899);
                await Task.Delay(100);
                await client.SendToAsync(BridgeCommands.ScanWifi, Globals.SetupAddress, 48899);
                await Task.Delay(2000);
                client.MessageReceived -= OnConnectionMessageReceived;
                await client.StopListeningAsync();
                return ListReceived;
            }
            catch (Exception ex)
            {
                client.MessageReceived -= OnConnectionMessageReceived;
                await client.StopListeningAsync();
                return false;
            }
            
        }

        private static void OnConnectionMessageReceived(object sender, UdpSocketMessageReceivedEventArgs args)
        {
            var s = Encoding.UTF8.GetString(args.ByteData, 0, args.ByteData.Length);
            // ListReceived is set as soon as this header text appears, even if no usable network
            // line follows.
            if (s.Contains("Ch,SSID,BSSID,Security,Siganl(%)W-Mode,ExtCH,NT,WPS,DPID"))
            {
                ListReceived = true;
                // The reply is split on "\n\r", and the first two pieces and the last are dropped.
                // At least three pieces are needed: with pieces P0, P1, L1 to Ln and T, only L1 to
                // Ln are parsed.
                List<String> stringList = Regex.Split(s, "\n\r").ToList();
                if (stringList.Count() < 3)
                {
                    return;
                }
                stringList.RemoveRange(0, 2);
                stringList.RemoveAt(stringList.Count() - 1);

                foreach (String line in stringList)
                {
                    // After empty fields are removed, field 1 is the SSID, field 3 the security
                    // and field 4 the signal. Lines with fewer than five fields, or with a signal
                    // that is not a number, are skipped.
                    var items = line.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (items.Length < 5)
                    {
                        continue;
                    }
                    String ssid = items[1];
                    // The security text is normalised; for example, "WPA1PSK/AES" becomes
                    // "WPAPSK,AES".
                    String security = items[3].Replace("WPA1PSK", "WPAPSK").Replace("/", ",");
                    Int32 signal;
                    if (!Int32.TryParse(items[4], out signal))
                    {
                        continue;
                    }
                    
                    // Other bridges, whose names contain "zenlelin", are left out of the choices.
                    if (!ssid.Contains("zenlelin"))
                    {
                        AddIfNotExists(ssid, signal, security);
                    }
                }
            }
        }
    }
}
