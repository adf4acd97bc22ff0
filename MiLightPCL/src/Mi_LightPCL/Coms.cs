/*
 * Sends user commands to the selected bridge through a one-slot mailbox. SetCommand fills the
 * static command slot only when it is empty. ComsWorker, started by StartComs, polls every 50 ms,
 * runs the stored command against Globals.ListOfBridges at BridgeIndexSelected, then clears the
 * slot. StopComs ends the loop at its next check. A command set while another is waiting is
 * dropped, so a rapid stream of values is thinned to about one per poll.
 */
using System.Threading.Tasks;

namespace Mi_LightPCL
{
    public class Command
    {
        public CommandType commandType;
        public int Value;
        public ZoneID Zone;

        public Command(CommandType type, int value, ZoneID zone)
        {
            commandType = type;
            // Value is the brightness or colour level. The other command types ignore it.
            Value = value;
            Zone = zone;
        }

        public enum CommandType
        {
            Brightness,
            Colour,
            On,
            Off,
            Mode,
            ModeFaster,
            ModeSlower,
            NightLight,
            White
        }
    }

    public static class Coms
    {
        /// <summary>
        /// Holds at most one pending command; null means the slot is empty.
        /// </summary>
        public static Command command;
        /// <summary>
        /// This is read for every command, so changing it while the loop runs sends later commands
        /// to another bridge. An index outside the list throws inside ComsWorker.
        /// </summary>
        public static int BridgeIndexSelected;
        private static bool RunComs = false;

        public static void StartComs(int BridgeIndexPassed)
        {
            BridgeIndexSelected = BridgeIndexPassed;
            RunComs = true;
            // ComsWorker is async void and returns to the caller at its first await, so StartComs
            // does not block. Calling StartComs twice starts two loops polling the same slot.
            ComsWorker();
        }

        public static void StopComs()
        {
            RunComs = false;
        }

        public static void SetCommand(Command.CommandType CommandTypePassed, int ProgressPassed, ZoneID ZonePassed)
        {
            // A command that arrives while one is still waiting is ignored, not queued.
            if (command == null)
            {
                command = new Command(CommandTypePassed, ProgressPassed, ZonePassed);
            }
        }

        public static async void ComsWorker()
        {
            while (RunComs)
            {
                if (command != null)
                {
                    switch (command.commandType)
                    {
                        case Command.CommandType.Brightness:
                            Globals.ListOfBridges[BridgeIndexSelected].Zones.setbrightness(command.Zone, command.Value);
                            break;

                        case Command.CommandType.Colour:
                            Globals.ListOfBridges[BridgeIndexSelected].Zones.setcolour(command.Zone, command.Value);
                            break;

                        case Command.CommandType.On:
                            Globals.ListOfBridges[BridgeIndexSelected].PowerOn(command.Zone);
                            break;

                        case Command.CommandType.Off:
                            Globals.ListOfBridges[BridgeIndexSelected].PowerOff(command.Zone);
                            break;

                        case Command.CommandType.Mode:
                            Globals.ListOfBridges[BridgeIndexSelected].DiscoMode(command.Zone);
                            break;

                        case Command.CommandType.ModeFaster:
                            Globals.ListOfBridges[BridgeIndexSelected].DiscoModeFaster(command.Zone);
                            break;

                        case Command.CommandType.ModeSlower:
                            Globals.ListOfBridges[BridgeIndexSelected].DiscoModeSlower(command.Zone);
                            break;

                        case Command.CommandType.White:
                            Globals.ListOfBridges[BridgeIndexSelected].SetWhite(command.Zone);
                            break;

                        case Command.CommandType.NightLight:
                            Globals.ListOfBridges[BridgeIndexSelected].NightMode(command.Zone);
                            break;

                    }
                    // The slot is cleared only after the bridge call returns, so SetCommand calls
                    // made during that call are dropped.
                    command = null;
                }
                // This pause sets the polling rate and the minimum gap between commands sent to
                // the bridge.
                await Task.Delay(50);
            }
        }
    }
}
