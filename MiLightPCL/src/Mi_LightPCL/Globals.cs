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

        /// <summary>
        /// The addresses discovery, linking and the relay send to, each read once from the
        /// environment, with the bridge's own address as the default.
        /// </summary>
        public static string BroadcastAddress = System.Environment.GetEnvironmentVariable("BRIDGE_BROADCAST_ADDRESS") ?? "255.255.255.255";
        public static string SetupAddress = System.Environment.GetEnvironmentVariable("BRIDGE_SETUP_ADDRESS") ?? "10.10.100.254";
        public static string RelayHost = System.Environment.GetEnvironmentVariable("BRIDGE_RELAY_HOST") ?? "relay.bridge-service.example";
    }
}
