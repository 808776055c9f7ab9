namespace MG2240eBAS2Z.mode
{
    /// <summary>
    /// One zone's masking noise.
    /// </summary>
    public class Noise
    {
        public byte noise;
    }
}
