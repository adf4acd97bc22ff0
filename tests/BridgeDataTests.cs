/*
 * Tests that the lines from SaveBridgeData load back through LoadBridgeData into
 * Globals.ListOfBridges: a full round trip, missing zone names, an unknown widget zone, a MAC that
 * is already listed and a missing key. Each test edits the saved lines by their "KEY|" prefix
 * before loading. The constructor clears the library's shared static state first.
 */
using System.Collections.Generic;
using Mi_LightPCL;
using Xunit;

namespace ZenleLinController.Tests
{
    public class BridgeDataTests
    {
        public BridgeDataTests()
        {
            Globals.ListOfBridges.Clear();
            Globals.ListOfAlarms.Clear();
            Coms.command = null;
            Networks.ListOfNetworks.Clear();
        }

        private static Bridge NewSavedBridge()
        {
            var zoneNames = new List<string> { "Hall", "Kitchen", "Porch", "Study" };
            // ZoneID.Three is the widget zone, and the four names are the per-zone names that the
            // first test expects back.
            return new Bridge("aabbccddeeff", "192.168.1.20", "Upstairs", zoneNames, "Landing lights", "img7", "widget3", ZoneID.Three);
        }

        [Fact]
        public void SavedBridgeLoadsBackIntoTheListOfBridges()
        {
            Bridge.LoadBridgeData(NewSavedBridge().SaveBridgeData());

            Bridge loaded = Assert.Single(Globals.ListOfBridges);
            Assert.Equal("aabbccddeeff", loaded.MACID);
            Assert.Equal("192.168.1.20", loaded.IP);
            Assert.Equal("Upstairs", loaded.Name);
            Assert.Equal("Landing lights", loaded.Description);
            Assert.Equal("img7", loaded.ImageID);
            Assert.Equal("widget3", loaded.WidgetID);
            Assert.Equal(ZoneID.Three, loaded.WidgetZoneID);
            Assert.Equal(new[] { "Hall", "Kitchen", "Porch", "Study" }, loaded.ZoneNames);
        }

        [Fact]
        public void LinesWithoutZoneNamesGiveTheDefaultNames()
        {
            List<string> lines = NewSavedBridge().SaveBridgeData();
            // With every ZONE line gone, the loader falls back to the numbered default names.
            lines.RemoveAll(o => o.StartsWith("ZONE"));

            Bridge.LoadBridgeData(lines);

            Assert.Equal(new[] { "Zone 1", "Zone 2", "Zone 3", "Zone 4" }, Assert.Single(Globals.ListOfBridges).ZoneNames);
        }

        [Fact]
        public void UnknownWidgetZoneFallsBackToAll()
        {
            List<string> lines = NewSavedBridge().SaveBridgeData();
            // This value matches no ZoneID name, so loading falls back to All.
            lines[lines.FindIndex(o => o.StartsWith("WIDGETZONEID|"))] = "WIDGETZONEID|Five";

            Bridge.LoadBridgeData(lines);

            Assert.Equal(ZoneID.All, Assert.Single(Globals.ListOfBridges).WidgetZoneID);
        }

        [Fact]
        public void KnownMacKeepsTheExistingBridge()
        {
            Bridge.LoadBridgeData(NewSavedBridge().SaveBridgeData());
            List<string> lines = NewSavedBridge().SaveBridgeData();
            lines[lines.FindIndex(o => o.StartsWith("NAME|"))] = "NAME|Downstairs";

            Bridge.LoadBridgeData(lines);

            // A MAC that is already listed keeps the first bridge, so the later name is ignored.
            Assert.Equal("Upstairs", Assert.Single(Globals.ListOfBridges).Name);
        }

        [Fact]
        public void MissingKeyAddsNothing()
        {
            List<string> lines = NewSavedBridge().SaveBridgeData();
            // Without its IP line the bridge is not added at all.
            lines.RemoveAll(o => o.StartsWith("IP|"));

            Bridge.LoadBridgeData(lines);

            Assert.Empty(Globals.ListOfBridges);
        }
    }
}
