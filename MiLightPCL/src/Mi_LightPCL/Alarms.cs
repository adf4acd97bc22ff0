using System.Collections.Generic;
using System.Linq;

namespace Mi_LightPCL
{
    /// <summary>
    /// Alarm list kept in order by hour, then minute, so that AddOrdered can insert in the right
    /// place.
    /// </summary>
    public class Alarms : List<Alarm>
    {
        public List<Alarm> AlarmsByBridge(Bridge bridgePassed)
        {
            // Throws if any stored alarm has a null Bridge.
            return this.Where(o => o.Bridge.MACID == bridgePassed.MACID).ToList();
        }

        /// <summary>
        /// INSERTS ALARM AND RETURNS PASSED ALARM
        /// </summary>
        /// <param name="AlarmPassed"></param>
        /// <returns>THE ALARM PASSED IN IF IT HAS BEEN INSERTED!</returns>
        public Alarm AddOrdered(Alarm AlarmPassed)
        {
            // Inserts before the first alarm that is later, so an alarm with the same time goes
            // after the ones already there.
            for (int i = 0; i < this.Count(); i++)
            {
                if (this[i].Hour > AlarmPassed.Hour) //Hour Already Ordered If No Minutes, Just Insert
                {
                    Insert(i, AlarmPassed);

                    //Assign Broadcast IDs
                    AssignBroadcastIDs();

                    return AlarmPassed;
                }

                if (this[i].Hour == AlarmPassed.Hour && this[i].Minute > AlarmPassed.Minute) //Have to Order on Minutes as Hours are tthe same
                {
                    Insert(i, AlarmPassed);

                    //Assign Broadcast IDs
                    AssignBroadcastIDs();

                    return AlarmPassed;
                }
            }

            // No later alarm exists, so appending keeps the list in order.
            Add(AlarmPassed); //Dont Have to worry about ordering because it is list + has been made it must be the next biggest

            //Assign Broadcast IDs
            AssignBroadcastIDs();

            return AlarmPassed;
        }

        /// <summary>
        /// Matches on bridge and time only, so days, zones and mode are ignored.
        /// </summary>
        public Alarm FindAlarm(Alarm AlarmPassed)
        {
            return this.Where(o => o.Bridge.MACID == AlarmPassed.Bridge.MACID && o.Hour == AlarmPassed.Hour && o.Minute == AlarmPassed.Minute).FirstOrDefault();
        }

        /// <summary>
        /// Each alarm with ID 0 gets the smallest positive ID not taken, including the IDs given out
        /// earlier in the same pass.
        /// </summary>
        public void AssignBroadcastIDs() //Assigns a broadcast ID - Needs To Start At 1
        {
            IEnumerable<Alarm> alarmsToAssign = this.Where(o => o.BroadcastID == 0);
            List<int> assignedIDs = this.Where(o => o.BroadcastID != 0).Select(o => o.BroadcastID).ToList();
            foreach (Alarm alarm in alarmsToAssign)
            {
                var x = 1; //must be 1 on first checkso start here
                var found = false;
                while (found == false)
                {
                    if (assignedIDs.Contains(x))
                    {
                        x++;
                    }
                    else
                    {
                        found = true;
                    }

                }
                alarm.BroadcastID = x;
                assignedIDs.Add(x);
            }
        }

        /// <summary>
        /// Checks if alarm exists for the alarm's bridge on time only as date doesnt matter for daily or intraday alarms - old alarms shouldn't still exist!
        /// </summary>
        /// <param name="AlarmPassed"></param>
        /// <returns></returns>
        public bool AlarmExists(Alarm AlarmPassed)
        {
            return AlarmsByBridge(AlarmPassed.Bridge).Exists(o => o.Hour == AlarmPassed.Hour && o.Minute == AlarmPassed.Minute);
        }
    }

   
}
