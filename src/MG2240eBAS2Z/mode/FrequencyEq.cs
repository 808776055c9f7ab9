namespace MG2240eBAS2Z.mode
{
    /// <summary>
    /// One EQ band: its gain and its frequency index.
    /// </summary>
    public class FrequencyEq
    {
        public byte eq;
        public ushort frequency;
    }
}
