//Public variables and constants
public enum ZoneID : int
{
    One = 0,
    Two = 1,
    Three = 2,
    Four = 3,
    All = 4,
}
