/*
 * Holds the lighting modes in two forms: display name lists for choosing a mode, and enums whose
 * numeric values are the positions of those names. The alarm list extends the plain mode list with
 * solid colours and on, off and fade actions. GetModeForAlarmFromString turns a chosen alarm name
 * back into its enum value.
 */
using System;
using System.Collections.Generic;

namespace Mi_LightPCL
{
    public class Modes
    {
        //Display constants
        public static List<String> ListOfModes = new List<String>() { "Rainbow", "White Flash", "Colour Pulse", "Colour Shift", "Colour Blink", "Red Flash", "Green Flash", "Blue Flash", "Disco" };

        /// <summary>
        /// Each value is the index of its name in ListOfModes, so ListOfModes[(int)Mode.Disco] is
        /// "Disco". The list and the enum must change together to keep that pairing.
        /// </summary>
        public enum Mode : int
        {
            Rainbow = 0,
            WhiteFlash = 1,
            ColourPulse = 2,
            ColourShift = 3,
            ColourBlink = 4,
            RedFlash = 5,
            GreenFlash = 6,
            BlueFlash = 7,
            Disco = 8
        }

        //Display constants mode
        public static List<String> ListOfModesForAlarm = new List<String>() { "Rainbow", "White Flash", "Colour Pulse", "Colour Shift", "Colour Blink", "Red Flash", "Green Flash", "Blue Flash", "Disco", "Solid White", "Solid Red", "Solid Green", "Solid Blue", "Solid Light Blue", "Solid Yellow", "Solid Orange", "Solid Pink", "Solid Purple", "Lights On", "Lights Off", "Lights Fade On", "Lights Fade Off" };

        /// <summary>
        /// The first nine values match Mode. Each value is again the index of its name in
        /// ListOfModesForAlarm; for example, 13 is "Solid Light Blue", and adding or reordering a
        /// name means renumbering here.
        /// </summary>
        public enum ModeForAlarm : int
        {
            Rainbow = 0,
            WhiteFlash = 1,
            ColourPulse = 2,
            ColourShift = 3,
            ColourBlink = 4,
            RedFlash = 5,
            GreenFlash = 6,
            BlueFlash = 7,
            Disco = 8,
            SolidWhite = 9,
            SolidRed = 10,
            SolidGreen = 11,
            SolidBlue = 12,
            SolidLightBlue = 13,
            SolidYellow = 14,
            SolidOrange = 15,
            SolidPink = 16,
            SolidPurple = 17,
            LightsOn = 18,
            LightsOff = 19,
            LightsFadeOn = 20,
            LightsFadeOff = 21
        }

        /// <summary>
        /// A name is matched exactly and case-sensitively against the names in ListOfModesForAlarm.
        /// Any other string, null included, falls to the default and gives Rainbow, so an unknown
        /// name cannot be told apart from a real "Rainbow".
        /// </summary>
        public static ModeForAlarm GetModeForAlarmFromString(String StringPassed)
        {
            switch (StringPassed)
            {
                case "Rainbow":
                    return ModeForAlarm.Rainbow;
                case "White Flash":
                    return ModeForAlarm.WhiteFlash;
                case "Colour Pulse":
                    return ModeForAlarm.ColourPulse;
                case "Colour Shift":
                    return ModeForAlarm.ColourShift;
                case "Colour Blink":
                    return ModeForAlarm.ColourBlink;
                case "Red Flash":
                    return ModeForAlarm.RedFlash;
                case "Green Flash":
                    return ModeForAlarm.GreenFlash;
                case "Blue Flash":
                    return ModeForAlarm.BlueFlash;
                case "Disco":
                    return ModeForAlarm.Disco;
                case "Solid White":
                    return ModeForAlarm.SolidWhite;
                case "Solid Red":
                    return ModeForAlarm.SolidRed;
                case "Solid Green":
                    return ModeForAlarm.SolidGreen;
                case "Solid Blue":
                    return ModeForAlarm.SolidBlue;
                case "Solid Light Blue":
                    return ModeForAlarm.SolidLightBlue;
                case "Solid Yellow":
                    return ModeForAlarm.SolidYellow;
                case "Solid Orange":
                    return ModeForAlarm.SolidOrange;
                case "Solid Pink":
                    return ModeForAlarm.SolidPink;
                case "Solid Purple":
                    return ModeForAlarm.SolidPurple;
                case "Lights On":
                    return ModeForAlarm.LightsOn;
                case "Lights Off":
                    return ModeForAlarm.LightsOff;
                case "Lights Fade On":
                    return ModeForAlarm.LightsFadeOn;
                case "Lights Fade Off":
                    return ModeForAlarm.LightsFadeOff;
                default:
                    return ModeForAlarm.Rainbow;
            }
        }
    }
}
