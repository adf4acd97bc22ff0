/*
 * Finds bridges on the network and records how each one can be reached. The Wi-Fi pass broadcasts
 * the link command to port 48899 and turns each reply (an address, a comma and a 12-character ID)
 * into an entry in the shared Globals.ListOfBridges. UDPClientsUpdate repeats that search into a
 * private list and then reconciles the shared list against it. TCPClients asks the relay, over the
 * shared Globals.TCPClient, about each bridge not reached by Wi-Fi, so which bridges it checks
 * depends on the states the Wi-Fi pass last set. Both update methods return whether any bridge's
 * state changed.
 */
using Sockets.Plugin;
using Sockets.Plugin.Abstractions;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Text.RegularExpressions;

namespace Mi_LightPCL
{
    public class Discover
    {
        /// <summary>
        /// On Wi-Fi this runs a broadcast discovery; otherwise it opens the shared TCP client to
        /// the relay on port 38899. Being async void, it cannot be awaited, and any exception from
        /// either path is caught and dropped.
        /// </summary>
        public async static void InitialDiscovery(Boolean usingWifi)
        {
            try
            {
                if (usingWifi == true)
                {
                    await Discover.UDPClients();
                }
                else
                {
                    await Globals.TCPClient.ConnectAsync(Globals.RelayHost, 38899);
                }
            }
            catch (Exception ex) { }
        }

        public async static Task<Bridges> UDPClients()
        {
            var receiver = new UdpSocketReceiver();
            receiver.MessageReceived += (sender, args) =>
            {
                var s = Encoding.UTF8.GetString(args.ByteData, 0, args.ByteData.Length);
                Regex reg = new Regex(@"^(?<ip>\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b),.*(?<id>[0-9a-zA-Z]{12}).*$");
                var matches = reg.Match(s);
                if (matches.Success)
                {
                    // The display name keeps the last six characters of the ID, so "ABCDEF123456"
                    // becomes "zenlelin_123456".
                    Globals.ListOfBridges.AddIfNotExists(matches.Groups["id"].Value, matches.Groups["ip"].Value, "zenlelin_"+ matches.Groups["id"].Value.Remove(0, 6));
                    // The entry is looked up again by ID and marked as reached by Wi-Fi, whether
                    // AddIfNotExists just added it or it was already listed.
                    Globals.ListOfBridges.Find(o => (o.MACID == matches.Groups["id"].Value)).Connected = Bridge.ConnectedState.wifi;
                }
            };
            await receiver.StartListeningAsync(48899);
            // Ten broadcasts go out back to back. Replies reach the handler above during the
            // two-second wait, and none are handled after StopListeningAsync.
            for (int i = 0; i < 10; i++)
            {
                await receiver.SendToAsync(BridgeCommands.LinkWifi, Globals.BroadcastAddress, 48899);
            }
            await Task.Delay(2000);
            await receiver.StopListeningAsync();
            return Globals.ListOfBridges;
        }

