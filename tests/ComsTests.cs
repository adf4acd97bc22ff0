using System;
using System.Threading;
using System.Threading.Tasks;
using Mi_LightPCL;
using Xunit;

namespace ZenleLinController.Tests
{
    public class ComsTests : IDisposable
    {
        private readonly BridgeSocket _socket = new BridgeSocket();

        public ComsTests()
        {
            // A worker left running elsewhere would race this test's worker for the slot.
            Coms.StopComs();
            Thread.Sleep(100);
            Globals.ListOfBridges.Clear();
            Globals.ListOfAlarms.Clear();
            Coms.command = null;
            Networks.ListOfNetworks.Clear();
            // Index 0 is a bridge nobody listens for, so only sends to index 1 reach the socket.
            Globals.ListOfBridges.Add(new Bridge("000000000001", "127.0.0.3", "Other") { Connected = Bridge.ConnectedState.wifi });
            Globals.ListOfBridges.Add(BridgeSocket.NewBridge());
        }

        public void Dispose()
        {
            Coms.command = null;
            _socket.Dispose();
        }

        /// <summary>
        /// Runs the worker on bridge 1 until it has emptied the slot, then once more for each command
        /// given, and stops it. It starts on a pool thread, as the app starts it, so xunit does not
        /// wait for its loop.
        /// </summary>
        private static void RunWorkerUntilSlotIsEmpty(params Command[] thenSet)
        {
            Task.Run(() => Coms.StartComs(1)).Wait();
            try
            {
                Assert.True(SpinWait.SpinUntil(() => Coms.command == null, 2000), "The worker did not empty the slot.");
                foreach (Command next in thenSet)
                {
                    Coms.SetCommand(next.commandType, next.Value, next.Zone);
                    Assert.True(SpinWait.SpinUntil(() => Coms.command == null, 2000), "The worker did not empty the slot.");
                }
            }
            finally
            {
                Coms.StopComs();
            }
        }

        [Theory]
        [InlineData(Command.CommandType.Brightness, 50, ZoneID.One, "450055 4E0E55")]
        [InlineData(Command.CommandType.Colour, 170, ZoneID.Two, "470055 40AA55")]
        [InlineData(Command.CommandType.On, 0, ZoneID.Three, "490055")]
        [InlineData(Command.CommandType.Off, 0, ZoneID.Four, "4C0055")]
        [InlineData(Command.CommandType.Mode, 0, ZoneID.All, "420055 4D0055")]
        [InlineData(Command.CommandType.ModeFaster, 0, ZoneID.One, "450055 440055")]
        [InlineData(Command.CommandType.ModeSlower, 0, ZoneID.One, "450055 430055")]
        [InlineData(Command.CommandType.NightLight, 0, ZoneID.Two, "480055 C80055")]
        [InlineData(Command.CommandType.White, 0, ZoneID.Three, "490055 C90055 490055 C90055 490055 C90055 490055 C90055 490055 C90055")]
        public void WorkerSendsTheSlotCommandToTheSelectedBridgeAndEmptiesTheSlot(Command.CommandType type, int value, ZoneID zone, string expected)
        {
            Coms.SetCommand(type, value, zone);

            RunWorkerUntilSlotIsEmpty();

            Assert.Equal(expected, _socket.ReceiveAll());
        }

        [Fact]
        public void SlotTakesACommandOnlyWhenEmptyAndStoppedWorkerSendsNothing()
        {
            Coms.SetCommand(Command.CommandType.On, 0, ZoneID.One);
            Coms.SetCommand(Command.CommandType.Off, 0, ZoneID.Two);
            Assert.Equal(Command.CommandType.On, Coms.command.commandType);
            Assert.Equal(ZoneID.One, Coms.command.Zone);

            RunWorkerUntilSlotIsEmpty(new Command(Command.CommandType.Off, 0, ZoneID.Two));
            Coms.SetCommand(Command.CommandType.On, 0, ZoneID.Four);

            Assert.Equal("450055 480055", _socket.ReceiveAll());
            Assert.Equal(ZoneID.Four, Coms.command.Zone);
        }
    }
}
