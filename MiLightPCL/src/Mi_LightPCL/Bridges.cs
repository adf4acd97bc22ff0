/*
 * Keeps the list of known bridges. The three AddIfNotExists overloads add a bridge only when no
 * entry has the same MACID. The lookups return the first match by index, MAC or widget ID, or
 * null. The connection helpers mark bridges offline, either all of them or only those on Wi-Fi,
 * and split the list by whether a bridge is connected by Wi-Fi.
 */
using System;
using System.Collections.Generic;

namespace Mi_LightPCL
{
    public class Bridges : List<Bridge>
    {
        #region Public Methods

        /// <summary>
        /// USED From Disconnect WIFI menu.
        /// </summary>
        /// <param name="MACIDPassed"></param>
        /// <param name="IPPassed"></param>
        /// <param name="NamePassed"></param>
        public void AddIfNotExists(string MACIDPassed, string IPPassed, string NamePassed)
        {
            // This is a linear scan. On a match the existing bridge is kept as it is, so a new IP
            // or name sent for the same MAC is not applied.
            foreach (Bridge bridgeItem in this)
            {
                if (bridgeItem.MACID == MACIDPassed)
                {
                    return;
                }
            }

            Add(new Bridge(MACIDPassed, IPPassed, NamePassed));
        }

        /// <summary>
        /// USED WHEN RECIEVING WIFI MESSAGE FROM BLUE BRIDGE TO CLIENT - CREATE NEW BRIDGE OBJECT AND ADD TO BRIDGES IF NOT EXISTS
        /// </summary>
        /// <param name="MACIDPassed"></param>
        /// <param name="IPPassed"></param>
        /// <param name="NamePassed"></param>
        public void AddIfNotExists(string MACIDPassed, string IPPassed, string NamePassed, String DescriptionPassed = "", string ImageIdPassed = "", string WidgetIdPassed = "", ZoneID WidgetZoneIDPassed = ZoneID.All)
        {
            // A call with only three strings binds to the overload above, because C# prefers the
            // candidate that needs no default arguments.
            foreach (Bridge bridgeItem in this)
            {
                if (bridgeItem.MACID == MACIDPassed)
                {
                    return;
                }
            }

            Add(new Bridge(MACIDPassed, IPPassed, NamePassed, DescriptionPassed, ImageIdPassed, WidgetIdPassed, WidgetZoneIDPassed));
        }

        /// <summary>
        /// The duplicate rule is the same as above, but the new Bridge is built with the supplied
        /// zone names.
        /// </summary>
        public void AddIfNotExists(string MACIDPassed, string IPPassed, string NamePassed, List<string> ZoneNamesPassed, String DescriptionPassed = "", string ImageIdPassed = "", string WidgetIdPassed = "", ZoneID WidgetZoneIDPassed = ZoneID.All)
        {
            foreach (Bridge bridgeItem in this)
            {
                if (bridgeItem.MACID == MACIDPassed)
                {
                    return;
                }
            }

            Add(new Bridge(MACIDPassed, IPPassed, NamePassed, ZoneNamesPassed, DescriptionPassed, ImageIdPassed, WidgetIdPassed, WidgetZoneIDPassed));
        }

        #endregion

        public Bridge GetBridgeFromIndex(int IndexPassed)
        {
            // Inside an instance method this is never null, so the range check is what matters.
            // For example, with 3 bridges an index of 3 or -1 returns null instead of throwing.
            if (this != null && IndexPassed <= this.Count - 1 && IndexPassed >= 0)
            {
                return this[IndexPassed];
            }
            return null;
        }

        public Bridge GetBridgeFromMAC(string MACIDPassed)
        {
            // Find returns the first bridge whose MACID matches, or null when none does. Alarm
            // loading relies on that null to skip alarms whose bridge is gone.
            return this.Find(o => o.MACID == MACIDPassed);
        }

        public Bridge GetBridgeFromWidgetID(string WidgetIDPassed)
        {
            // Because string == is used, a null WidgetIDPassed matches a bridge whose WidgetID is
            // also null.
            return this.Find(o => o.WidgetID == WidgetIDPassed);
        }

        public void SetAllBridgesOffline()
        {
            foreach (Bridge bridge in this)
            {
                bridge.Connected = Bridge.ConnectedState.offline;
            }
        }

        /// <summary>
        /// Only bridges in the wifi state change; bridges in any other state keep it.
        /// </summary>
        public void SetAllWifiBridgesOffline()
        {
            foreach (Bridge bridge in this)
            {
                if (bridge.Connected == Bridge.ConnectedState.wifi)
                {
                    bridge.Connected = Bridge.ConnectedState.offline;
                }
            }
        }

        public List<Bridge> BridgesConnectedByWifi()
        {
            return this.FindAll(o => (o.Connected == Bridge.ConnectedState.wifi));
        }

        /// <summary>
        /// Offline bridges are included here, since anything that is not wifi counts.
        /// </summary>
        public List<Bridge> BridgesNotConnectedByWifi()
        {
            return this.FindAll(o => o.Connected != Bridge.ConnectedState.wifi);
        }
    }
}
