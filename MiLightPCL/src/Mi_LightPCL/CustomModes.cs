/*
 * Turns a named lighting mode into a sequence of calls to the bridge at BridgeIndexSelected, aimed
 * at Globals.LastZoneSelected. SetMode maps nine modes to a step count. ChangeMode powers the zone
 * on, sets colour 1, and then sends that many DiscoMode steps. The delays block the calling thread
 * until the whole sequence has been sent.
 */
using System.Threading.Tasks;


namespace Mi_LightPCL
{
    public static class CustomModes
    {
        /// <summary>
        /// This index is separate from Coms.BridgeIndexSelected. It must be a valid index into
        /// Globals.ListOfBridges before SetMode runs, or the indexer throws.
        /// </summary>
        public static int BridgeIndexSelected;
        
        /// <summary>
        /// Each Task.Delay is waited for, so the bridge gets a pause between steps. Colour 1 sets a
        /// common start, then 'repeat' DiscoMode steps pick the effect.
        /// </summary>
        private static void ChangeMode(int repeat)
        {
            // For example, Disco (repeat 9) waits 25 ms after power-on and 25 ms before each of
            // its 9 steps, about 250 ms in total.
            int waitTime = 25;
                // Globals.LastZoneSelected is read again on every call, so if the zone changes
                // mid-sequence, the remaining steps go to the new zone.
                Globals.ListOfBridges[BridgeIndexSelected].PowerOn(Globals.LastZoneSelected);
                Task.Delay(waitTime).Wait();
                Globals.ListOfBridges[BridgeIndexSelected].Zones.setcolour(Globals.LastZoneSelected, 1);
                for (int x = 0; x < repeat; x++)
                {
                    Task.Delay(waitTime).Wait();
                    Globals.ListOfBridges[BridgeIndexSelected].DiscoMode(Globals.LastZoneSelected);
                }
        }

        public static void SetMode(Modes.Mode ModePassed)
        {
            // Any Modes.Mode value not listed here sends nothing to the bridge.
            switch (ModePassed)
            {
                case Modes.Mode.Rainbow:
                    ChangeMode(1);
                    break;

                case Modes.Mode.WhiteFlash:
                    ChangeMode(2);
                    break;

                case Modes.Mode.ColourPulse:
                    ChangeMode(3);
                    break;

                case Modes.Mode.ColourShift:
                    ChangeMode(4);
                    break;

                case Modes.Mode.ColourBlink:
                    ChangeMode(5);
                    break;

                case Modes.Mode.RedFlash:
                    ChangeMode(6);
                    break;

                case Modes.Mode.GreenFlash:
                    ChangeMode(7);
                    break;

                case Modes.Mode.BlueFlash:
                    ChangeMode(8);
                    break;

                case Modes.Mode.Disco:
                    ChangeMode(9);
                    break;
            }
        }
    }
}
