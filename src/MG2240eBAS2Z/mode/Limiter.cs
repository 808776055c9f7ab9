namespace MG2240eBAS2Z.mode
{
    /// <summary>
    /// One input's limiter and sensitivity.
    /// </summary>
    public class Limiter
    {
        public byte limiter;
        public byte voxSense;
    }
}
