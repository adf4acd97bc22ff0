/*
 * Feeds scan replies straight into the private handler of Networks and checks what lands in
 * Networks.ListOfNetworks. The constructor empties the static lists first, since they carry over
 * from one test to the next. Receive joins the pieces with "\n\r" and invokes the handler by
 * reflection with a null sender.
 */
using System.Linq;
using System.Reflection;
using System.Text;
using Mi_LightPCL;
using Sockets.Plugin.Abstractions;
using Xunit;

namespace ZenleLinController.Tests
{
    public class NetworksParsingTests
    {
        /// <summary>
        /// The header line the handler looks for before it reads any rows; the tests put it at the
        /// end of the last piece or alone.
        /// </summary>
        private const string Header = "Ch,SSID,BSSID,Security,Siganl(%)W-Mode,ExtCH,NT,WPS,DPID";

        public NetworksParsingTests()
        {
            Globals.ListOfBridges.Clear();
            Globals.ListOfAlarms.Clear();
            Coms.command = null;
            Networks.ListOfNetworks.Clear();
        }

        /// <summary>
        /// Hands one reply to the private scan handler, as the receiver would.
        /// </summary>
        private static void Receive(params string[] pieces)
        {
            MethodInfo handler = typeof(Networks).GetMethod("OnConnectionMessageReceived", BindingFlags.NonPublic | BindingFlags.Static);
            byte[] data = Encoding.UTF8.GetBytes(string.Join("\n\r", pieces));
            // The handler is static, so the target is null; the sender argument is null too.
            handler.Invoke(null, new object[] { null, new UdpSocketMessageReceivedEventArgs("127.0.0.1", "48899", data) });
        }

        [Fact]
        public void ScanTableRowsBecomeNetworks()
        {
            // The header may sit in any piece; here it trails the last, so that all three pieces
            // that are not rows look like rows.
            Receive(
                "0,FirstPiece,00:00:00:00:00:01,NONE,10",
                "1,SecondPiece,00:00:00:00:00:02,NONE,10",
                "1,HomeNet,aa:aa:aa:aa:aa:aa,WPA2PSK/AES,80,11b/g/n,NONE,In,NO,NO",
                "6,Cafe,bb:bb:bb:bb:bb:bb,WPA1PSK/AES,55,11b/g,NONE,In,NO,NO",
                "11,OpenNet,cc:cc:cc:cc:cc:cc,NONE,40,11b/g/n,NONE,In,NO,NO",
                "3,ShortRow,dd:dd:dd:dd:dd:dd,NONE",
                "4,BadSignal,ee:ee:ee:ee:ee:ee,NONE,strong,11b/g/n,NONE,In,NO,NO",
                "5,zenlelin_0a1b2c,ff:ff:ff:ff:ff:ff,NONE,90,11b/g/n,NONE,In,NO,NO",
                "2,HomeNet,ab:ab:ab:ab:ab:ab,NONE,20,11b/g/n,NONE,In,NO,NO",
                "9,LastPiece,00:00:00:00:00:03,NONE,10," + Header);

            // Duplicate HomeNet, the short row, the non-numeric signal and the zenlelin_ name add
            // nothing. "/" becomes "," and WPA1PSK becomes WPAPSK; NONE gives Secure false.
            Assert.Equal(
                new[] { "HomeNet 80 WPA2PSK,AES True", "Cafe 55 WPAPSK,AES True", "OpenNet 40 NONE False" },
                Networks.ListOfNetworks.Select(o => $"{o.SSID} {o.Signal} {o.SecurityType} {o.Secure}"));
        }

        /// <summary>
        /// The first case has no header line, and the second has a header with only a six-field row
        /// after it.
        /// </summary>
        [Theory]
        [InlineData("+ok", "+ERR", "1,HomeNet,aa:aa:aa:aa:aa:aa,NONE,80,11b/g/n", "")]
        [InlineData(Header, "1,HomeNet,aa:aa:aa:aa:aa:aa,NONE,80,11b/g/n")]
        public void ReplyWithoutHeaderOrRowsAddsNothing(params string[] pieces)
        {
            Receive(pieces);

            Assert.Empty(Networks.ListOfNetworks);
        }
    }
}
