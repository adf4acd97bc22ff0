/*
 * Builds the byte payloads for setting up a bridge's Wi-Fi. Two methods format an SSID, or a
 * security type and password, into command text. Static fields hold the fixed commands. Everything
 * is encoded as UTF-8 bytes.
 */
namespace Mi_LightPCL
{
    public class BridgeCommands
    {
        #region WIFI

        //=========================================================================================
        public static byte[] SetSSID(string SSID)
        {
            // The SSID is inserted unchanged, so any character in it, including a comma or
            // carriage return, goes into the command as is. The trailing \r ends the command.
            return System.Text.Encoding.UTF8.GetBytes(string.Format("AT+WSSSID={0}\r", SSID));
        }

        public static byte[] SetPasswordSecure(string SecurityType,string Password)
        {
            // The security type and password are joined by a single comma, with no escaping.
            return System.Text.Encoding.UTF8.GetBytes(string.Format("AT+WSKEY={0},{1}\r", SecurityType, Password));
        }

        /// <summary>
        /// These arrays are created once and shared, so writing into one changes it for every later
        /// sender. This payload and Link_Wi-Fi carry no trailing carriage return, unlike the AT
        /// commands.
        /// </summary>
        public static byte[] EnterAdminMode = System.Text.Encoding.UTF8.GetBytes("+ok");
        public static byte[] Restart = System.Text.Encoding.UTF8.GetBytes("AT+Z\r");
        public static byte[] QuitAdminMode = System.Text.Encoding.UTF8.GetBytes("AT+Q\r");
        public static byte[] LinkWifi = System.Text.Encoding.UTF8.GetBytes("Link_Wi-Fi");
        public static byte[] ScanWifi = System.Text.Encoding.UTF8.GetBytes("AT+WSCAN\r");

        public static byte[] SetModeSTA = System.Text.Encoding.UTF8.GetBytes("AT+WMODE=STA\r");

        public static byte[] SetPasswordOpen = System.Text.Encoding.UTF8.GetBytes("AT+WSKEY=OPEN,NONE\r");

        public static byte[] FactoryReset = System.Text.Encoding.UTF8.GetBytes("AT+RELD\r");
        

        #endregion
    }
}
