using Sockets.Plugin;

namespace Mi_LightPCL
{
    /// <summary>
    /// Process-wide state shared by discovery and the screens that use it.
    /// </summary>
    public class Globals
    {
        /// <summary>
        /// One relay connection is reused for every status query.
        /// </summary>
        public static TcpSocketClient TCPClient = new TcpSocketClient();
        public static Bridges ListOfBridges = new Bridges();
        public static Alarms ListOfAlarms = new Alarms();
        public static ZoneID LastZoneSelected = ZoneID.All;
    }
}
