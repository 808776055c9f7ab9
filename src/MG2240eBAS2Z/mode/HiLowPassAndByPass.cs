namespace MG2240eBAS2Z.mode
{
    /// <summary>
    /// One channel's high-pass and low-pass frequency indexes, their on/off and the EQ bypass.
    /// </summary>
    public class HiLowPassAndByPass
    {
        public ushort hiFrequency;
        public ushort lowFrequency;
        public byte hiOnOff;
        public byte lowOnOff;
        public byte byPassEq;
    }
}
