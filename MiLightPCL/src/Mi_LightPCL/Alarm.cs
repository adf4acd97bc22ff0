using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mi_LightPCL
{
    /// <summary>
    /// Alarm for one bridge. Days and Zones are indexed by position: Days needs 7 entries starting
    /// at Sunday, Zones needs 4 entries for zones one to four. Most methods index them directly and
    /// throw when they are null or shorter.
    /// </summary>
    public class Alarm
    {
        public int Hour
        { get; set; }

        public int Minute
        { get; set; }

        public bool[] Days
        { get; set; }

        /// <summary>
        /// 0 = Sunday
        /// 1 = Monday
        /// 2 = Tuesday
        /// 3 = Wednesday
        /// 4 = Thursday
        /// 5 = Friday
        /// 6 = Saturday
        /// </summary>
        public int DayOfWeek
        { get; set; }

        public bool[] Zones
        { get; set; }

        public string Ringtone //Name of the chosen song as written in the manifest
        { get; set; }

        public string Mode
        { get; set; }

        public Bridge Bridge
        { get; set; }

        public bool Enabled
        { get; set; }

        public int BroadcastID
        { get; set; }

        public long Ticks
        { get; set; }

        /// <summary>
        /// Leaves Days and Zones null, so Activate, SaveAlarmData and the day display methods throw
        /// until both are set.
        /// </summary>
        public Alarm(int HourPassed, int MinutePassed, Bridge BridgePassed)
        {
            Hour = HourPassed;
            Minute = MinutePassed;
            Bridge = BridgePassed;
        }

        /// <summary>
        /// Stores the arrays as given and does not copy them, so later changes by the caller show
        /// up in this alarm.
        /// </summary>
        public Alarm(int HourPassed, int MinutePassed, bool[] DaysPassed, int DayOfWeekPassed, bool[] ZonePassed, string RingtonePassed, string ModePassed, Bridge BridgePassed, bool EnabledPassed)
        {
            Hour = HourPassed;
            Minute = MinutePassed;
            Days = DaysPassed;
            DayOfWeek = DayOfWeekPassed;
            Zones = ZonePassed;
            Ringtone = RingtonePassed;
            Mode = ModePassed;
            Bridge = BridgePassed;
            Enabled = EnabledPassed;
        }

        /// <summary>
        /// Each Task.Delay is waited for, so the bridge gets a pause between the commands. If Zones
        /// contains no false value, one broadcast to ZoneID.All covers every zone; otherwise each
        /// selected zone is handled in turn.
        /// </summary>
        public void Activate()
        {
            if (!Zones.Contains(false)) //All Zones are true so trigger all zones
            {
                if (Mode != "Lights Off") //Don't need to check and power on lights twice if mode is also turning the lights off
                {
                    // PowerOn is sent three times, apparently so that one lost packet still leaves
                    // the lights on before the mode is applied.
                    for (int i = 0; i < 3; i++)
                    {
                        Bridge.PowerOn(ZoneID.All);
                        Task.Delay(50).Wait();
                    }
                }
                Task.Delay(200).Wait();
                SetMode(ZoneID.All, Mode);
            }
            else //If a zone that is not a part of the broadcast is triggered then the trigger doesnt acutally work
            {
                // Reads exactly four entries, so Zones must hold at least four values.
                for (int i = 0; i < 4; i++) //count through all zones
                {
                    if (this.Zones[i]) //Trigger alarm for this zone if they match
                    {
                        // The switch always overwrites this value because i only runs from 0 to 3.
                        ZoneID currentZone = ZoneID.All;
                        switch (i)
                        {
                            case 0:
                                currentZone = ZoneID.One;
                                break;

                            case 1:
                                currentZone = ZoneID.Two;
                                break;

                            case 2:
                                currentZone = ZoneID.Three;
                                break;

                            case 3:
                                currentZone = ZoneID.Four;
                                break;
                        }

                        if (Mode != "Lights Off") //Don't need to check and power on lights twice if mode is also turning the lights off
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                Bridge.PowerOn(currentZone);
                                Task.Delay(50).Wait();
                            }
                        }
                        Task.Delay(200).Wait();
                        SetMode(currentZone, Mode);
                    }
                    Task.Delay(100).Wait();
                }
            }
        }

        #region Private Methods

        /// <summary>
        /// Modes.GetModeForAlarmFromString maps the stored mode text to a case. The solid colours
        /// and the fades call Zones without a zone and never use ZoneIDPassed, unlike the effect
        /// modes, SolidWhite and LightsOff.
        /// </summary>
        private void SetMode(ZoneID ZoneIDPassed, string ModePassed)
        {
            Modes.ModeForAlarm modeID = Modes.GetModeForAlarmFromString(ModePassed);
            switch (modeID)  //Set Mode
            {
                case Modes.ModeForAlarm.Rainbow:
                    ChangeMode(1, ZoneIDPassed);
                    break;

                case Modes.ModeForAlarm.WhiteFlash:
                    ChangeMode(2, ZoneIDPassed);
                    break;

                case Modes.ModeForAlarm.ColourPulse:
                    ChangeMode(3, ZoneIDPassed);
                    break;

                case Modes.ModeForAlarm.ColourShift:
                    ChangeMode(4, ZoneIDPassed);
                    break;

                case Modes.ModeForAlarm.ColourBlink:
                    ChangeMode(5, ZoneIDPassed);
                    break;

                case Modes.ModeForAlarm.RedFlash:
                    ChangeMode(6, ZoneIDPassed);
                    break;

                case Modes.ModeForAlarm.GreenFlash:
                    ChangeMode(7, ZoneIDPassed);
                    break;

                case Modes.ModeForAlarm.BlueFlash:
                    ChangeMode(8, ZoneIDPassed);
                    break;

                case Modes.ModeForAlarm.Disco:
                    ChangeMode(9, ZoneIDPassed);
                    break;

                case Modes.ModeForAlarm.SolidWhite:
                    Bridge.SetWhite(ZoneIDPassed);
                    break;

                case Modes.ModeForAlarm.SolidRed:
                    // The solid colour values are hue codes for the bulbs: here 170 gives red and
                    // 15 gives blue, so the number does not grow with the colour order.
                    Bridge.Zones.setcolour(170);
                    break;

                case Modes.ModeForAlarm.SolidGreen:
                    Bridge.Zones.setcolour(90);
                    break;

                case Modes.ModeForAlarm.SolidBlue:
                    Bridge.Zones.setcolour(15);
                    break;

                case Modes.ModeForAlarm.SolidLightBlue:
                    Bridge.Zones.setcolour(50);
                    break;

                case Modes.ModeForAlarm.SolidYellow:
                    Bridge.Zones.setcolour(130);
                    break;

                case Modes.ModeForAlarm.SolidOrange:
                    Bridge.Zones.setcolour(160);
                    break;

                case Modes.ModeForAlarm.SolidPink:
                    Bridge.Zones.setcolour(190);
                    break;

                case Modes.ModeForAlarm.SolidPurple:
                    Bridge.Zones.setcolour(240);
                    break;

                case Modes.ModeForAlarm.LightsOff:
                    Bridge.PowerOff(ZoneIDPassed);
                    break;

                case Modes.ModeForAlarm.LightsFadeOn:
                    // Sends 101 steps from 0 to 100, one every 100 ms, so the fade takes ten
                    // seconds.
                    for (int brightness = 0; brightness <= 100; brightness++) //Fade up to full brightness
                    {
                        Bridge.Zones.setbrightness(brightness);
                        Task.Delay(100).Wait();
                    }
                    break;

                case Modes.ModeForAlarm.LightsFadeOff:
                    // Fades from 100 down to 0, then PowerOff, because brightness 0 alone does not
                    // switch the lamp off.
                    for (int i = 100; i >= 0; i--) //Fade lights off, then power lamp off completely
                    {
                        Bridge.Zones.setbrightness(i);
                        Task.Delay(100).Wait();
                    }
                    Bridge.PowerOff(ZoneIDPassed);
                    break;

                case Modes.ModeForAlarm.LightsOn:
                    //Mode leaves Bridge in Same State so no further code necessary
                    break;
            }
        }

        /// <summary>
        /// Sets colour 1 first, then steps DiscoMode 'repeat' times. For example, repeat 3 lands on
        /// the third effect, ColourPulse. The count only works when every run begins from that same
        /// starting point.
        /// </summary>
        private void ChangeMode(int repeat, ZoneID ZoneIDPassed)
        {
            int waitTime = 25;
            Bridge.PowerOn(ZoneIDPassed);
            Task.Delay(waitTime).Wait();
            Bridge.Zones.setcolour(ZoneIDPassed, 1);
            for (int i = 0; i < repeat; i++)
            {
                Task.Delay(waitTime).Wait();
                Bridge.DiscoMode(ZoneIDPassed);
            }
        }

        #endregion

        #region Alarm Conversion Methods

        /// <summary>
        /// Writes lines as "KEY|value", and LoadAlarmData reads them back in that form.
        /// bool.ToString gives "True" or "False", and the loader compares against "True". BRIDGE
        /// stores only the MAC, so the bridge must be known again when the alarm is loaded.
        /// </summary>
        public List<string> SaveAlarmData()
        {
            List<string> StringsToSave = new List<string>();

            StringsToSave.Add("HOUR|" + Hour.ToString());
            StringsToSave.Add("MINUTE|" + Minute.ToString());
            StringsToSave.Add("SUNDAY|" + Days[0].ToString());
            StringsToSave.Add("MONDAY|" + Days[1].ToString());
            StringsToSave.Add("TUESDAY|" + Days[2].ToString());
            StringsToSave.Add("WEDNESDAY|" + Days[3].ToString());
            StringsToSave.Add("THURSDAY|" + Days[4].ToString());
            StringsToSave.Add("FRIDAY|" + Days[5].ToString());
            StringsToSave.Add("SATURDAY|" + Days[6].ToString());
            StringsToSave.Add("DAYOFWEEK|" + DayOfWeek.ToString());
            StringsToSave.Add("ZONE1|" + Zones[0].ToString());
            StringsToSave.Add("ZONE2|" + Zones[1].ToString());
            StringsToSave.Add("ZONE3|" + Zones[2].ToString());
            StringsToSave.Add("ZONE4|" + Zones[3].ToString());
            StringsToSave.Add("SONGID|" + Ringtone);
            StringsToSave.Add("MODE|" + Mode);
            StringsToSave.Add("BRIDGE|" + Bridge.MACID);
            StringsToSave.Add("ENABLED|" + Enabled.ToString());
            StringsToSave.Add("BROADCASTID|" + BroadcastID.ToString());
            StringsToSave.Add("TICKS|" + Ticks.ToString());

            return StringsToSave;
        }
        /// <summary>
        /// Finds each line by substring match, so key order does not matter, and no key may occur
        /// inside another key's line. If a required key is missing, Find returns null and the
        /// method throws. The BROADCASTID value is parsed but not used, because
        /// AddOrdered gives out new IDs. A ringtone or mode containing '|' gets cut at the first
        /// bar.
        /// </summary>
        public static void LoadAlarmData(List<string> StringsPassed)
        {
            int Hour = int.Parse(StringsPassed.Find(o => o.Contains("HOUR|")).Split('|')[1]);
            int Minute = int.Parse(StringsPassed.Find(o => o.Contains("MINUTE|")).Split('|')[1]);
            bool[] Days = new bool[]
            {
                StringsPassed.Find(o => o.Contains("SUNDAY|")).Split('|')[1] == "True",
                StringsPassed.Find(o => o.Contains("MONDAY|")).Split('|')[1] == "True",
                 StringsPassed.Find(o => o.Contains("TUESDAY|")).Split('|')[1] == "True",
                  StringsPassed.Find(o => o.Contains("WEDNESDAY|")).Split('|')[1] == "True",
                   StringsPassed.Find(o => o.Contains("THURSDAY|")).Split('|')[1] == "True",
                    StringsPassed.Find(o => o.Contains("FRIDAY|")).Split('|')[1] == "True",
                     StringsPassed.Find(o => o.Contains("SATURDAY|")).Split('|')[1] == "True"
            };
            bool[] Zones = new bool[]
            {
                StringsPassed.Find(o => o.Contains("ZONE1|")).Split('|')[1] == "True",
                StringsPassed.Find(o => o.Contains("ZONE2|")).Split('|')[1] == "True",
                StringsPassed.Find(o => o.Contains("ZONE3|")).Split('|')[1] == "True",
                StringsPassed.Find(o => o.Contains("ZONE4|")).Split('|')[1] == "True",
            };
            string Ringtone = StringsPassed.Find(o => o.Contains("SONGID|")).Split('|')[1];
            string Mode = StringsPassed.Find(o => o.Contains("MODE|")).Split('|')[1];
            int DayOfWeek = int.Parse(StringsPassed.Find(o => o.Contains("DAYOFWEEK|")).Split('|')[1]);
            // Returns null when no bridge has the saved MAC (it was deleted): the alarm is not loaded.
            Bridge BridgePassed = Globals.ListOfBridges.GetBridgeFromMAC(StringsPassed.Find(o => o.Contains("BRIDGE|")).Split('|')[1]);
            if (BridgePassed == null)
            {
                return;
            }
            bool EnabledPassed = StringsPassed.Find(o => o.Contains("ENABLED|")).Split('|')[1] == "True";
            int BroadcastIDPassed = int.Parse(StringsPassed.Find(o => o.Contains("BROADCASTID|")).Split('|')[1]);
            Alarm newAlarm = Globals.ListOfAlarms.AddOrdered(new Alarm(Hour, Minute, Days, DayOfWeek, Zones, Ringtone, Mode, BridgePassed, EnabledPassed));
            // TICKS is optional, so older saved data without that key still loads.
            if (StringsPassed.Exists(o => o.Contains("TICKS|"))) //Optional So Checks Exists Else Crash
            {
                newAlarm.Ticks = long.Parse(StringsPassed.Find(o => o.Contains("TICKS|")).Split('|')[1]);
            }
        }

        #endregion

        #region GUI Method

        public string GetTimeToDisplay()
        {
            // Pads both parts to two digits, for example 7 and 5 become "07:05".
            return Hour.ToString().PadLeft(2, '0') + ":" + Minute.ToString().PadLeft(2, '0');
        }

        /// <summary>
        /// Checks are made in order. Six days are named by the one day left out, five are
        /// "Weekdays" only when Sunday and Saturday are both off, two are "Weekends" only for
        /// Sunday plus Saturday. Other counts of 3, 4 or 5 days, and zero days, fall through to the
        /// full list.
        /// </summary>
        public string GetDaysForListView()
        {
            int daysSelected = Days.Count(o => o.Equals(true));
            if (daysSelected == 7) //All Days
            {
                return "Everyday";
            }

            if (daysSelected == 6) //All but one day
            {
                return GetDayExcluded();
            }

            if (daysSelected == 5 && Days[0] == false && Days[6] == false) //Weekdays Mondays to Fridays
            {
                return "Weekdays";
            }

            if (daysSelected == 2 && Days[0] == true && Days[6] == true) //Weekends, Saturyday and Sundays
            {
                return "Weekends";
            }

            if (daysSelected == 2)
            {
                return GetTwoDays();
            }

            if (daysSelected == 1)
            {
                return GetSingleDay();
            }

            return "Mo, Tu, We, Th, Fr, Sa, Su"; //Display all days instead of none for can only occur when isEnabled is off
        }

        public string GetSingleDay()
        {
            for (int i = 0; i < 7; i++)
            {
                if (Days[i] == true)
                {
                    switch (i)
                    {
                        case 0: return "Sundays";
                        case 1: return "Mondays";
                        case 2: return "Tuesdays";
                        case 3: return "Wednesdays";
                        case 4: return "Thursdays";
                        case 5: return "Fridays";
                        case 6: return "Saturdays";
                    }
                }
            }
            return "";
        }

        public string GetTwoDays()
        {
            List<string> daysList = new List<string>();
            for (int i = 0; i < 7; i++)
            {
                if (Days[i] == true)
                {
                    switch (i)
                    {
                        case 0: daysList.Add("Sundays"); break;
                        case 1: daysList.Add("Mondays"); break;
                        case 2: daysList.Add("Tuesdays"); break;
                        case 3: daysList.Add("Wednesdays"); break;
                        case 4: daysList.Add("Thursdays"); break;
                        case 5: daysList.Add("Fridays"); break;
                        case 6: daysList.Add("Saturdays"); break;
                    }
                }
            }
            // Only safe when exactly two days are set, because both list entries are read.
            return string.Format("{0} and {1}", daysList[0], daysList[1]);
        }

        public string GetDayExcluded()
        {
            for (int i = 0; i < 7; i++)
            {
                if (Days[i] == false)
                {
                    switch (i)
                    {
                        case 0: return "Everyday Except Sunday";
                        case 1: return "Everyday Except Monday";
                        case 2: return "Everyday Except Tuesday";
                        case 3: return "Everyday Except Wednesday";
                        case 4: return "Everyday Except Thursday";
                        case 5: return "Everyday Except Friday";
                        case 6: return "Everyday Except Saturday";
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Day numbers use 0 as Sunday. Returns {days, hours, minutes}. It also sets DayOfWeek to
        /// the next day the alarm fires.
        /// </summary>
        public int[] GetTimeUntilAlarm(int CurrentDayPassed, int CurrentHourPassed, int CurrentMinutePassed)
        {
            int DaysUntilAlarm = 0;
            int HoursUntilAlarm = 0;
            int MinutesUntilAlarm = 0;
            //Days Calcularion
            for (int i = CurrentDayPassed, daysCount = 0; daysCount < 8; i++, daysCount++)
            {
                // No later firing was found within the week, so the next one is the same weekday
                // one week on.
                if (daysCount == 7) //Alarm is set for same day and time, Occurs once a week
                {
                    this.DayOfWeek = CurrentDayPassed;
                    DaysUntilAlarm = 7;
                    break;
                }
                // Wraps the day index past Saturday back to Sunday, for example a start of Friday
                // (5) checks 5, 6, 0, 1 and onward.
                if (i >= 7)
                {
                    i = 0;
                }

                if (Days[i] == true) //Day Alarm is set for!
                {
                    // Today counts only if the alarm time has not passed yet; otherwise the loop
                    // moves on to later days.
                    if (i == CurrentDayPassed) //If Alarm is set for same Day!
                    {
                        if (Hour > CurrentHourPassed) //Alarm Set Later Today
                        {
                            this.DayOfWeek = i;
                            DaysUntilAlarm = 0;
                            break;
                        }
                        if (Hour == CurrentHourPassed && Minute > CurrentMinutePassed) //Alarm Set Later Today
                        {
                            this.DayOfWeek = i;
                            DaysUntilAlarm = 0;
                            break;
                        }
                        continue;
                    }
                    this.DayOfWeek = i;
                    DaysUntilAlarm = daysCount; //Return Days Until Alarm!
                    break;
                }
            }

            //Hours and Minutes Calculation
            HoursUntilAlarm = 0;
            // Example: now 22:00 with the alarm at 06:00 gives (24-22)+6 = 8 hours.
            if (CurrentHourPassed > Hour)
            { //One Day Earlier
                HoursUntilAlarm = (24 - CurrentHourPassed) + Hour;
            }
            else
            { //Same Day
                HoursUntilAlarm = Hour - CurrentHourPassed;
            }
            MinutesUntilAlarm = 0;
            if (CurrentMinutePassed > Minute)
            { //Make Up Minutes With an Hour
                // Example: now :50 with the alarm at :10 gives (60-50)+10 = 20 minutes, which
                // borrows one hour below.
                MinutesUntilAlarm = (60 - CurrentMinutePassed) + Minute;
            }
            else //Same Minute
            {
                MinutesUntilAlarm = Minute - CurrentMinutePassed;
            }
            //Take Away 1 Day off if Hours is less than 23
            if ((CurrentHourPassed > Hour) || ((CurrentHourPassed == Hour) && (CurrentMinutePassed > Minute)))
            {
                // The alarm time of day is earlier than now, so the hour math has already crossed
                // midnight and one day is taken off to match.
                DaysUntilAlarm--;
            }

            //Take Away an Hour off if Minutes Is Less Than 60
            if (CurrentMinutePassed > Minute)
            {
                HoursUntilAlarm--;
            }

            // When the hour is the same but the minute has already passed, the hour count ends at
            // -1 and wraps to 23.
            if (HoursUntilAlarm == -1) //Correcting OFF BY ONE ERROR BECAUSE TICKS HASNT CHANGED BUT WEVE PASSED THE MINUTE ON MINUTE ALARM
            {
                HoursUntilAlarm = 23;
            }

            return new int[] { DaysUntilAlarm, HoursUntilAlarm, MinutesUntilAlarm };
        }

        /// <summary>
        /// Zero parts are left out and 1 uses the singular, for example (0,2,1) gives "Alarm Set
        /// For 2 Hours, 1 Minute From Now".
        /// </summary>
        public string GetTimeUntilAlarmAsString(int DaysUntilAlarmPassed, int HoursUntilAlarmPassed, int MinutesUntilAlarmPassed)
        {
            string delimiter = ", ";
            string[] timeList = new string[]
            {
                DaysUntilAlarmPassed != 0 ? DaysUntilAlarmPassed + (DaysUntilAlarmPassed == 1 ? " Day" : " Days") : "",
                HoursUntilAlarmPassed != 0 ? HoursUntilAlarmPassed + (HoursUntilAlarmPassed == 1 ? " Hour" : " Hours") : "",
                MinutesUntilAlarmPassed != 0 ? MinutesUntilAlarmPassed + (MinutesUntilAlarmPassed == 1 ? " Minute" : " Minutes") : ""
            };
            // Empty parts leave extra separators behind. Trim removes them at the ends, and
            // Replace collapses the one in the middle, for example "1 Day, , 5 Minutes".
            string listToString = string.Join(delimiter, timeList).Trim(new char[] { ',', ' ' }).Replace(", ,", ",");
            return listToString == string.Empty ? "Alarm Set For Now" : "Alarm Set For " + listToString + " From Now";
        }

        #endregion
    }
}
