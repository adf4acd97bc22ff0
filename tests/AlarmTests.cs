/*
 * Tests the library's Alarm and Alarms classes without a device: ordered insertion and broadcast
 * IDs, the countdown to the next firing, the texts shown for countdowns and days, and saving and
 * loading through Globals.ListOfAlarms. The constructor empties the library's static lists and
 * Coms.command, because every test shares that state. Days turns a seven-character mask into the
 * bool array that the Alarm constructor takes.
 */
using System.Linq;
using Mi_LightPCL;
using Xunit;

namespace ZenleLinController.Tests
{
    public class AlarmTests
    {
        /// <summary>
        /// This is the bridge each alarm here belongs to; the load test finds it again by its MAC.
        /// </summary>
        private readonly Bridge _bridge = new Bridge("aabbccddeeff", "127.0.0.2", "Bedroom");

        public AlarmTests()
        {
            Globals.ListOfBridges.Clear();
            Globals.ListOfAlarms.Clear();
            Coms.command = null;
            Networks.ListOfNetworks.Clear();
        }

        /// <summary>
        /// Seven '0'/'1' characters, Sunday first.
        /// </summary>
        private static bool[] Days(string mask)
        {
            // For example, "0100000" gives only Monday as true, since index 0 is Sunday.
            return mask.Select(o => o == '1').ToArray();
        }

        [Fact]
        public void AddOrderedSortsByHourThenMinuteAndPutsEqualTimesAfter()
        {
            var alarms = new Alarms();
            Alarm tenThirty = alarms.AddOrdered(new Alarm(10, 30, _bridge));
            Alarm eightFifteen = alarms.AddOrdered(new Alarm(8, 15, _bridge));
            Alarm tenFive = alarms.AddOrdered(new Alarm(10, 5, _bridge));
            Alarm tenThirtyAgain = alarms.AddOrdered(new Alarm(10, 30, _bridge));
            Alarm eightFortyFive = alarms.AddOrdered(new Alarm(8, 45, _bridge));

            // Alarms with equal times keep their order of insertion, so the second 10:30 comes
            // after the first.
            Assert.Equal(new[] { eightFifteen, eightFortyFive, tenFive, tenThirty, tenThirtyAgain }, alarms);
        }

        [Fact]
        public void AddOrderedGivesTheSmallestFreeBroadcastId()
        {
            var alarms = new Alarms();
            Alarm first = alarms.AddOrdered(new Alarm(6, 0, _bridge));
            Alarm second = alarms.AddOrdered(new Alarm(7, 0, _bridge));
            Alarm third = alarms.AddOrdered(new Alarm(8, 0, _bridge));
            alarms.Remove(second);

            // Removing the second alarm frees ID 2, so the 05:00 alarm takes 2 and sorts first,
            // ahead of 06:00 (ID 1) and 08:00 (ID 3).
            Alarm fourth = alarms.AddOrdered(new Alarm(5, 0, _bridge));

            Assert.Equal(new[] { 2, 1, 3 }, alarms.Select(o => o.BroadcastID));
            Assert.Same(fourth, alarms[0]);
        }

        /// <summary>
        /// Columns: mask, alarm time, today (Sunday 0), time now, expected days, hours, minutes and
        /// firing day. For example, in the fourth row Monday's 08:00 has passed at 10:00, so the
        /// next set day, Wednesday, is 46 h away: 1 day 22 h. In the last row the only day is
        /// Monday, at 10:50 for 10:10, which gives 7 days less 40 minutes.
        /// </summary>
        [Theory]
        [InlineData("0100000", 12, 30, 1, 10, 0, 0, 2, 30, 1)]    // later today
        [InlineData("0100000", 10, 45, 1, 10, 15, 0, 0, 30, 1)]   // later today, same hour
        [InlineData("0100000", 11, 10, 1, 10, 50, 0, 0, 20, 1)]   // minutes borrow an hour
        [InlineData("0101000", 8, 0, 1, 10, 0, 1, 22, 0, 3)]      // earlier today: next set day
        [InlineData("1000000", 6, 0, 5, 22, 0, 1, 8, 0, 0)]       // wraps past Saturday
        [InlineData("0100000", 10, 0, 1, 10, 0, 7, 0, 0, 1)]      // same time, only day: next week
        [InlineData("0100000", 10, 10, 1, 10, 50, 6, 23, 20, 1)]  // minute passed, only day
        public void TimeUntilAlarmCountsToTheNextFiring(string days, int hour, int minute, int today, int nowHour, int nowMinute, int expectedDays, int expectedHours, int expectedMinutes, int expectedDayOfWeek)
        {
            // The day of week passed here (6) is overwritten, because GetTimeUntilAlarm sets
            // DayOfWeek to the day the alarm fires.
            var alarm = new Alarm(hour, minute, Days(days), 6, new[] { true, true, true, true }, "", "Rainbow", _bridge, true);

            int[] timeUntil = alarm.GetTimeUntilAlarm(today, nowHour, nowMinute);

            Assert.Equal(new[] { expectedDays, expectedHours, expectedMinutes }, timeUntil);
            Assert.Equal(expectedDayOfWeek, alarm.DayOfWeek);
        }

