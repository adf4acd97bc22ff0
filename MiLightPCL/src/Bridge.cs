/*
 * Holds one bridge's identity, address, display details and zone names, and turns user-level
 * commands into byte packets sent to it. Each public command is passed to the bridge's own Zones
 * list, which builds a three-byte packet and calls back into Send. Send then picks the TCP relay
 * or UDP from the Connected state. SaveBridgeData and LoadBridgeData convert the settings to and
 * from "KEY|value" strings. Loading hands the parsed values to
 * Globals.ListOfBridges.AddIfNotExists rather than returning a bridge.
 */
using System;
using System.Collections.Generic;
using Sockets.Plugin;
using System.Text;
using Sockets.Plugin.Abstractions;
using Mi_LightPCL;

public class Bridge
{
    public string MACID { get; set; }
    public string IP { get; set; }
    public Zones Zones { get; set; }
    public List<string> ZoneNames { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string ImageID { get; set; }
    public string WidgetID { get; set; }
    public ZoneID WidgetZoneID { get; set; }
    /// <summary>
    /// Only mobile routes Send through the TCP relay; wifi and offline both use UDP. Every
    /// constructor starts the bridge as offline.
    /// </summary>
    public ConnectedState Connected { get; set; }
    public enum ConnectedState
    {
        wifi,
        mobile,
        offline
    }

    /// <summary>
    /// A call with exactly three arguments uses this overload, because C# prefers it over the one
    /// with optional parameters. Unlike that overload, it keeps an empty name empty instead of
    /// replacing it. Zones receives this instance so that its commands come back through Send.
    /// </summary>
    public Bridge(string MACIDPassed, string IPPassed, string NamePassed)
    {
        this.MACID = MACIDPassed;
        this.IP = IPPassed;
        this.Name = NamePassed;
        this.Description = "Description Not Set";
        this.ImageID = "";
        this.WidgetID = "";
        this.Connected = ConnectedState.offline;
        this.WidgetZoneID = ZoneID.All;
        this.Zones = new Zones(this);
        this.ZoneNames = new List<string>();
        this.ZoneNames.Add("Zone 1");
        this.ZoneNames.Add("Zone 2");
        this.ZoneNames.Add("Zone 3");
        this.ZoneNames.Add("Zone 4");
    }
    /// <summary>
    /// An empty name or description is replaced with a placeholder, while the image and widget IDs
    /// are kept exactly as passed, even when empty.
    /// </summary>
    public Bridge(string MACIDPassed, string IPPassed, string NamePassed, string DescriptionPassed="", string ImageIDPassed="", string WidgetIDPassed="", ZoneID WidgetZoneIDPassed=ZoneID.All)
    {
        this.MACID = MACIDPassed;
        this.IP = IPPassed;
        this.Name = (NamePassed == "") ? "Name Not Set" : NamePassed ;
        this.Description = (DescriptionPassed == "") ? "Description Not Set" : DescriptionPassed;
        this.ImageID = ImageIDPassed;
        this.WidgetID = WidgetIDPassed;
        this.Connected = ConnectedState.offline;
        this.WidgetZoneID = WidgetZoneIDPassed;
        this.Zones = new Zones(this);
        this.ZoneNames = new List<string>();
        this.ZoneNames.Add("Zone 1");
        this.ZoneNames.Add("Zone 2");
        this.ZoneNames.Add("Zone 3");
        this.ZoneNames.Add("Zone 4");
    }

    /// <summary>
    /// Stores the passed list itself, not a copy, so later changes made by the caller show up here.
    /// SaveBridgeData reads indexes 0 to 3, so the list needs at least four names.
    /// </summary>
    public Bridge(string MACIDPassed, string IPPassed, string NamePassed, List<string> ZoneNamesPassed, string DescriptionPassed = "", string ImageIDPassed = "", string WidgetIDPassed = "", ZoneID WidgetZoneIDPassed = ZoneID.All)
    {
        this.MACID = MACIDPassed;
        this.IP = IPPassed;
        this.Name = (NamePassed == "") ? "Name Not Set" : NamePassed ;
        this.Description = (DescriptionPassed == "") ? "Description Not Set" : DescriptionPassed;
        this.ImageID = ImageIDPassed;
        this.WidgetID = WidgetIDPassed;
        this.Connected = ConnectedState.offline;
        this.WidgetZoneID = WidgetZoneIDPassed;
        this.Zones = new Zones(this);
        this.ZoneNames = ZoneNamesPassed;
    }

    /// <summary>
    /// Relay mode sends only the first two bytes of a command, as four hex digits, in a text line
    /// to the shared TCP client; otherwise the full command goes by UDP to the bridge's port 8899.
    /// Each socket call is waited for, so commands leave in order; any exception here is discarded.
    /// </summary>
    protected internal void Send(byte[] dataPassed)
    {
        try
        {
            if (this.Connected == ConnectedState.mobile)
            {
                //         APP#xx:xx:xx:xx:xx:xx#CMD#xxxx
                var sendMACID = this.MACID;
                // Inserting colons at 2, 5, 8, 11 and 14 turns a twelve-character MACID into six
                // pairs joined by colons; each insert shifts later positions by one, hence the
                // step of three. A MACID shorter than ten characters makes a later insert throw,
                // and the catch then drops the send.
                sendMACID = sendMACID.Insert(2, ":");
                sendMACID = sendMACID.Insert(5, ":");
                sendMACID = sendMACID.Insert(8, ":");
                sendMACID = sendMACID.Insert(11, ":");
                sendMACID = sendMACID.Insert(14, ":");

                // The relay line carries only the first two bytes, so the command {0x45, 0x00,
                // 0x55} goes out as CMD#4500 with lowercase hex digits. The array therefore needs
                // at least two bytes.
                dataPassed = new byte[] { dataPassed[0], dataPassed[1] };

                string dataToSend = string.Format("APP#{0}#CMD#{1}\n", sendMACID, dataPassed[0].ToString("x2") + dataPassed[1].ToString("x2"));

                var encodedString = System.Text.Encoding.UTF8.GetBytes(dataToSend);
                // Globals.TCPClient is shared by all bridges and must already be connected. Wait
                // blocks the caller until the write finishes.
                Globals.TCPClient.WriteStream.WriteAsync(encodedString, 0, encodedString.Length).Wait();
            }
            else //udpclient
            {
                // IP is read again on every send, so a changed IP takes effect with the next
                // datagram.
                this._udpClient.ConnectAsync(this.IP, 8899).Wait();
                this._udpClient.SendAsync(dataPassed).Wait();
            }

        }
        catch (Exception)
        {

        }
    }

    /// <summary>
    /// One UDP client per bridge, reused for every send.
    /// </summary>
    UdpSocketClient _udpClient = new UdpSocketClient();

    public void PowerOn(ZoneID ZoneIDPassed)
    {
        this.Zones.PowerOn(ZoneIDPassed);
    }

    public void PowerOff(ZoneID ZoneIDPassed)
    {
        this.Zones.PowerOff(ZoneIDPassed);
    }
    public void SetWhite(ZoneID ZoneIDPassed)
    {
        //Sometimes the bulbs fail to respond to the White Command, so I'm sending it 5 times for reassurance.
        for (int i = 0; i <= 4; i++)
        {
            // Each pass runs Zones.SetWhite, which sends a power-on packet and then the white
            // packet, so one call sends ten packets.
            this.Zones.SetWhite(ZoneIDPassed);
        }
    }
    public void NightMode(ZoneID ZoneIDPassed)
    {
        this.Zones.NightMode(ZoneIDPassed);
    }
    public void DiscoMode(ZoneID ZoneIDPassed)
    {
        this.Zones.DiscoMode(ZoneIDPassed);
    }
    public void DiscoModeFaster(ZoneID ZoneIDPassed)
    {
        this.Zones.DiscoModeFaster(ZoneIDPassed);
    }
    public void DiscoModeSlower(ZoneID ZoneIDPassed)
    {
        this.Zones.DiscoModeSlower(ZoneIDPassed);
    }

    /// <summary>
    /// Writes eleven KEY|value lines in a fixed order. WidgetZoneID is stored by its enum name,
    /// which is what the switch in LoadBridgeData matches on.
    /// </summary>
    public List<string> SaveBridgeData()
    {
        List<string> _ret = new List<string>();
        _ret.Add("MACID|" + this.MACID);
        _ret.Add("IP|" + this.IP);
        _ret.Add("NAME|" + this.Name);
        _ret.Add("DESCRIPTION|" + this.Description);
        _ret.Add("IMAGEID|" + this.ImageID);
        _ret.Add("WIDGETID|" + this.WidgetID);
        _ret.Add("WIDGETZONEID|" + this.WidgetZoneID.ToString());
        _ret.Add("ZONE1|" + this.ZoneNames[0]);
        _ret.Add("ZONE2|" + this.ZoneNames[1]);
        _ret.Add("ZONE3|" + this.ZoneNames[2]);
        _ret.Add("ZONE4|" + this.ZoneNames[3]);
        return _ret;
    }
    /// <summary>
    /// Parses lines produced by SaveBridgeData and registers the bridge through
    /// Globals.ListOfBridges.AddIfNotExists instead of returning it. If any key is missing, Find
    /// returns null and Split throws; the catch then drops the whole bridge without any notice.
    /// </summary>
    public static void LoadBridgeData(List<string> StringsPassed)
    {
        try
        {
            // Find takes the first line that contains the key anywhere, not only at the start, and
            // Split('|')[1] keeps only the text up to the next bar. A value that itself contains
            // '|' is therefore cut short.
            string MACID = StringsPassed.Find(o => o.Contains("MACID|")).Split('|')[1];
            string IP = StringsPassed.Find(o => o.Contains("IP|")).Split('|')[1];
            string NAME = StringsPassed.Find(o => o.Contains("NAME|")).Split('|')[1];
            string DESCRIPTION = StringsPassed.Find(o => o.Contains("DESCRIPTION|")).Split('|')[1];
            string IMAGEID = StringsPassed.Find(o => o.Contains("IMAGEID|")).Split('|')[1];
            string WIDGETID = StringsPassed.Find(o => o.Contains("WIDGETID|")).Split('|')[1];
            string WIDGETZONEID = StringsPassed.Find(o => o.Contains("WIDGETZONEID|")).Split('|')[1];
            // A name the switch does not recognise leaves the widget zone as All.
            ZoneID WIDGETZONEID_ = ZoneID.All;
            switch (WIDGETZONEID)
            {
                case "All":
                    WIDGETZONEID_ = ZoneID.All;
                    break;
                case "One":
                    WIDGETZONEID_ = ZoneID.One;
                    break;
                case "Two":
                    WIDGETZONEID_ = ZoneID.Two;
                    break;
                case "Three":
                    WIDGETZONEID_ = ZoneID.Three;
                    break;
                case "Four":
                    WIDGETZONEID_ = ZoneID.Four;
                    break;
            }

            // Data with a ZONE1 line goes to the overload that takes zone names, and it must also
            // have ZONE2 to ZONE4. Data without ZONE1 gets the default names Zone 1 to Zone 4.
            if (StringsPassed.Exists(o => o.Contains("ZONE1|")))
            {
                List<String> ZONENAMES = new List<string>();
                ZONENAMES.Add(StringsPassed.Find(o => o.Contains("ZONE1|")).Split('|')[1]);
                ZONENAMES.Add(StringsPassed.Find(o => o.Contains("ZONE2|")).Split('|')[1]);
                ZONENAMES.Add(StringsPassed.Find(o => o.Contains("ZONE3|")).Split('|')[1]);
                ZONENAMES.Add(StringsPassed.Find(o => o.Contains("ZONE4|")).Split('|')[1]);
                Globals.ListOfBridges.AddIfNotExists(MACID, IP, NAME, ZONENAMES, DESCRIPTION, IMAGEID, WIDGETID, WIDGETZONEID_);
            }
            else 
            {
                Globals.ListOfBridges.AddIfNotExists(MACID, IP, NAME, DESCRIPTION, IMAGEID, WIDGETID, WIDGETZONEID_);
            }
        }
        catch
        {
        }
    }

}