        public async Task<Boolean> UDPClientsUpdate()
        {
            // Any exception during the scan or the comparison makes the method report no change.
            try
            {
                var receiver = new UdpSocketReceiver();
                // Replies are collected here rather than in the shared list, so the shared entries
                // can be compared against a fresh scan.
                Bridges BridgesFound = new Bridges();
                Boolean dataSetChanged = false;
                receiver.MessageReceived += (sender, args) =>
                {
                    var s = Encoding.UTF8.GetString(args.ByteData, 0, args.ByteData.Length);
                    Regex reg = new Regex(@"^(?<ip>\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b),.*(?<id>[0-9a-zA-Z]{12}).*$");
                    var matches = reg.Match(s);
                    if (matches.Success)
                    {
                        BridgesFound.AddIfNotExists(matches.Groups["id"].Value, matches.Groups["ip"].Value, "zenlelin_" + matches.Groups["id"].Value.Remove(0, 6));
                    }
                };
                await receiver.StartListeningAsync(48899);
                for (int i = 0; i < 10; i++)
                {
                    await receiver.SendToAsync(BridgeCommands.LinkWifi, Globals.BroadcastAddress, 48899);
                    
                }
                await Task.Delay(2000);
                // Listening stops before the lists are compared, so no reply adds to BridgesFound
                // while it is read.
                await receiver.StopListeningAsync();
                // Only bridges already in the shared list are updated; a bridge seen only in this
                // scan is not added. An IP change alone does not set dataSetChanged; only a change
                // of Connected state does.
                foreach (Bridge found in Globals.ListOfBridges)
                {
                    Bridge compared = BridgesFound.GetBridgeFromMAC(found.MACID);
                    if (compared != null)
                    {
                        if (compared.IP != found.IP) { found.IP = compared.IP; }
                        if (found.Connected != Bridge.ConnectedState.wifi) { dataSetChanged = true; }
                        found.Connected = Bridge.ConnectedState.wifi;
                    }
                    else
                    {
                        // A bridge not heard from keeps a mobile state. Any other state becomes
                        // offline, and the flag is set only if the bridge was not offline already.
                        if (found.Connected != Bridge.ConnectedState.mobile) 
                        {
                            if (found.Connected != Bridge.ConnectedState.offline) { dataSetChanged = true; }
                            found.Connected = Bridge.ConnectedState.offline; 
                        }
                    }
                }

                return dataSetChanged;
            }
            catch (Exception ex) { return false; }
        }

        public async Task<Boolean> TCPClients()
        {
            Boolean DataSetChanged = false;            
            Boolean Connected = false;
            // Reading RemoteAddress serves as a connection test: if it throws, the shared client
            // connects to the relay before any request is written.
            try
            {
                var IP = Globals.TCPClient.RemoteAddress;
            }
            catch (System.Exception ex)
            {
                await Globals.TCPClient.ConnectAsync(Globals.RelayHost, 38899);
            }

            foreach (Bridge found in Globals.ListOfBridges.BridgesNotConnectedByWifi())
            {
                // Each insert shifts later positions by one, so "ABCDEF123456" becomes
                // "AB:CD:EF:12:34:56" and the request is "APP#AB:CD:EF:12:34:56#ST\n".
                string mac = found.MACID;
                mac = mac.Insert(2, ":");
                mac = mac.Insert(5, ":");
                mac = mac.Insert(8, ":");
                mac = mac.Insert(11, ":");
                mac = mac.Insert(14, ":");
                byte[] MacAddress = System.Text.Encoding.UTF8.GetBytes(String.Format("APP#{0}#ST\n", mac));
                byte[] Buffer = new byte[1024];
                Connected = false;
                // There are up to five write-and-read rounds per bridge. A reply containing "ST#1"
                // marks the bridge mobile, and setting i to 5 ends the loop.
                for (int i=0;i<5;i++)
                {
                    await Globals.TCPClient.WriteStream.WriteAsync(MacAddress, 0, MacAddress.Length);
                    int read = await Globals.TCPClient.ReadStream.ReadAsync(Buffer, 0, Buffer.Length);
                    // Only the bytes this read took are decoded, so an earlier reply cannot match.
                    var returnString = System.Text.Encoding.UTF8.GetString(Buffer, 0, read);
                    if (returnString.Contains("ST#1"))
                    {
                        if (found.Connected != Bridge.ConnectedState.mobile)
                        {
                            DataSetChanged = true;
                            found.Connected = Bridge.ConnectedState.mobile;
                        }
                        Connected = true;
                        i = 5;
                    }
                }
                
                // A bridge with no matching reply in five rounds becomes offline, and the flag is
                // set only if its state changes.
                if (!Connected)
                { 
                    if (found.Connected != Bridge.ConnectedState.offline) 
                    { 
                        DataSetChanged = true;
                        found.Connected = Bridge.ConnectedState.offline;
                    }
                }
            }
            return DataSetChanged;
        }
    }
}
