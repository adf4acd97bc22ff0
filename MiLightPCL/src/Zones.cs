/*
 * Builds three-byte command packets for a bridge's zones and hands each one to the owning Bridge's
 * Send. Zones is a list holding one Zone entry per ZoneID, but each command method chooses its
 * packet with a switch on the ZoneID argument, not from the list. Compound commands first send a
 * power packet for the zone, then the mode, brightness or colour packet.
 */
using System;

/// <summary>
/// Stores a zone's ID; the ID can be set from outside but not read.
/// </summary>
public class Zone
{
	private ZoneID _zoneId{ get; set; }
	public ZoneID ZoneId
	{
		set
		{
			_zoneId = value;
		}
	}

	public Zone (ZoneID ZoneIdPassed)
	{
		ZoneId = ZoneIdPassed;
	}

}

/// <summary>
/// The Bridge reference is the only state the commands use, and every packet goes out through its
/// Send.
/// </summary>
public class Zones : System.Collections.Generic.List<Zone>
{
	Bridge Bridge { get; set; }

	public Zones (Bridge BridgePassed)
	{
		// Adds One to Four and then All, so All ends up at index 4.
		this.Bridge = BridgePassed;
		//Create all Zones in this list
		this.Add(new Zone(ZoneID.One));
		this.Add(new Zone(ZoneID.Two));
		this.Add(new Zone(ZoneID.Three));
		this.Add(new Zone(ZoneID.Four));
		this.Add(new Zone(ZoneID.All));
	}
	public void PowerOn(ZoneID ZoneIDPassed)
	{
		// A ZoneID outside these five cases sends nothing.
		switch (ZoneIDPassed) {
		case ZoneID.All:
			this.Bridge.Send(new byte[]{ 0x42, 0x00, 0x55 });
			break;
		case ZoneID.One:
			this.Bridge.Send(new byte[]{ 0x45, 0x00, 0x55 });
			break;
		case ZoneID.Two:
			this.Bridge.Send(new byte[]{ 0x47, 0x00, 0x55 });
			break;
		case ZoneID.Three:
			this.Bridge.Send(new byte[]{ 0x49, 0x00, 0x55 });
			break;
		case ZoneID.Four:
			this.Bridge.Send(new byte[]{ 0x4B, 0x00, 0x55 });
			break;
		}
	}
	public void PowerOff(ZoneID ZoneIDPassed)
	{
		switch (ZoneIDPassed) {
		case ZoneID.All:
			this.Bridge.Send(new byte[]{ 0x41, 0x00, 0x55 });
			break;
		case ZoneID.One:
			this.Bridge.Send(new byte[]{ 0x46, 0x00, 0x55 });
			break;
		case ZoneID.Two:
			this.Bridge.Send(new byte[]{ 0x48, 0x00, 0x55 });
			break;
		case ZoneID.Three:
			this.Bridge.Send(new byte[]{ 0x4A, 0x00, 0x55 });
			break;
		case ZoneID.Four:
			this.Bridge.Send(new byte[]{ 0x4C, 0x00, 0x55 });
			break;
		}
	}
	public void NightMode(ZoneID ZoneIDPassed)
	{
		// The zone is powered off before its night packet is sent.
		PowerOff(ZoneIDPassed);

		switch (ZoneIDPassed) {
		case ZoneID.All:
			this.Bridge.Send(new byte[]{ 0xC1, 0x00, 0x55 });	//193, 0, 85 :-  Night Mode - ALL zones
			break;
		case ZoneID.One:
			this.Bridge.Send(new byte[]{ 0xC6, 0x00, 0x55 });//198, 0, 85 :-  Night Mode - Zone 1
			break;
		case ZoneID.Two:
			this.Bridge.Send(new byte[]{ 0xC8, 0x00, 0x55 });//200, 0, 85 :-  Night Mode - Zone 2
			break;
		case ZoneID.Three:
			this.Bridge.Send(new byte[]{ 0xCA, 0x00, 0x55 });//202, 0, 85 :-  Night Mode - Zone 3
			break;
		case ZoneID.Four:
			this.Bridge.Send(new byte[]{ 0xCC, 0x00, 0x55 });//204, 0, 85 :-  Night Mode - Zone 4
			break;
		}
	}
	public void DiscoMode(ZoneID ZoneIDPassed)
	{
		// The mode packet is the same for every zone, so the zone is selected only by the power-on
		// packet sent just before it.
		PowerOn(ZoneIDPassed);
		this.Bridge.Send(new byte[]{ 0x4D, 0x00, 0x55 });
	}
	public void DiscoModeFaster(ZoneID ZoneIDPassed)
	{
		PowerOn(ZoneIDPassed);
		this.Bridge.Send(new byte[]{ 0x44, 0x00, 0x55 });
	}
	public void DiscoModeSlower(ZoneID ZoneIDPassed)
	{
		PowerOn(ZoneIDPassed);
		this.Bridge.Send(new byte[]{ 0x43, 0x00, 0x55 });
	}
	public void SetWhite(ZoneID ZoneIDPassed)
	{
		PowerOn(ZoneIDPassed);
		switch (ZoneIDPassed) {
		case ZoneID.All:
			this.Bridge.Send(new byte[]{ 0xC2, 0x00, 0x55 });
			break;
		case ZoneID.One:
			this.Bridge.Send(new byte[]{ 0xC5, 0x00, 0x55 });
			break;
		case ZoneID.Two:
			this.Bridge.Send(new byte[]{ 0xC7, 0x00, 0x55 });
			break;
		case ZoneID.Three:
			this.Bridge.Send(new byte[]{ 0xC9, 0x00, 0x55 });
			break;
		case ZoneID.Four:
			this.Bridge.Send(new byte[]{ 0xCB, 0x00, 0x55 });
			break;
		}
	}

	public void setbrightness(ZoneID ZoneIDPassed, long PercentagePassed)
	{
		// Powers the zone on first, because the brightness packet carries no zone byte.
		PowerOn(ZoneIDPassed);
		System.Threading.Tasks.Task.Delay (500);
		setbrightness (PercentagePassed);
	}
    public void setbrightness(long PercentagePassed)
    {
        // Maps a percentage to a table index. For example, 50 gives ceil(9.5) - 1 = 9 and value
        // 14, 100 gives 18 and value 24, and 0 or below gives 0 and value 2. Reaching the last
        // entry needs more than 100. Anything above 105 gives an index past the table and throws
        // IndexOutOfRangeException here, before Send, so Send's catch does not apply.
        long brightnessIndex = (long)Math.Max(0d, Math.Ceiling(PercentagePassed / 100d * 19d) - 1d);
        long[] brightnessValues = new long[] { 2, 3, 4, 5, 8, 9, 10, 11, 13, 14, 15, 16, 17, 18, 19, 20, 21, 23, 24, 25 };
        byte brightnessValue = Convert.ToByte(brightnessValues[(int)brightnessIndex]);
        this.Bridge.Send(new byte[]{ 0x4E, brightnessValue, 0x55 });
    }

	public void setcolour(ZoneID ZoneIDPassed, long ColourPassed)
	{
		PowerOn(ZoneIDPassed);
		System.Threading.Tasks.Task.Delay (500);
		setcolour (ColourPassed);
	}

	public void setcolour(long ColourPassed)
	{
		// Convert.ToByte throws OverflowException for values outside 0 to 255. This happens before
		// Send is called, so the caller sees the exception.
		this.Bridge.Send(new byte[]{ 0x40, Convert.ToByte(ColourPassed), 0x55 });
	}
}