        /// <summary>
        /// Each zero part is left out, a count of 1 takes the singular, the parts are joined by ",
        /// ", and all zeros give "Now".
        /// </summary>
        [Theory]
        [InlineData(0, 2, 1, "Alarm Set For 2 Hours, 1 Minute From Now")]
        [InlineData(1, 0, 5, "Alarm Set For 1 Day, 5 Minutes From Now")]
        [InlineData(3, 1, 0, "Alarm Set For 3 Days, 1 Hour From Now")]
        [InlineData(0, 0, 1, "Alarm Set For 1 Minute From Now")]
        [InlineData(0, 0, 0, "Alarm Set For Now")]
        public void TimeUntilAlarmAsStringLeavesOutZeroParts(int days, int hours, int minutes, string expected)
        {
            Assert.Equal(expected, new Alarm(0, 0, _bridge).GetTimeUntilAlarmAsString(days, hours, minutes));
        }

        /// <summary>
        /// All seven days give Everyday and six give an exception; Monday to Friday and the weekend
        /// have names, and one or two days are named in the plural. The other masks below,
        /// including none, give the abbreviated week.
        /// </summary>
        [Theory]
        [InlineData("1111111", "Everyday")]
        [InlineData("1110111", "Everyday Except Wednesday")]
        [InlineData("0111110", "Weekdays")]
        [InlineData("1111100", "Mo, Tu, We, Th, Fr, Sa, Su")]
        [InlineData("1000001", "Weekends")]
        [InlineData("0101000", "Mondays and Wednesdays")]
        [InlineData("1000010", "Sundays and Fridays")]
        [InlineData("0000010", "Fridays")]
        [InlineData("0000000", "Mo, Tu, We, Th, Fr, Sa, Su")]
        public void DaysForListViewNamesTheSelectedDays(string days, string expected)
        {
            var alarm = new Alarm(7, 0, Days(days), 0, new[] { true, true, true, true }, "", "Rainbow", _bridge, true);

            Assert.Equal(expected, alarm.GetDaysForListView());
        }

        [Fact]
        public void SavedAlarmLoadsBackWithItsBridgeFoundByMac()
        {
            // Another bridge is listed first, so the load must match the bridge by MAC rather than
            // take the first one.
            Globals.ListOfBridges.Add(new Bridge("112233445566", "127.0.0.4", "Other"));
            Globals.ListOfBridges.Add(_bridge);
            var saved = new Alarm(7, 5, Days("0110010"), 3, new[] { false, true, true, false }, "Song 12", "Solid Red", _bridge, true)
            {
                BroadcastID = 9,
                Ticks = 638400000000000000
            };

            Alarm.LoadAlarmData(saved.SaveAlarmData());

            Alarm loaded = Assert.Single(Globals.ListOfAlarms);
            Assert.Equal(7, loaded.Hour);
            Assert.Equal(5, loaded.Minute);
            Assert.Equal(Days("0110010"), loaded.Days);
            Assert.Equal(3, loaded.DayOfWeek);
            Assert.Equal(new[] { false, true, true, false }, loaded.Zones);
            Assert.Equal("Song 12", loaded.Ringtone);
            Assert.Equal("Solid Red", loaded.Mode);
            Assert.Same(_bridge, loaded.Bridge);
            Assert.True(loaded.Enabled);
            Assert.Equal(638400000000000000, loaded.Ticks);
            // Loading gives the smallest free broadcast ID, here 1, not the saved 9.
            Assert.Equal(1, loaded.BroadcastID);

            // An alarm of a bridge since deleted is not loaded, so the bridge's list still works.
            Alarm.LoadAlarmData(new Alarm(8, 0, Days("0000001"), 6, new[] { true, true, true, true }, "-1", "Rainbow", new Bridge("99aabbccddee", "127.0.0.5", "Deleted"), true).SaveAlarmData());
            // The alarm of an unlisted bridge is dropped, so the list keeps only the one alarm of
            // _bridge.
            Assert.Same(loaded, Assert.Single(Globals.ListOfAlarms.AlarmsByBridge(_bridge)));
            Assert.Single(Globals.ListOfAlarms);
        }
    }
}
