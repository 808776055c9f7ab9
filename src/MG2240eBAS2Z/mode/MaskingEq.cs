namespace MG2240eBAS2Z.mode
{
    /// <summary>
    /// One masking EQ band of both zones.
    /// </summary>
    public class MaskingEq
    {
        public byte zone1Eq;
        public byte zone2Eq;
    }
}
