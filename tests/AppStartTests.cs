using System.Linq;
using Xunit;

namespace ZenleLinController.Tests
{
    [Collection("App")]
    public class AppStartTests
    {
        [Fact]
        public void FirstStartDiscoversTheBridgeAndANewStartStillListsIt()
        {
            using (var device = new AppDevice())
            {
                device.AddBridge("ACCF23A1B2C3");
                device.Start();
                device.WaitFor("activity: Activity_Main");
                device.WaitFor("Link_Wi-Fi");

                var screen = device.WaitForScreen("\"zenlelin_A1B2C3\"");
                int online = screen.FindIndex(o => o.Contains("\"Online\""));
                int bridge = screen.FindIndex(o => o.Contains("\"zenlelin_A1B2C3\""));
                int offline = screen.FindIndex(o => o.Contains("\"Offline\""));
                Assert.True(online >= 0 && online < bridge && bridge < offline, string.Join("\n", screen));

                device.Quit();
                // The bridge is stopped, so the second listing can only come from saved data.
                device.Bridges[0].Stop();
                device.Lines.Clear();
                device.Start();
                device.WaitFor("activity: Activity_Main");
                Assert.Contains(device.WaitForScreen("\"zenlelin_A1B2C3\""), o => o.Contains("\"zenlelin_A1B2C3\""));
            }
        }
    }
}
