namespace MG2240eBAS2Z.mode
{
    /// <summary>
    /// One zone's scheduler ramp: its days and its on/off.
    /// </summary>
    public class Scr
    {
        public byte scrDay;
        public byte scrOnOff;
    }
}
